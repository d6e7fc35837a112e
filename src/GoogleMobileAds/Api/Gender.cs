namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  The gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default value of this enum.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
