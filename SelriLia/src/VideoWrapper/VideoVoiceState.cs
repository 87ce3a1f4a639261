namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// Voice state of a video tile.
    /// </summary>
    public enum VideoVoiceState
    {
        None,
        Mute
    }
}
