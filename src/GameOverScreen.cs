/*
 * Fills the game-over screen on open from GameController's score and continue counter and from the
 * Google best score. Ranking picks a message by score band and shows one sleeping sheep per ten
 * points plus one. The continue button goes through AdWarning, which skips the warning when the
 * continue is free. Continue passes that flag to Ads.ContinueAd and clears it. Closing the screen
 * hides the full-screen and video ads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameOverScreen : BaseInterface
{

	public static GameOverScreen Instance;
	public Text WinLoseText;
	public Text scoreText;
	public Text bestScoreText;
	public Text rankingText;
	public GameObject NewRecordBtn;
	public GameObject GreetingCards;
	public GameObject adWarning;

	public Text ContinueText;
	public GameObject ContinueBtn;
	public GameObject ReplayBtn;
	public GameObject WinPlayBtn;
	public List<GameObject> sleepySheeps;

	/// <summary>
	/// Set by GameController after it shows a video ad; cleared by Continue.
	/// </summary>
	public bool nextContinueFree;
	private void Awake()
	{
		Instance = this;
	}

	public override void OnOpen()
	{
		//Score im GO-Screen
		var score = GameController.Instance.CurrScore;
		scoreText.text = score.ToString();

		//Enable Win or Lose Screen
		ActivateWinScreen(false);

		Ranking(score);

		//Bestscores
		var bestScore = Google.Instance.BestScore;
		if (bestScore > 0) bestScoreText.text = bestScore.ToString();
		else bestScoreText.text = string.Empty;
		// Shown whenever the best score equals this round's score, including when both are zero.
		NewRecordBtn.SetActive(bestScore == score);

		adWarning.SetActive(false);
		GreetingCards.SetActive(score > 0);

		// The first-continue text shows while at most one continue has been counted since
		// GameStart.
		if (GameController.Instance.HighscorePermission) ContinueText.text = Localization.GetString("Screen_GameOver_AdToContinue_First");
		else ContinueText.text = Localization.GetString("Screen_GameOver_AdToContinue_Again");
	}

	public override void OnClose()
	{
		base.OnClose();
		Ads.Instance.HideFullScreen();
		Ads.Instance.HideVideo();
	}

	public void ActivateWinScreen(bool winScreen)
	{
		ContinueText.gameObject.SetActive(!winScreen);
		ContinueBtn.SetActive(!winScreen);
		ReplayBtn.SetActive(!winScreen);
		WinPlayBtn.SetActive(winScreen);

		if (winScreen) WinLoseText.text = Localization.GetString("Screen_GameOver_Win");
		else WinLoseText.text = Localization.GetString("Screen_GameOver_Lose");
	}

	private void Ranking(int points) 
	{
		// Each key names the lower end of its band. For example, 12 points falls in 10 to 14 and
		// gets Score10, exactly 100 gets Score100, and anything above gets Score101.
		if (points < 3)rankingText.text = Localization.GetString("Screen_GameOver_Score0");
		else if (points < 10) rankingText.text = Localization.GetString("Screen_GameOver_Score3");
		else if (points < 15) rankingText.text = Localization.GetString("Screen_GameOver_Score10");
		else if (points < 20) rankingText.text = Localization.GetString("Screen_GameOver_Score15");
		else if (points < 25) rankingText.text = Localization.GetString("Screen_GameOver_Score20");
		else if (points < 35) rankingText.text = Localization.GetString("Screen_GameOver_Score25");
		else if (points < 50) rankingText.text = Localization.GetString("Screen_GameOver_Score35");
		else if (points < 75) rankingText.text = Localization.GetString("Screen_GameOver_Score50");
		else if (points < 90) rankingText.text = Localization.GetString("Screen_GameOver_Score75");
		else if (points < 100) rankingText.text = Localization.GetString("Screen_GameOver_Score90");
		else if (points == 100) rankingText.text = Localization.GetString("Screen_GameOver_Score100");
		else if (points > 100) rankingText.text = Localization.GetString("Screen_GameOver_Score101");

		//Herde
		var currSleepys = points / 10 + 1; //save 10 => Activate 2
		// Falls back to the background herd when no sheep were assigned in the inspector.
		if (sleepySheeps == null || sleepySheeps.Count == 0) sleepySheeps = BackgroundSheeps.Instance.sleepySheeps;
		// Sheep past the count are hidden. For example, 25 points shows the first three.
		for (int i = 0; i < sleepySheeps.Count; i++)  sleepySheeps[i].SetActive(i < currSleepys);
	}

	public void BackToMenu()
	{
		InterfaceController.Instance.OpenScreen("MainMenu");
	}

	public void AdWarning()
	{
		if (nextContinueFree) Continue();
		else adWarning.SetActive(true);
	}

	public void Continue()
	{
		adWarning.SetActive(false);

		// A free continue is handed on once, then reset so the next one needs an ad again.
		Ads.Instance.ContinueAd(nextContinueFree);
		nextContinueFree = false;
	}

	public void SendGreetings()
	{
		InterfaceController.Instance.OpenScreen("ScreenShot");
	}
}
