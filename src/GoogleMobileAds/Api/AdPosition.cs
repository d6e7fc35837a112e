namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position on the screen that an AdView is anchored to
    /// when displayed.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Only the top or bottom edge is offered for anchoring a banner.
        /// </summary>
        Top,
        Bottom
    }
}
