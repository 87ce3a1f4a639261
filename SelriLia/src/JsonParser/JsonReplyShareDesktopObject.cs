/*
 * Reply to the share-desktop answer call; ParseObject passes the JSON to the JsonParserObject base
 * without extra handling.
 */
namespace SelriLia.JsonParser
{
    /// <summary>application.replyShare接口的返回消息类。
    ///  终端调用 application.replyShare 接口收到该消息。
    /// </summary>
    public class JsonReplyShareDesktopObject : JsonParserObject
    {
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }
}
