namespace SelriLia.JsonParser
{
    /// <summary> conference.invite 接口的返回消息类。
    /// 主持人调用 conference.invite 接口收到该消息。
    /// </summary>
    public class JsonInviteParticipantsObject : JsonParserObject
    {
    }
}
