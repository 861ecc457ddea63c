// Stand-in for the AdMob plugin (an ad service, not rebuilt): it reaches no server. A request is
// answered with Loaded on the next frame, as a network answer would be; shown and hidden ads are
// written through Debug.Log.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { Banner, SmartBanner }

	public static event Action AdLoaded;
	public static event Action AdFailedToLoad;
	public static event Action AdOpened;
	public static event Action AdClosed;
	public static event Action InterstitialLoaded;
	public static event Action InterstitialFailedToLoad;
	public static event Action InterstitialOpened;
	public static event Action InterstitialClosed;

	bool bannerRequested;
	bool interstitialRequested;

	public void CreateBanner(string bannerId, AdSize size, bool isTop, string interstitialId, bool isTestDevice)
	{
		Debug.Log("AdMob: banner " + bannerId + " created, " + size + (isTop ? " at the top" : " at the bottom"));
	}

	public void RequestAd()
	{
		bannerRequested = true;
	}

	public void ShowBanner()
	{
		Debug.Log("AdMob: banner shown");
	}

	public void HideBanner()
	{
		Debug.Log("AdMob: banner hidden");
	}

	public void RequestInterstitial()
	{
		interstitialRequested = true;
	}

	public void ShowInterstitial()
	{
		Debug.Log("AdMob: interstitial shown");
		Raise(InterstitialOpened);
		Raise(InterstitialClosed);
	}

	void Update()
	{
		if (bannerRequested)
		{
			bannerRequested = false;
			Raise(AdLoaded);
		}
		if (interstitialRequested)
		{
			interstitialRequested = false;
			Raise(InterstitialLoaded);
		}
	}

	static void Raise(Action handler)
	{
		if (handler != null) handler();
	}
}
