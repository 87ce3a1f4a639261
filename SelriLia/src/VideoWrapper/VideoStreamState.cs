namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// What a video tile shows: nothing, a received stream, a muted camera or a muted voice; a
    /// shared-screen frame is Destroyed once its stream has ended.
    /// </summary>
    public enum VideoStreamState
    {
        None,
        Received,
        VideoMute,
        VoiceMute,
        Destroyed
    }
}
