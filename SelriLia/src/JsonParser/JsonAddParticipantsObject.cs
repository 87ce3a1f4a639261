namespace SelriLia.JsonParser
{
    /// <summary> participant.add 接口的返回消息类。
    /// 主持人调用 participant.add 接口收到该消息。
    /// </summary>
    public class JsonAddParticipantsObject : JsonParserObject
    {
        /// <summary>
        /// Adding participants needs no parsing beyond the base class.
        /// </summary>
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }
}
