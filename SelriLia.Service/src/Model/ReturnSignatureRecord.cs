/*
 * Payload of GetIFlyYsjbInfo. Every scalar is a string, including dates, times and sizes, and
 * record and text share the RecordData shape.
 */
using System;

namespace SelriLia.Service.Model
{
    public class ReturnSignatureRecord
    {
        public String date { get; set; }
        public String site { get; set; }
        public RecordData record { get; set; }
        public RecordData text { get; set; }
        public String startTime { get; set; }
        public String endTime { get; set; }
        public String court { get; set; }
        public String pause { get; set; }
    }


    public class RecordData
    {
        /// <summary>
        /// Size, time and hash are strings; parse before math.
        /// </summary>
        public String fileName { get; set; }
        public String size { get; set; }
        public String createTime { get; set; }
        public String suffix { get; set; }
        public String hash { get; set; }
    }
}
