/*
 * Wraps an AdMob plugin for banners and interstitials and a Unity Ads video object, reached
 * through a static Instance set in Awake. Each ad kind keeps a requested flag, a display flag
 * saying whether the caller still wants it on screen, and Time.time stamps of its events, where -1
 * means none yet. Show calls request the ad if needed and show it only once loaded, and the load
 * callbacks show it again if display is still wanted. ContinueAd sets continueDeal so that the end
 * of a video or interstitial resumes the game through GameController.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class Ads : MonoBehaviour {

  public static Ads Instance;

  AdMobPlugin plugin;

  bool bannerRequested = false;
  bool displayBanner = false;

  bool fullScreenRequested = false;
  bool displayFullScreen = false;

  bool videoRequested = false;
  bool displayVideo = false;


  /// <summary>
  /// Time of the last finished Unity video, starting at object creation.
  /// </summary>
  public DateTime lastAd = DateTime.Now;

  bool continueDeal = false;

  bool isActive = true;

  string adBannerID = "ca-app-pub-0000000000000000/0000000000";
  string adFullID = "ca-app-pub-0000000000000000/0000000001";


  /// <summary>
  /// Time.time of each event; -1 until it happens, and a failed load puts the loaded stamp back to
  /// -1.
  /// </summary>
  float bannerLoaded = -1;
  float bannerOpened = -1;
  float bannerClosed = -1;

  float fullScreenLoaded = -1;
  float fullScreenOpened = -1;
  float fullScreenClosed = -1;

  float videoLoaded = -1;
  float videoOpened = -1;
  float videoClosed = -1;

  void Awake() {
    Instance = this;
    plugin = GetComponent<AdMobPlugin>();
  }

  public void Initialize() {
    if (isActive == false) {
      return;
    }
    plugin.CreateBanner(adBannerID, AdMobPlugin.AdSize.Banner, true, adFullID, false);
    RequestBanner();
    // The banner is requested at startup but stays hidden until ShowBanner is called.
    plugin.HideBanner();

    AdMobPlugin.AdClosed += AdMobPlugin_AdClosed;
    AdMobPlugin.AdFailedToLoad += AdMobPlugin_AdFailedToLoad;
    AdMobPlugin.AdLoaded += AdMobPlugin_AdLoaded;
    AdMobPlugin.AdOpened += AdMobPlugin_AdOpened;

    AdMobPlugin.InterstitialClosed += AdMobPlugin_InterstitialClosed;
    AdMobPlugin.InterstitialFailedToLoad += AdMobPlugin_InterstitialFailedToLoad;
    AdMobPlugin.InterstitialLoaded += AdMobPlugin_InterstitialLoaded;
    AdMobPlugin.InterstitialOpened += AdMobPlugin_InterstitialOpened;

    UnityAdsObj.Instance.Initialize();
    UnityAdsObj.Instance.AdLoaded += UnityAds_AdLoaded;
    UnityAdsObj.Instance.AdDone += UnityAds_AdDone;
  }

  public void ContinueAd(bool skipVideo) {
    if (isActive == false) {
      return;
    }
    // Set before the skip branch so that UnityAds_AdDone, called directly, resumes the game with
    // true.
    continueDeal = true;
    if (skipVideo) {
      UnityAds_AdDone();
      return;
    }
    // Without network only a notice is added; the video is still attempted and, if not ready, left
    // marked as requested.
    if (Application.internetReachability == NetworkReachability.NotReachable) {
      Notification.AddNotification(Localization.GetString("Note_Internet_Required"));
    }
    ShowUnityVideo();
    Google.Instance.UnlockAchievement(Google.CantStop);
  }

  public void RequestFullScreen() {
    if (isActive == false) {
      return;
    }
    Debug.Log("RequestFullScreen");
    if (fullScreenRequested) {
      return;
    }
    // Set before the call; a throwing request clears it again.
    fullScreenRequested = true;
    try {
      plugin.RequestInterstitial();
    } catch (Exception e) {
      fullScreenRequested = false;
    }
  }

  public void ShowFullScreen() {
    if (isActive == false) {
      return;
    }
    displayFullScreen = true;
    if (fullScreenRequested == false) {
      RequestFullScreen();
    }
    // fullScreenLoaded is reset only by a failed load, so after any successful load the show is
    // tried directly.
    if (fullScreenLoaded > 0) {
      try {
        plugin.ShowInterstitial();
      } catch (Exception e) {

      }
    }
  }

  public void HideFullScreen() {
    if (isActive == false) {
      return;
    }
    Debug.Log("HideFullScreen");
    displayFullScreen = false;
  }

  public void RequestBanner() {
    if (isActive == false) {
      return;
    }
    Debug.Log("RequestBanner");
    if (bannerRequested) {
      return;
    }
    try {
      plugin.RequestAd();
      // Unlike the interstitial, the flag is set only after RequestAd returns without throwing.
      bannerRequested = true;
    } catch (Exception e) {

    }
  }

  public void ShowBanner() {
    if (isActive == false) {
      return;
    }
    Debug.Log("ShowBanner");
    displayBanner = true;
    if (bannerRequested == false) {
      RequestBanner();
    }
    if (bannerLoaded > 0) {
      try {
        plugin.ShowBanner();
      } catch (Exception e) {

      }
    }
  }

  public void HideBanner() {
    if (isActive == false) {
      return;
    }
    Debug.Log("HideBanner");
    displayBanner = false;
    try {
      plugin.HideBanner();
    } catch (Exception e) {

    }
  }


  public void ShowVideo() {
    ShowUnityVideo();
  }

  void ShowUnityVideo() {
    if (isActive == false) {
      return;
    }
    displayVideo = true;
    // If no video is ready the request is remembered, and UnityAds_AdLoaded shows it later while
    // displayVideo is still true.
    if (Advertisement.isReady()) {
      UnityAdsObj.Instance.Show();
    } else {
      videoRequested = true;
    }
  }


  public void HideVideo() {
    if (isActive == false) {
      return;
    }
    displayVideo = false;
  }


  void AdMobPlugin_AdClosed() {
    if (isActive == false) {
      return;
    }
    bannerClosed = Time.time;
    // Clearing the flag lets the next ShowBanner or RequestBanner ask for a new banner.
    bannerRequested = false;
  }

  void AdMobPlugin_AdFailedToLoad() {
    if (isActive == false) {
      return;
    }
    bannerLoaded = -1;
    bannerRequested = false;
  }

  void AdMobPlugin_AdLoaded() {
    if (isActive == false) {
      return;
    }
    bannerLoaded = Time.time;
    if (displayBanner) {
      ShowBanner();
    }
  }

  void AdMobPlugin_AdOpened() {
    if (isActive == false) {
      return;
    }
    bannerOpened = Time.time;
  }


  void AdMobPlugin_InterstitialClosed() {
    if (isActive == false) {
      return;
    }
    fullScreenClosed = Time.time;
    // Clearing the request lets the next ShowFullScreen load another interstitial; a pending
    // continue resumes the game with false.
    fullScreenRequested = false;
    if (continueDeal) {
      continueDeal = false;
      GameController.Instance.ContinueGame(false);
    }
  }

  void AdMobPlugin_InterstitialFailedToLoad() {
    if (isActive == false) {
      return;
    }
    fullScreenLoaded = -1;
    fullScreenRequested = false;
  }

  void AdMobPlugin_InterstitialLoaded() {
    if (isActive == false) {
      return;
    }
    fullScreenLoaded = Time.time;
    // Shows only if HideFullScreen was not called since the request.
    if (displayFullScreen && fullScreenRequested) {
      ShowFullScreen();
    }
  }

  void AdMobPlugin_InterstitialOpened() {
    if (isActive == false) {
      return;
    }
    fullScreenOpened = Time.time;
  }

  void VungleAndroidManager_onCachedAdAvailableEvent() {
    if (isActive == false) {
      return;
    }
    if (displayVideo && videoRequested) {
      ShowVideo();
    }
  }

  void VungleAndroidManager_onAdEndEvent() {
    if (isActive == false) {
      return;
    }
    videoClosed = Time.time;
    if (continueDeal) {
      continueDeal = false;
      GameController.Instance.ContinueGame(false);
    }
  }

  void UnityAds_AdLoaded() {
    if (isActive == false) {
      return;
    }
    if (displayVideo && videoRequested) { 
      ShowUnityVideo();
    }
  }

  void UnityAds_AdDone() {
    if (isActive == false) {
      return;
    }
    lastAd = System.DateTime.Now;
    videoClosed = Time.time;
    // Both flags are cleared so a later load event does not start a second video; the continue
    // here passes true, unlike the interstitial path.
    displayVideo = videoRequested = false;
    if (continueDeal) {
      continueDeal = false;
      GameController.Instance.ContinueGame(true);
    }
  }

}
