namespace SelriLia.Platform
{
    /// <summary>
    /// Source of the shared content: the screen, or a video input such as the document camera (高拍仪).
    /// </summary>
    public enum ContentShareType
    {
        None = 0,
        ContentScreenCapture = 1,
        ContentVideoInput = 2
    }
}
