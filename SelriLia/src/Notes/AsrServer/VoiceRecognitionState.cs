namespace SelriLia.Notes.AsrServer
{
    /// <summary>
    /// Whether speech recognition is switched off or on.
    /// </summary>
    public enum VoiceRecognitionState
    {
        Close,
        Open
    }
}
