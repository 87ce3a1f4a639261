/*
 * Maps a volume message's JSON fields onto properties: the message type, the level carried as a
 * string in value, and micName naming the microphone it came from.
 */
using System.Runtime.Serialization;


namespace SelriLia.Notes.AsrServer
{
    [DataContract]
    public class VolumeMode
    {
        /// <summary>
        /// 消息类型
        /// eg:success
        /// </summary>
        [DataMember(Name = "msgType")]
        public string MsgType { get; set; }

        /// <summary>
        /// 声音
        /// </summary>
        [DataMember(Name = "value")]
        public string value { get; set; }
        /// <summary>
        /// 哪个麦克风
        /// </summary>
        [DataMember(Name = "micName")]
        public string micName { get; set; }
    }
}
