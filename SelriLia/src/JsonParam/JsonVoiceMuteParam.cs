/*
 * Carries reserveId and mark strings, both empty initially, as a JsonParamObject.
 */
namespace SelriLia.JsonParam
{
    class JsonVoiceMuteParam : JsonParamObject
    {
        public string reserveId = "";//会议室编号
        public string mark = "";//会议备注
    }
}
