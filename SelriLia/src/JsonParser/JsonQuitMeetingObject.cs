/*
 * Parses a quit-meeting reply into its code and msg fields.
 */
namespace SelriLia.JsonParser
{
    public class JsonQuitMeetingObject : JsonParser
    {
        public override bool ParseObject(string strJson)
        {
            // The conversion yields a separate instance; when it is null the method returns false
            // and this object's fields stay as they were.
            JsonQuitMeetingObject obj = this.ConvertToObejct<JsonQuitMeetingObject>(strJson);
            if (obj == null)
                return false;
            // Only code and msg are copied onto this instance.
            this.Copy(obj);
            return true;
        }

        private void Copy(JsonQuitMeetingObject obj)
        {
            this.code = obj.code;
            this.msg = obj.msg;
        }
    }
}
