/*
 * Audio mute reply carrying code and msg; parsing is inherited unchanged from JsonParser.
 */
namespace SelriLia.JsonParser
{
    public class JsonAudioMuteObject : JsonParser
    {
        private void Copy(JsonAudioMuteObject obj)
        {
            code = obj.code;
            msg = obj.msg;
        }
    }
}
