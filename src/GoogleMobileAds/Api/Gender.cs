/*
 * Gender choices for ads; Unknown comes first, so it is the default.
 */
namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
