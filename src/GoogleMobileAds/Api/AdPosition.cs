/*
 * Lists the two edges, top or bottom, where a banner sits.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
