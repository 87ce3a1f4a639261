/*
 * Carries one meetingNumber string, which starts empty, as a JsonParamObject.
 */
namespace SelriLia.JsonParam
{
    class StartmeetingParamObject : JsonParamObject
    {
        public string meetingNumber = "";
    }
}
