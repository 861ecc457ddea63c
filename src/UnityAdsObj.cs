/*
 * Wraps Unity Ads: Initialize starts the service, Update polls until an ad is ready and raises
 * AdLoaded, and Show plays an ad with the game paused and raises AdDone when it ends.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsObj : MonoBehaviour {

    public static UnityAdsObj Instance;

    private bool ready;
    private bool showing;

    public event EmptyEventHandler AdLoaded;
    public event EmptyEventHandler AdDone;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Nothing resets ready, so AdLoaded fires at most once per component.
        if(!ready && Advertisement.isReady())
        {
            ready = true;
            OnReady();
        }
    }

    public void Initialize()
    {
        if(Advertisement.isSupported){
            Advertisement.allowPrecache = true;
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }else{
            Notification.AddNotification("UnityAds does not support this");
        }
    }

    public void Show()
    {
        ShowOptions options = new ShowOptions();
        options.pause = true;
        options.resultCallback = OnDone;
        // OnDone raises AdDone for every ShowResult, whether the ad finished, was skipped or
        // failed.
        Advertisement.Show(null, options);
    }

    private void OnDone(ShowResult result)
    {
        if(AdDone != null)
            AdDone();
    }

    private void OnReady()
    {
        if(AdLoaded != null)
            AdLoaded();
    }
}
