namespace SelriLia.JsonParser
{
    /// <summary>. application.stopShare 接口的返回消息类。
    /// 桌面共享发起方 调用 application.stopShare 接口收到该消息。
    /// </summary>
    public class JsonStopShareDesktopObject : JsonParserObject
    {
    }
}
