/*
 * Keeps a UI Text showing the Localization string for locaKey, setting it once the
 * InterfaceController is initialized and again on each LanguageChanged.
 */
using UnityEngine;

using UnityEngine.UI;

public class TextLocalizer : MonoBehaviour {

	public string locaKey;
	//text component
	private Text text;

	// Use this for initialization
	void Start () 
	{
		//sign up for language changes
		if(InterfaceController.Instance.IsInitialized)
		{
			InterfaceController_InitializeElements();
		}else
		{
			// Deferred until InitializeElements fires; OnDestroy unsubscribes both handlers so a
			// destroyed component is not called.
			InterfaceController.InitializeElements += InterfaceController_InitializeElements;
		}
	}

	void InterfaceController_InitializeElements()
	{
		text = GetComponent<Text>();
		// Without a Text component it neither subscribes nor sets any text.
		if(text == null){return;}

		Localization.LanguageChanged += Localization_LanguageChanged;
	
		UpdateText();
	}

	void OnDestroy()
	{
		InterfaceController.InitializeElements -= InterfaceController_InitializeElements;
		Localization.LanguageChanged -= Localization_LanguageChanged;
	}

	void Localization_LanguageChanged ()
	{
		UpdateText();
	}

	//Set the tetx from the localization
	void UpdateText()
	{			
		text.text = Localization.GetString(locaKey);
	}
}
