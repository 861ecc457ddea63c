/*
 * Confirmation panel for an ad continue: Open pauses the sheep, and Confirm hides the panel and
 * lets GameController resume the round.
 */
using UnityEngine;

public class GameScreenContinue : MonoBehaviour {
	public static GameScreenContinue Instance;
	public GameObject Panel;

	private void Awake()
	{
		Instance = this;
		Panel.SetActive(false);
	}

	public void Open()
	{
		Panel.SetActive(true);
		GameController.Instance.PauseGame(true);
	}

	public void Confirm()
	{
		Panel.SetActive(false);
		GameController.Instance.ConfirmContinue();
	}
}
