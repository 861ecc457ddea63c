/*
 * Runs one sheep round. It spawns sheep from a prefab on a timer and sends each swipe force to
 * every live sheep. It moves sheep between the live, saved and dead lists as Goal, KillZone and
 * the Die event report, and ends the round at five dead. Initialize must run before GameStart
 * because it creates the lists and the obstacle controller. UpdateGame is a public per-frame step
 * and does nothing until ContinueGame sets gameRunning. Each assignment to the score or the dead
 * count is pushed to listeners through events.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameController : MonoBehaviour
{
	public static GameController Instance;
	public GameObject sheepPrefab;
	public string[] blocks;
	public Animator firstAnim;

	/// <summary>
	/// Seconds between births: each birth sets the next one this far past the current stopwatch
	/// time.
	/// </summary>
	public float Geburtsfrequenz = 3f;
	/// <summary>
	/// Every this many saves a random obstacle set is activated; zero would make the modulo in
	/// CheckObsticalSet throw.
	/// </summary>
	public int obsticalFrequenz = 3;
	/// <summary>
	/// A video ad needs at least this many games since the last one and minTimeDuration minutes
	/// since Ads.lastAd.
	/// </summary>
	private int minGamesPlayed = 4;
	private float minTimeDuration = 5f;

	private List<Sheep> currSheeps;
	private List<Sheep> saveSheeps;
	private List<Sheep> deadSheeps;
	/// <summary>
	/// Running time of the round in seconds; it only advances while the round runs and is not
	/// paused.
	/// </summary>
	public float stoppUhr;
	/// <summary>
	/// Stopwatch time at which the next sheep is born.
	/// </summary>
	private float stoppPlusFQ;
	private bool gameRunning;
	private bool pause;
	/// <summary>
	/// Set while an ad continue waits for the player to confirm on GameScreenContinue.
	/// </summary>
	private bool confirmContinue;

	private ObstacleController obstController;

	private int currScore;
	public int CurrScore
	{
		get { return currScore; }
		private set
		{
			currScore = value;
			TriggerScoreChange();
		}
	}

	public event IntEventHandler ScoreChange;

	private int deadSheep;
	public int DeadSheep
	{
		get { return deadSheep; }
		private set
		{
			deadSheep = value;
			TriggerDeadCountChange();
		}
	}
	public event IntEventHandler DeadCountChange;

	/// <summary>
	/// Counts ContinueGame calls since GameStart, and GameStart's own call counts as one.
	/// HighscorePermission is true only while the count is below 2.
	/// </summary>
	private int highscorePermission;
	public bool HighscorePermission
	{
		get { return highscorePermission < 2; }
		private set { }
	}

	private int sheepSaveTotal;
	private int gamesPlayed;

	#region Intitialize
	private void Awake()
	{
		Instance = this;
	}

	public void Initialize()
	{
		sheepSaveTotal = PlayerPrefs.GetInt("sheepSaveTotal");

		CurrScore = 0;
		DeadSheep = 0;

		gamesPlayed = 0;

		obstController = new ObstacleController(blocks);
		currSheeps = new List<Sheep>();
		saveSheeps = new List<Sheep>();
		deadSheeps = new List<Sheep>();
		
		// Calling Initialize again would subscribe JumpAll a second time and replace every list.
		InputController.Instance.Touch += JumpAll;
	}
	#endregion

	#region Game-Functions

	public void PauseGame(bool setPause)
	{
		pause = setPause;
		// Only live sheep get Pause; the pause flag also makes UpdateGame stop driving every
		// sheep.
		for (int i = currSheeps.Count - 1; i >= 0; i--)
		{
			currSheeps[i].Pause(setPause);
		}
	}

	public void UpdateGame()
	{
		if (!gameRunning) return;
		if (pause) return;

		UpdateSheeps();
		// The birth check runs before the clock advances. With Geburtsfrequenz 3 the first sheep
		// comes at 2.1 s (set by GameStart) and later ones every 3 s.
		if (stoppUhr >= stoppPlusFQ && gameRunning) SheepBirth();
		stoppUhr += Time.deltaTime;
	}

	private void UpdateSheeps()
	{
		for (int i = currSheeps.Count - 1; i >= 0; i--)
		{
			currSheeps[i].UpdateSheep();
		}

		for (int i = saveSheeps.Count - 1; i >= 0; i--)
		{
			saveSheeps[i].UpdateSheep();
		}
	}

	/// <summary>
	/// deltaY is the scaled swipe from InputController. Saved sheep are not in currSheeps, so they
	/// no longer jump.
	/// </summary>
	public void JumpAll(float deltaY)
	{
		if (!gameRunning) return;
		AudioManager.Instance.PlaySound(AudioManager.Instance.jumps);

		foreach (var sheep in currSheeps) sheep.SetForce(deltaY);
	}

	private void SheepBirth()
	{
		if (!gameRunning) return;

		var newSheepObj = Instantiate(sheepPrefab, transform.position, transform.rotation) as GameObject;
		var newSheep = newSheepObj.GetComponent<Sheep>();
		// Lets a death move this sheep to deadSheeps through Sheep_Die.
		newSheep.Die += Sheep_Die;
		currSheeps.Add(newSheep);

		stoppPlusFQ = Geburtsfrequenz + stoppUhr;
	}

	/// <summary>
	/// ContinueGame runs first and sets gameRunning, opens the HUD and bumps the counters. The
	/// lines after it then reset the score, the dead count and the first birth time to 0.7 of the
	/// interval.
	/// </summary>
	public void GameStart()
	{
		highscorePermission = 0;
		stoppUhr = 0;
		gamesPlayed++;

		ContinueGame(false);
		ClearSheeps();
		firstAnim.SetTrigger("FirstContact");

		CurrScore = 0;
		DeadSheep = 0;
		stoppPlusFQ = Geburtsfrequenz*0.7f + stoppUhr;

		// The first set is always sets[0], so blocks must hold at least one entry.
		obstController.SetActiveSet(obstController.sets[0]);
	}

	public void GameStop()
	{
		GameOverHandler(true);
	}

	public void ContinueGame(bool adContinue = false)
	{
		highscorePermission++;
		// Gives back one life: a loss at 5 dead becomes 4, and the next death ends the round
		// again.
		DeadSheep--;
		AudioManager.Instance.PlaySound(AudioManager.Instance.eventContinue);
		Ads.Instance.HideBanner();
		Ads.Instance.HideFullScreen();


		stoppPlusFQ = Geburtsfrequenz + stoppUhr;
		InterfaceController.Instance.OpenScreen("GameHUD");
		CameraMovement.Instance.SetTarget(CameraMovement.Instance.gameCamPos);

		// An ad continue leaves the round stopped until the player confirms.
		// GameScreenContinue.Open also pauses the sheep.
		if (adContinue)
		{
			confirmContinue = true;
			GameScreenContinue.Instance.Open();
		}
		else
		{
			gameRunning = true;
			PauseGame(false);
		}
		
	}

	public void ConfirmContinue()
	{
		if (confirmContinue)
		{
			confirmContinue = false;
			gameRunning = true;
			PauseGame(false);
		}
	}
	#endregion

	#region Functions Sheeps

	/// <summary>
	/// Raised by Sheep.KillSheep. Unsubscribing here keeps a sheep from being handled twice. The
	/// dead count itself rises in SheepKilled, which KillZone calls after KillSheep.
	/// </summary>
	public void Sheep_Die(Sheep aSheep)
	{
		aSheep.Die -= Sheep_Die;

		deadSheeps.Add(aSheep);
		if (currSheeps.Contains(aSheep))
		{
			currSheeps.Remove(aSheep);
		}

		if (saveSheeps.Contains(aSheep))
		{
			saveSheeps.Remove(aSheep);
		}

		CheckGameOver();
	}

	public void ClearSheeps()
	{
		// Destroyed Unity objects compare equal to null, so entries already gone are skipped.
		for (int i = currSheeps.Count - 1; i >= 0; i--) if (currSheeps[i] != null) Destroy(currSheeps[i].gameObject);
		for (int i = saveSheeps.Count -1; i >= 0; i--) if (saveSheeps[i] != null) Destroy(saveSheeps[i].gameObject);
		for (int i = deadSheeps.Count -1; i >= 0; i--) if (deadSheeps[i] != null) Destroy(deadSheeps[i].gameObject);

		currSheeps.Clear();
		saveSheeps.Clear();
		deadSheeps.Clear();

		// Only resets obstacle animators to state 0; obstacle objects stay in the scene.
		obstController.Clear();
	}

	public void SheepSave(Sheep aSheep)
	{
		saveSheeps.Add(aSheep);
		if (currSheeps.Contains(aSheep))
		{
			currSheeps.Remove(aSheep);
		}

		AudioManager.Instance.PlaySound(AudioManager.Instance.sheepSave);
		CurrScore++;

		// Lifetime total, loaded in Initialize and written to PlayerPrefs in GameOverHandler.
		sheepSaveTotal++;

		if (CurrScore == 100)
		{
			Google.Instance.UnlockAchievement("ACHIEVEMENT_ID_SCORE_100");
		}

		// Every 100th lifetime save adds one step to the incremental achievement, for example at
		// 300. At 1000 the achievement is also unlocked outright.
		if (sheepSaveTotal % 100 == 0)
		{
			Google.Instance.IncrementAchievement("ACHIEVEMENT_ID_TOTAL_1000", 1);
			if (sheepSaveTotal == 1000) Google.Instance.UnlockAchievement("ACHIEVEMENT_ID_TOTAL_1000"); 
		}

		CheckGameOver();
		CheckObsticalSet();
	}

	public void SheepKilled()
	{
		DeadSheep++;
		AudioManager.Instance.PlaySound(AudioManager.Instance.sheepDie);

		// When the last live sheep dies, the next birth moves up to half a second from now unless
		// it is already due sooner. Example: clock 10, due 12, so it becomes 10.5. KillSheep has
		// already removed the sheep from currSheeps before this count.
		var timeUntilBirth = 0.5f + stoppUhr;
		if (timeUntilBirth < stoppPlusFQ && currSheeps.Count == 0) stoppPlusFQ = timeUntilBirth;

		CheckGameOver();
	}
	#endregion

	#region GameOver
	private void CheckGameOver()
	{
		if (!gameRunning) return;

		// Reaching 100 only shows a notification; the round goes on until five sheep are dead.
		if (DeadSheep >= 5) Lose();
		else if (CurrScore == 100)  Notification.AddNotification(Localization.GetString("Screen_GameOver_Win"), 4f);
	}

	private void Win()
	{
		Google.Instance.UnlockAchievement("ACHIEVEMENT_ID_SCORE_100");
		GameOverHandler();
	}

	private void Lose()
	{
		// The score achievement is checked after the round has ended.
		GameOverHandler();
		if (CurrScore == 0) Google.Instance.UnlockAchievement("ACHIEVEMENT_ID_SCORE_0");
	}

	private void CheckObsticalSet()
	{
		// With frequency 3, a new set is picked at scores 3, 6, 9 and so on; the random pick may
		// repeat the current set.
		if (CurrScore%obsticalFrequenz != 0) return;
		int rnd = UnityEngine.Random.Range(0, obstController.sets.Count);
		obstController.SetActiveSet(obstController.sets[rnd]);
	}

	private void GameOverHandler(bool abort = false)
	{
		AudioManager.Instance.PlaySound(AudioManager.Instance.eventLose);

		// An abort from GameStop goes to the main menu and sends no score.
		if (!abort)
		{
			SendHighscore();
			InterfaceController.Instance.OpenScreen("GameOver");
		}
		else InterfaceController.Instance.OpenScreen("MainMenu");

		gameRunning = false;

		PlayerPrefs.SetInt("sheepSaveTotal", sheepSaveTotal);

		CameraMovement.Instance.SetTarget(CameraMovement.Instance.gameOverCamPos);

		// Example with minimum 4: after the fourth game and at least 5 minutes since the last ad,
		// the counter drops by 4, a video plays and the next continue is free.
		if (gamesPlayed >= minGamesPlayed)
		{
			var time = DateTime.Now - Ads.Instance.lastAd;
			if (time.TotalMinutes >= minTimeDuration)
			{
				gamesPlayed -= minGamesPlayed;
				Ads.Instance.ShowVideo();
				GameOverScreen.Instance.nextContinueFree = true;
			}
		}
	}

	public void SendHighscore()
	{
		if (highscorePermission > 2) return;

		Google.Instance.SendScore(CurrScore);
	}
	#endregion
	#region Events

	private void TriggerScoreChange()
	{
		// The handler is copied before the null check so an unsubscribe between check and call
		// cannot leave a null delegate.
		var handler = ScoreChange;
		if (handler != null) handler(CurrScore);
	}

	private void TriggerDeadCountChange()
	{
		var handler = DeadCountChange;
		if (handler != null) handler(DeadSheep);
	}

	#endregion
}
