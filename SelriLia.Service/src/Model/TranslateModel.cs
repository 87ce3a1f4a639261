/*
 * Nested shape of a translation response. Each level down to trans_result is pre-created, so
 * data.result.trans_result.dst can be read even when the response omits those parts.
 */
using Newtonsoft.Json;
using System.Linq;

namespace SelriLia.Service.Model
{
    public class TranslateModel
    {
        public class TranslateData {

            public int code { get; set; }
            public string message { get; set; }

            public string sid { get; set; }

            public DataRes data { get; set; } = new DataRes();
        }

        public class DataRes {
            public Result result { get; set; } = new Result();

        }

        public class Result {
            public string from  { get; set; }
            public string to { get; set; }
            public Trans_result trans_result { get; set; } = new Trans_result();


        }

        public class Trans_result {
            /// <summary>
            /// dst is the translated text and src the input.
            /// </summary>
            public string dst { get; set; }
            public string src { get; set; }
             
        }

      
    }
}
