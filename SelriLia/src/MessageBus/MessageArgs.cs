namespace SelriLia.MessageBus
{
    /// <summary>
    /// 消息总线上的一条消息：msgType 为 MessageType 码，data 为解析后的消息体
    /// </summary>
    public class MessageArgs
    {
        public int msgType;

        public object data;
    }
}
