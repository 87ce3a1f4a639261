/*
 * Join-meeting reply whose data field reuses JsonMeetingInfo.MtgInfoData; ParseObject delegates
 * entirely to the base JsonParser without extra steps.
 */
namespace SelriLia.JsonParser
{
    public class JsonJoinMeetingObject : JsonParser
    {
        public JsonMeetingInfo.MtgInfoData data;

        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }

        private void Copy(JsonJoinMeetingObject obj)
        {
            this.code = obj.code;
            this.msg = obj.msg;
            this.data = obj.data;
        }
    }
}
