/*
 * Wraps one JsonParamObject in the BizParam field, which starts null.
 */
namespace SelriLia.VideoWrapper
{
    class JsonReqParamObject
    {
        public JsonParamObject BizParam;
    }
}
