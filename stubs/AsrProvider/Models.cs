// Stand-in for the result models of the speech engine's pipe client library (AsrProvider): the JSON the engine sends back.
using System.Runtime.Serialization;

namespace AsrProvider
{
    [DataContract]
    public class SucessModel
    {
        [DataMember(Name = "msgType")] public string MsgType { get; set; }
        [DataMember(Name = "text")] public string CurrentWord { get; set; }
        [DataMember(Name = "status_code")] public int StatusCode { get; set; }
        [DataMember(Name = "sentence_id")] public int SentenceId { get; set; }
        [DataMember(Name = "begin_time")] public int BeginTime { get; set; }
        [DataMember(Name = "end_time")] public int EndTime { get; set; }
        [DataMember(Name = "name")] public string Name { get; set; }
        [DataMember(Name = "soundPath")] public string SoundPath { get; set; }
        [DataMember(Name = "asrType")] public int AsrType { get; set; }
    }

    [DataContract]
    public class ErrorModel
    {
        [DataMember(Name = "msgType")] public string MsgType { get; set; }
        [DataMember(Name = "errorCode")] public string ErrorCode { get; set; }
        [DataMember(Name = "errorMsg")] public string ErrorMsg { get; set; }
    }

    [DataContract]
    public class VolumeMode
    {
        [DataMember(Name = "msgType")] public string MsgType { get; set; }
        [DataMember(Name = "value")] public string value { get; set; }
        [DataMember(Name = "micName")] public string micName { get; set; }
    }
}
