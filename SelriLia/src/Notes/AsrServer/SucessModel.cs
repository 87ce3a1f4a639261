/*
 * Carries one speech-recognition result, mapped by DataContract names onto properties: the
 * recognized text, status, sentence number with begin and end times, and message type. The JObject
 * constructor converts the JSON through JsonToEntityUtil, then copies the fields one by one onto
 * the new instance.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;


namespace SelriLia.Notes.AsrServer
{
    [DataContract]
    public class SucessModel
    {
        [DataMember(Name = "soundPath")]
        public string SoundPath { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
        /// <summary>
        /// 对象标识
        /// </summary>
        [DataMember(Name = "asrType")]
        public AsrType m_AsrType { get; set; }

        [DataMember(Name = "text")]
        public string CurrentWord { get; set; }

        /// <summary>
        /// 识别语音状态
        /// eg:status:0表示语音识别成功
        /// </summary>
        [DataMember(Name = "status_code")]
        public Status StatusCode { get; set; }
        /// <summary>
        /// 句子标识：每识别一句话时，句子标识会加一，便于分句操作
        /// </summary>
        [DataMember(Name = "sentence_id")]
        public int SentenceId { get; set; }
        /// <summary>
        /// 句子起始时间
        /// </summary>
        [DataMember(Name = "begin_time")]
        public int BeginTime { get; set; }
        /// <summary>
        /// 句子结束时间
        /// </summary>
        [DataMember(Name = "end_time")]
        public int EndTime { get; set; }
        /// <summary>
        /// 消息类型
        /// eg:success
        /// </summary>
        [DataMember(Name = "msgType")]
        public string MsgType { get; set; }
        /// <summary>
        /// 是否包含热词
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool isContainHotword { get; set; } = false;
        /// <summary>
        /// Like isContainHotword, this is excluded from Newtonsoft serialization and is not set by
        /// the JObject constructor, so it stays null on that path.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public object nbest { get; set; }

        public SucessModel()
        {
        }

        public SucessModel(JObject jsonObj)
        {
            // Builds a temporary instance and copies its values across, because a constructor
            // cannot replace this. isContainHotword keeps false and nbest stays null.
            SucessModel model = JsonToEntityUtil.ToEntity<SucessModel>(jsonObj);
            SoundPath = model.SoundPath;
            Name = model.Name;
            m_AsrType = model.m_AsrType;
            CurrentWord = model.CurrentWord;
            StatusCode = model.StatusCode;
            SentenceId = model.SentenceId;
            BeginTime = model.BeginTime;
            EndTime = model.EndTime;
            MsgType = model.MsgType;
        }

    }
}
