/*
 * Parses an audio demute reply into its code and msg fields.
 */
namespace SelriLia.JsonParser
{
    public class JsonAudioDemuteObject : JsonParser
    {
        public override bool ParseObject(string strJson)
        {
            // The conversion yields a separate instance; when it is null the method returns false
            // and this object's fields stay as they were.
            JsonAudioDemuteObject obj = ConvertToObejct<JsonAudioDemuteObject>(strJson);
            if (obj == null)
                return false;
            // Only code and msg are copied onto this instance.
            Copy(obj);
            return true;
        }

        private void Copy(JsonAudioDemuteObject obj)
        {
            this.code = obj.code;
            this.msg = obj.msg;
        }
    }
}
