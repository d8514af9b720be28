/*
 * Six screen placements for an ad: top, bottom, and four corners.
 */
namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
