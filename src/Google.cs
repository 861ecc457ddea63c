/*
 * Wraps Google Play Games sign-in, leaderboard scores and achievements behind a static Instance.
 * The best score is stored in PlayerPrefs as 10000 minus the score, along with a flag saying
 * whether that best reached the leaderboard; after each successful sign-in an unsent best is
 * reported. Opening the leaderboard or achievements while signed out records the request and signs
 * in, and EndAuthenticate opens the view on success. SignIn and SendScore call Activate themselves
 * when the platform is not active yet.
 */
using UnityEngine;
using GooglePlayGames;
using System;

public class Google : MonoBehaviour {

  public static Google Instance;

  /// <summary>
  /// PlayerPrefs keys for the sent flag and for the stored best score.
  /// </summary>
  const string scoreSentID = "46bFEAIQ";
  const string bestScoreID = "FEAIQAQ";

  public const string AppID = "com.JalteRen.sheep";
  public const string GooglePlayID = "YOUR_GOOGLE_PLAY_APP_ID";

  public const string Leaderboard = "CgkI46bB0oAFEAIQCw";

  public const string GoodNight = "CgkI46bB0oAFEAIQAQ";
  public const string Nightmare = "CgkI46bB0oAFEAIQAg";
  public const string Insomnia = "CgkI46bB0oAFEAIQBw";
  public const string BestFriend = "CgkI46bB0oAFEAIQAw";
  public const string Greetings = "CgkI46bB0oAFEAIQBA";
  public const string Loyalty = "CgkI46bB0oAFEAIQBQ";
  public const string CantStop = "CgkI46bB0oAFEAIQCg";

  int bestScore = 1;

  public bool IsSignedIn {
    get { return isSignedIn; }
    private set { isSignedIn = value; }
  }

  public int BestScore {
    get { return bestScore; }
    private set { }
  }

  public GameObject loginBtn;
  public GameObject logoutBtn;

  bool isSignedIn = false;
  bool isPlatformActive = false;

  PlayGamesPlatform platform;

  int sendScoreRequest = 0;
  bool openLeaderboardRequest = false;
  bool openAchievementsRequest = false;

  int bestScoreSent = 1;

  bool isActive = true;

  void Awake() {
    Instance = this;
  }

  public void Initialize() {
    // A missing key reads 0, giving 10000, which means no score yet; the key is then set to 10000
    // so it reads back as a best of 0. Example: a stored 9958 gives a best of 42.
    bestScore = 10000 - PlayerPrefs.GetInt(bestScoreID);
    if (bestScore == 10000) {
      PlayerPrefs.SetInt(bestScoreID, 10000);
      bestScore = 0;
    }

      loginBtn.SetActive(false);
      logoutBtn.SetActive(false);
  }

  public void Activate() {
	if (isActive == false) {
      return;
    }
    platform = PlayGamesPlatform.Activate();
    isPlatformActive = platform != null;
  }

  public void ToggleGoogle() {
    if (isActive == false) {
      return;
    }
    if (IsSignedIn) {
      SignOut();
    } else {
      SignIn();
    }
  }

  public void SignIn() {
    if (isActive == false) {
      return;
    }
    if (IsSignedIn == true) {
      return;
    }
    if (isPlatformActive == false) {
      Activate();
    }
    try {
      // The callback runs later; IsSignedIn changes only in EndAuthenticate.
      platform.Authenticate((success) => {
        EndAuthenticate(success);
      });
    } catch (Exception e) {
      AudioManager.Instance.PlaySound(AudioManager.Instance.eventError);
    }
  }

  public void SignOut() {
    if (isActive == false) {
      return;
    }
    if (IsSignedIn == false) {
      return;
    }
    if (IsSignedIn) {
      platform.SignOut();
      IsSignedIn = false;
    }
  }

  void EndAuthenticate(bool success) {
    if (isActive == false) {
      return;
    }
    if (success){
      AudioManager.Instance.PlaySound(AudioManager.Instance.eventLogin);
    } else {
      AudioManager.Instance.PlaySound(AudioManager.Instance.eventError);
    }
    IsSignedIn = success;
    if (success == false) {
      return;
    }
    platform.SetDefaultLeaderboardForUI(Leaderboard);
    // A stored best that was never confirmed as sent, and that beats any pending request, becomes
    // the score to report.
    if (PlayerPrefs.GetInt(scoreSentID) == 0 && bestScore > 0 && sendScoreRequest < bestScore) {
      sendScoreRequest = bestScore;
    }
    if (sendScoreRequest > 0) {
      SendScore(sendScoreRequest);
    }
    if (openLeaderboardRequest) {
      OpenHighScore();
    } else if (openAchievementsRequest) {
      OpenAchievement();
    }
    // The leaderboard wins when both views were requested; after a successful sign-in both
    // requests are cleared.
    openLeaderboardRequest = openAchievementsRequest = false;
  }

  public void SendScore(int score) {
    if (isActive == false) {
      return;
    }
    if (IsSignedIn == false) {
      SignIn();
    }
    sendScoreRequest = score;
    // A new best clears the sent flag and is stored inverted, e.g. 250 is saved as 9750.
    if (score > bestScore) {
      PlayerPrefs.SetInt(scoreSentID, 0);
      PlayerPrefs.SetInt(bestScoreID, 10000 - score);
      bestScore = score;
    }
    if (isPlatformActive == false) {
      Activate();
    }
    // The report is made at once, even while a sign-in started just above is still pending.
    platform.ReportScore(score, Leaderboard, (success) => {
      EndSendScore(success);
    });
  }

  void EndSendScore(bool success) {
    if (isActive == false) {
      return;
    }
    if (success) {
      // Only a confirmed report of the current best marks it as sent; after a failed report
      // sendScoreRequest is kept, and the next successful sign-in sends it again.
      if (sendScoreRequest == bestScore) {
        PlayerPrefs.SetInt(scoreSentID, 1);
      }
      sendScoreRequest = 0;
    }
  }

  public void UnlockAchievement(string achievementID) {
    // Without an activated platform the unlock is dropped without notice.
    if (platform != null) {
      platform.ReportProgress(achievementID, 100f, (success) => {
        UnlockAchievementEnd(success);
      });
    }
  }

  void UnlockAchievementEnd(bool success) {
  }

  public void IncrementAchievement(string achievement, int amount) {
    if (platform != null) {
      platform.IncrementAchievement(achievement, amount, (success) => {
        IncrementAchievementEnd(success);
      });
    }
  }

  void IncrementAchievementEnd(bool success) {
  }

  public void OpenHighScore() {
    if (isActive == false) {
      return;
    }
    if (IsSignedIn == false) {
      openLeaderboardRequest = true;
      SignIn();
    } else {
      PlayGamesPlatform.Instance.ShowLeaderboardUI(Leaderboard);
    }
  }

  public void OpenAchievement() {
    if (isActive == false) {
      return;
    }
    if (IsSignedIn == false) {
      openAchievementsRequest = true;
      SignIn();
    } else {
      platform.ShowAchievementsUI();
    }
  }

}
