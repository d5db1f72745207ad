namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Position where the banner ad will appear in your app's UI.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are explicit, so reordering these entries keeps each number unchanged.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
}
