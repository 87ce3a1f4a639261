/*
 * Declares no fields and does not derive from JsonParamObject; instances carry no data.
 */
namespace SelriLia.JsonParam
{
    class JsonmeetingControlParamObject
    {
        #region 构造
        public JsonmeetingControlParamObject()
        {

        }
        #endregion
    }
}
