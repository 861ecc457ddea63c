namespace GoogleMobileAds.Common
{
    // Package visible events related to an ad's lifecycle.
    /// <summary>
    /// The interface has no access modifier, so it is internal to its assembly.
    /// </summary>
    interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
