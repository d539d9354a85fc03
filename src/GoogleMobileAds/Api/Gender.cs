namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Facilitates communication of the User's Gender to GoogleMobileAds
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so default(Gender) and unset fields read as Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
