namespace SelriLia.JsonParser
{
    /// <summary> application.hangup 接口的返回消息类。
    /// 终端调用 application.hangup 接口收到该消息。
    /// </summary>
    public class JsonHangupObject : JsonParserObject
    {
    }
}
