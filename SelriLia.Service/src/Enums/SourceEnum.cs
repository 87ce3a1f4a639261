namespace SelriLia.Service.Enums
{
    /// <summary>
    /// Values are integers; the source query parameter uses them.
    /// </summary>
    public enum SourceEnum
    {
        /// <summary>
        /// Explicitly 1, so numbering starts at one.
        /// </summary>
        SelriLia = 1,
        /// <summary>
        /// Implicitly 2, one after SelriLia.
        /// </summary>
        ThirdParty
    }
}
