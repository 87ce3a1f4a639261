/*
 * Reply to the share-desktop application call; ParseObject adds nothing and passes the JSON
 * straight to the JsonParserObject base.
 */
namespace SelriLia.JsonParser
{
    /// <summary>application.aplyShare 接口的回复消息类。
    /// 申请人调用 application.aplyShare 接口收到该消息。
    /// </summary>
    public class JsonApplyShareDesktopObject : JsonParserObject
    {
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }
}
