/*
 * One data-link item from GetDataLinkData, bound to JSON keys through JsonProperty so C# names can
 * differ from the wire names. Defaults apply whenever a key is absent.
 */
using Newtonsoft.Json;
using System;

namespace SelriLia.Service.Model
{
    public class DataLinkResultModel
    {
        [JsonProperty("id")]
        public string Id { get; set; } = ""; //" 展示项ID

        [JsonProperty("participantId")]
        public string ParticipantId { get; set; } = "";

        [JsonProperty("mc")]
        public string Mc { get; set; } = "";

        [JsonProperty("url")]
        public String Url { get; set; } = "";

        /// <summary>
        /// C# name ParticipantName reads the JSON key "dsrName".
        /// </summary>
        [JsonProperty("dsrName")]
        public string ParticipantName { get; set; } = "";

        [JsonProperty("status")]
        public int SubmitStatus { get; set; } = 1; //"提交状态（1未提交，2已提交）

        [JsonProperty("checkStatus")]
        public int ReadStatus { get; set; } = 1;   //"查阅状态（1未阅读，）";

        /// <summary>
        /// Both timestamps stay 0 when the response omits them.
        /// </summary>
        [JsonProperty("submitTime")]
        public long SubmitTimestamp { get; set; } = 0;

        [JsonProperty("createTime")]
        public long CreateTimestamp { get; set; } = 0;
    }
}
