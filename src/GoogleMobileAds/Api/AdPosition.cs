namespace GoogleMobileAds.Api
{
    // Determines the position of a banner ad.
    public enum AdPosition
    {
        // Places the banner at the top of the screen.
        Top,

        // Places the banner at the bottom of the screen.
        Bottom,

        // Places the banner at the top-left of the screen.
        TopLeft,

        // Places the banner at the top-right of the screen.
        TopRight,

        // Places the banner at the bottom-left of the screen.
        BottomLeft,

        // Places the banner at the bottom-right of the screen.
        BottomRight,

        // Places the banner in the middle horizontally and vertically.
        Center,
    }
}
