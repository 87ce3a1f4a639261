/*
 * Maps an error message's JSON fields msgType, errorCode and errorMsg onto properties through
 * DataContract serialization.
 */
using System.Runtime.Serialization;

namespace SelriLia.Notes.AsrServer
{
    [DataContract]
    public class ErrorModel
    {
        [DataMember(Name = "msgType")]
        public string MsgType { get; set; }
        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }
        [DataMember(Name = "errorMsg")]
        public string ErrorMsg { get; set; }
    }
}
