/*
 * Tutorial screen: opening it clears the game's sheep, moves the camera to the game position and
 * spawns the TutorialObj prefab from Resources. Skip tears it down, moving the camera to the
 * game-over position, then returns to the main menu.
 */
using UnityEngine;

public class TutorialScreen : BaseInterface {

  GameObject tutorialObj;

  public override void OnOpen() {
    base.OnOpen();
    GameController.Instance.ClearSheeps();
    Create();
  }

  public override void OnClose() {
    base.OnClose();
  }

  public void Skip(){
    Remove();
    InterfaceController.Instance.OpenScreen("MainMenu");
  }

  public void Create() {
    CameraMovement.Instance.SetTarget(CameraMovement.Instance.gameCamPos);
    tutorialObj = Instantiate(Resources.Load("Prefabs/TutorialObj")) as GameObject;
    tutorialObj.GetComponent<TutorialScript>().TutorialStart();
  }

  public void Remove() {
    CameraMovement.Instance.SetTarget(CameraMovement.Instance.gameOverCamPos);
    // TutorialOver runs before Destroy so the tutorial sheep and the touch handler are removed
    // with the object.
    tutorialObj.GetComponent<TutorialScript>().TutorialOver();
    Destroy(tutorialObj);
  }

}
