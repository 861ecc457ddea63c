/*
 * Main menu screen: opening it plays a random menu track and sets the mute icon from the audio
 * state, and its buttons start the game, quit or open the tutorial.
 */
using UnityEngine;

public class MainMenuScreen : BaseInterface {

  public IconSwitcher mute;

  private void Update() {
    // The hardware Menu key calls Share's OpenRating and Escape quits the app.
    if (Input.GetKeyDown(KeyCode.Menu)) {
      Share.Instance.OpenRating();
    }
    if (Input.GetKeyDown(KeyCode.Escape)) {
      Application.Quit();
    }
  }

  public override void OnOpen() {
    base.OnOpen();
    AudioManager.Instance.PlayMusic(AudioManager.Instance.menuBackground[Random.Range(0, AudioManager.Instance.menuBackground.Count)]);
    mute.SetIcon(AudioManager.Instance.SoundOn);
  }

  public void Play() {
    GameController.Instance.GameStart();
  }

  public void Quit() {
    Application.Quit();
  }

  public void Tutorial() {
    InterfaceController.Instance.OpenScreen("Tutorial");
  }

}
