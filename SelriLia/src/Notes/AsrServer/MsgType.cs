/*
 * Constant values expected in the msgType field of ASR messages.
 */
namespace SelriLia.Notes.AsrServer
{
    public class MsgType
    {
        public const string success = "success";
        public const string error = "error";
        public const string volume = "volume";
    }
}
