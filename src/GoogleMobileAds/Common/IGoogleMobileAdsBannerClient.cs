namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform abstraction for a banner; a view must be created before it is loaded, shown or
    /// hidden.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view with the specified paramters.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Calls the API to load the next ad into the banner view.
        void LoadAd(AdRequest request);

        // Shows the ad on the screen.
        void ShowBannerView();

        // Hides the ad from the screen.
        void HideBannerView();

        // Releases resources for the ad.
        void DestroyBannerView();
    }
}
