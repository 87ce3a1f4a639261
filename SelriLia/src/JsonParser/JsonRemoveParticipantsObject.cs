namespace SelriLia.JsonParser
{
    ///<summary> participant.remove 接口的返回消息类。
    /// 主持人调用 participant.remove 接口收到该消息。
    /// </summary>
    public class JsonRemoveParticipantsObject : JsonParserObject
    {
    }
}
