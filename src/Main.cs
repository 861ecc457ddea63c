/*
 * Scene entry point: Start initializes the other singletons in a fixed order, opens the main menu,
 * then sets up ads and shows the banner, and Update drives the game each frame. Start relies on
 * each object's Awake having already set its Instance.
 */
using UnityEngine;

public class Main : MonoBehaviour {

  public static Main Instance;

  public GameController game;

  void Awake() {
    Instance = this;
  }

  // Use this for initialization
  void Start() {
    Google.Instance.Initialize();
    CameraMovement.Instance.Initialize();
    Stage.Instance.Initialize();
    Localization.Initialize();
    AudioManager.Instance.Initialize();
    game.Initialize();
    InterfaceController.Instance.Initialize();
    InterfaceController.Instance.OpenScreen("MainMenu");

    Ads.Instance.Initialize();
    Ads.Instance.ShowBanner();
  }

  // Update is called once per frame
  void Update() {
    game.UpdateGame();
  }
}
