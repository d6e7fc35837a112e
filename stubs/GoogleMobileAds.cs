// Stand-in for the mobile ads service's types that src/GoogleMobileAds names; the ad service itself
// is not rebuilt.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}
