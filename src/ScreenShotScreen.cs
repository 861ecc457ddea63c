/*
 * Greeting-card screen that copies the typed name and current score onto a card, lets the player
 * pick a frame, then captures it. TakeScreen hides the control panel and counts down two Update
 * frames before Update asks Share to share a screenshot. Share's ScreenShotDone event resets the
 * counter, unlocks the greeting achievements and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenShotScreen : BaseInterface {

  public GameObject panel;
  public Text nameText;
  public Text greetingText;
  public Text dreamText;
  public Text scoreText;
  public Image frame;
  public InputField input;
  public GameObject nameIndicatorText;

  /// <summary>
  /// -1 means idle; otherwise it counts down to 0, where Update starts the share.
  /// </summary>
  int frameDelay = -1;

  void Start() {
    Share.Instance.ScreenShotDone += Share_ScreenShotDone;
  }

  void Update() {
    // The input is copied every frame, so the card name follows the field as it is typed.
    Input_Submit(input.text);
    if (frameDelay > 0) {
      frameDelay--;
    }
    if (frameDelay == 0) {
      Share.Instance.ShareScreenshot();
    }
  }


  public override void OnOpen() {
    base.OnOpen();
    panel.SetActive(true);
    ReplaceScore();
  }

  public override void OnClose() {
    base.OnClose();
  }

  public void TakeScreen() {
    if (frameDelay > 0) {
      return;
    }
    panel.SetActive(false);
    // The countdown leaves the panel hidden for two frames before the share starts.
    frameDelay = 2;
  }

  public void ReplaceScore() {
    scoreText.text = GameController.Instance.CurrScore.ToString();
    // Singular text for exactly one; the plural for anything else, 0 included.
    if (GameController.Instance.CurrScore == 1) {
      Debug.Log("GameController.Instance.CurrScore1: " + GameController.Instance.CurrScore);
      dreamText.text = Localization.GetString("Screen_GreetingCard_SweetDream");
    } else {
        Debug.Log("GameController.Instance.CurrScore2: " + GameController.Instance.CurrScore);
      dreamText.text = Localization.GetString("Screen_GreetingCard_SweetDreams");
    }
  }

  public void BackToMenu() {
    InterfaceController.Instance.OpenScreen("MainMenu");
  }

  public void SetFrame(Button aFrame) {
    Debug.Log("aFrame: " + aFrame.image.sprite);
    frame.sprite = aFrame.image.sprite;
    frame.color = aFrame.image.color;
  }

  void Share_ScreenShotDone() {
    frameDelay = -1;
    Achievements.SendGreetingCard();
    Google.Instance.UnlockAchievement(Google.Greetings);
    // Scores of 100 or more also unlock BestFriend.
    if (GameController.Instance.CurrScore >= 100) {
        Google.Instance.UnlockAchievement(Google.BestFriend);
    }
    BackToMenu();
  }

  void Input_Submit(string text) {
    nameText.text = text;
    // The placeholder shows only while the field is empty.
    nameIndicatorText.SetActive(text == null || text.Length == 0);
  }

}
