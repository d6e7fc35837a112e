namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform abstraction for an interstitial; check IsLoaded before ShowInterstitial, since
    /// loading runs asynchronously.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad with the specified parameters.
        void CreateInterstitialAd(string adUnitId);

        // Calls the API to load an interstitial ad.
        void LoadAd(AdRequest request);

        // Checks whether the ad is loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Releases resources for the interstitial ad.
        void DestroyInterstitial();
    }
}
