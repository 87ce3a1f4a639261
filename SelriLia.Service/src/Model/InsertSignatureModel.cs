/*
 * Signature insert payload; the attributes bind Title, Url and TitleUrl to the lowercase "title",
 * "url" and "titleUrl" JSON keys.
 */
using Newtonsoft.Json;
using System;

namespace SelriLia.Service.Model
{
    public class InsertSignatureModel
    {
        [JsonProperty("title")]
        public String Title
        {
            get;
            set;
        }

        [JsonProperty("url")]
        public String Url
        {
            get;
            set;
        }

        [JsonProperty("titleUrl")]
        public String TitleUrl
        {
            get;
            set;
        }
    }
}
