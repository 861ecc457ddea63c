/*
 * Switches between the screens in the interfaces list by GameObject name. Only the chosen screen
 * is left active, the previous screen gets OnClose and the new one gets OnOpen. Initialize raises
 * the static InitializeElements event, and the other methods are button forwarders.
 */
using UnityEngine;
using System.Collections.Generic;

public class InterfaceController : MonoBehaviour
{
	public static InterfaceController Instance;
	public List<GameObject> interfaces;
	public bool IsInitialized { get; private set; }

	public static event EmptyEventHandler InitializeElements;
	private int currScreen = -1;
	
	#region Instantiation

	private void Awake()
	{
		Instance = this;
	}

	public void Initialize()
	{
		IsInitialized = true;
		if (InitializeElements != null) InitializeElements();
	}

	public void StartGame()
	{
		GameController.Instance.GameStart();
	}

	public void OpenHighScore()
	{
		Google.Instance.OpenHighScore();
	}
	public void OpenAchievments()
	{
		Google.Instance.OpenAchievement();
	}

	public void Exit()
	{
		Application.Quit();
	}
	#endregion


	#region Interface-Controlls
	public void OpenScreen(string aName)
	{
		for (int i = 0; i < interfaces.Count; i++)
		{
			// The search does not stop at a match, so duplicate names open each match in turn and
			// the last one stays open. An unknown name changes nothing.
			if (interfaces[i].name == aName) OpenScreen(i);
		}
	}

	void OpenScreen(int aScreen)
	{
		for (int i = 0; i < interfaces.Count; i++)
		{
			// OnClose runs only when switching to a different screen. Reopening the same screen
			// still calls OnOpen, which refreshes it. The start value of -1 means nothing is
			// closed the first time.
			if(currScreen == i && currScreen != aScreen)
			{
				var currInterface = interfaces[i].GetComponent<BaseInterface>();
				if (currInterface != null) currInterface.OnClose();
			}

			interfaces[i].SetActive(i == aScreen);

			if (i == aScreen)
			{
				var newInterface = interfaces[i].GetComponent<BaseInterface>();
				if (newInterface != null) newInterface.OnOpen();
			}
		}

		currScreen = aScreen;
	}
	#endregion
}
