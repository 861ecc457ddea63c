/*
 * In-game HUD. It subscribes to GameController's score and dead-count events in Start, and on
 * every open it redraws both from the current values. It also hides the pause menu and plays a
 * random background track. The pause, restart and back-to-menu buttons forward to GameController.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameScreen : BaseInterface
{
	public Text scoreText;
	public List<IconSwitcher> sheepDeadIcon;
	public GameObject pauseMenu;
	public IconSwitcher mute;

	private void Start()
	{
		GameController.Instance.ScoreChange += GameController_ScoreChange;
		GameController.Instance.DeadCountChange += GameController_DeadCountChange;
	}

	public override void OnOpen()
	{
		base.OnOpen();
		GameController_ScoreChange(GameController.Instance.CurrScore);
		GameController_DeadCountChange(GameController.Instance.DeadSheep);
		pauseMenu.SetActive(false);

		//Randomiziere die Musik für die Gameruns
		AudioManager.Instance.PlayMusic(AudioManager.Instance.gameBackground[UnityEngine.Random.Range(0,AudioManager.Instance.gameBackground.Count)]);
		mute.SetIcon(AudioManager.Instance.SoundOn);
	}

	public void Pause(bool setPause)
	{
		GameController.Instance.PauseGame(setPause);
		pauseMenu.SetActive(setPause);
	}

	public void BackToMenu()
	{
		GameController.Instance.GameStop();
		pauseMenu.SetActive(false);
	}

	public void Restart()
	{
		GameController.Instance.GameStart();
		pauseMenu.SetActive(false);
	}

	private void GameController_ScoreChange(int value)
	{
		scoreText.text = value.ToString();
		// Zero shows no text; one uses the singular string and every other value the plural.
		if (value == 0) scoreText.text = string.Empty;
		else if (value == 1) scoreText.text += " " + Localization.GetString("Screen_GreetingCard_SweetDream");
		else scoreText.text += " " + Localization.GetString("Screen_GreetingCard_SweetDreams");
	}
	
	private void GameController_DeadCountChange(int value)
	{
		Debug.Log("GameController_DeadCountChange: " + value);
		// Icon i stays idle while i is at least the dead count. For example, 2 dead gives icons 0
		// and 1 the event sprite.
		for (int i = sheepDeadIcon.Count - 1; i >= 0; i--)
			sheepDeadIcon[i].SetIcon(i >= value);
	}
}
