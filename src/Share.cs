/*
 * Android-only sharing helpers, reached through a static Instance set in Awake: sending plain text
 * through a chooser, sharing a JPEG screenshot of the current frame, and opening the store page
 * for rating. Each builds an android.content.Intent through AndroidJavaObject and starts it on the
 * Unity player's current activity. Screenshot sharing runs as a coroutine guarded by isProcessing,
 * and both sharing paths raise ScreenShotDone after handing the intent to Android.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;

public class Share : MonoBehaviour {

	/// <summary>
	/// Set in Awake; if several Share components exist, the one whose Awake runs last is kept.
	/// </summary>
	public static Share Instance = null;

	public event EmptyEventHandler ScreenShotDone;

	/// <summary>
	/// True while the screenshot coroutine runs, so repeated ShareScreenshot calls in that window
	/// are ignored instead of stacking coroutines.
	/// </summary>
	private bool isProcessing = false;

	void Awake()
	{
		Instance = this;
	}

	public void ShareText(string Title, string subject, string content)
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), content);
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, Title);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", chooser);

		// Raised right after startActivity returns, which is before the user picks a target or
		// finishes sending.
		TriggerTextMessageDone();
	}

	public void ShareScreenshot()
	{
		Debug.Log("ShareScreenshot");

		if(!isProcessing)
		{
			StartCoroutine(StartShareScreenshot());
		}
	}

	public IEnumerator StartShareScreenshot()
	{
		isProcessing = true;

		// Waiting for the end of the frame lets ReadPixels copy the fully rendered screen.
		yield return new WaitForEndOfFrame();
		if (Application.isEditor)
		{
			// The editor captures nothing, but the done event below still fires.
			Notification.AddNotification("Editor can't share!");
		} else
		{
			//take screenshot for sharing
			Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
			screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			screenTexture.Apply();
			byte[] dataToSave = screenTexture.EncodeToJPG();
			// Only the encoded bytes are needed, so the texture is destroyed to release its memory
			// before the file write.
			Destroy(screenTexture);
			// The name uses local time to the second, so two captures in one second resolve to the
			// same path and the later write replaces the earlier file.
			string destination = System.IO.Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".jpeg");
			System.IO.File.WriteAllBytes(destination, dataToSave);

			//share it
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Localization.GetString("Screen_GreetingCard_SubjectText") + "   https://play.google.com/store/apps/details?id=com.example.app");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), Localization.GetString("Screen_GreetingCard_Subject"));
			intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}

		TriggerScreenShotDone();

		isProcessing = false;
	}

	//opens this app in store for rating
	public void OpenRating()
	{
		// Opens the store listing through an ACTION_VIEW intent with a market: URI; it raises no
		// event.
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass intentObject = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
		intent.Call<AndroidJavaObject>("setAction", intentObject.GetStatic<string>("ACTION_VIEW"));
		AndroidJavaClass uriObject = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uri = uriObject.CallStatic<AndroidJavaObject>("parse", "market://details?id=com.example.app");
		intent.Call<AndroidJavaObject>("setData", uri);
		currentActivity.Call("startActivity", intent);
	}

	private void TriggerScreenShotDone()
	{
		if(ScreenShotDone != null)
		{
			ScreenShotDone();
		}
	}

	/// <summary>
	/// Raises ScreenShotDone rather than an event of its own, so ScreenShotDone subscribers are
	/// notified after text shares as well.
	/// </summary>
	private void TriggerTextMessageDone()
	{
		if(ScreenShotDone != null)
		{
			ScreenShotDone();
		}
	}
}
