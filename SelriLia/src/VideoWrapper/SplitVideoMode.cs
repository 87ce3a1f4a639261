namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// Tile layouts: one tile, two side by side, 2x2 and 3x3 (see VideoWindowManager.ConvertVideoMode).
    /// </summary>
    public enum SplitVideoMode
    {
        Split_1,
        Split_2,
        Split_4,
        Split_9
    }
}
