/*
 * Pairs a recognition event type with an untyped payload object.
 */
namespace SelriLia.Notes.AsrServer
{
    public class VoiceRecognitionEventArgs
    {
        public VoiceRecognitionEvent eventType;
        public object data;
    }
}
