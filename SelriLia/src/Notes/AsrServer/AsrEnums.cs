namespace SelriLia.Notes.AsrServer
{
    /// <summary>
    /// 语音识别事件：开关切换、收到识别结果
    /// </summary>
    public enum VoiceRecognitionEvent
    {
        Received,
        Switch
    }

    /// <summary>
    /// 识别对象类型（JSON中的数字，取值未知）
    /// </summary>
    public enum AsrType
    {
    }

    /// <summary>
    /// 识别语音状态，0表示识别成功
    /// </summary>
    public enum Status
    {
        Success = 0
    }

    /// <summary>
    /// 声道类型，与AsrConfig.STR_CHANNELTYPE_*一致
    /// </summary>
    public enum ChannelType
    {
        Close = 0,
        Single = 1,
        Multi = 2
    }

    public static class JsonToEntityUtil
    {
        public static T ToEntity<T>(Newtonsoft.Json.Linq.JObject jsonObj)
        {
            return jsonObj.ToObject<T>();
        }
    }
}
