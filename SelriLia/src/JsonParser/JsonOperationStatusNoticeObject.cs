namespace SelriLia.JsonParser
{
    /// <summary> notification.operationStatus 接口的返回消息类。
    /// 桌面共享发起方 调用 notification.operationStatus 接口收到该消息。
    /// </summary>
    public class JsonOperationStatusNoticeObject : JsonParserObject
    {
        /// <summary>
        /// Operation status notices need no parsing beyond the base class.
        /// </summary>
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }
}
