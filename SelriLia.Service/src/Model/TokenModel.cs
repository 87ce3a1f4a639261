/*
 * TokenModel is the GetClientTokenSynchro result: its attributes bind snake_case keys such as
 * "access_token", while Jti and Scope rely on default name matching. TokenInfo has no attributes,
 * so with default Newtonsoft settings it binds only keys that match its property names.
 */
using System;
using Newtonsoft.Json;

namespace SelriLia.Service.Model
{
    public class TokenInfo
    {
        public string AccessToken { get; set; }
        public string TokenType { get; set; }
        public string RefreshToken { get; set; }
        public string ExpiresIn { get; set; }
        public string Scope { get; set; }
        public string Jti { get; set; }
    }


    public class TokenModel
    {
        [JsonProperty("access_token")]
        public String AccessToken
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string; parse before computing an expiry.
        /// </summary>
        [JsonProperty("expires_in")]
        public String ExpiresIn
        {
            get;
            set;
        }

        public String Jti
        {
            get;
            set;
        }

        public String Scope
        {
            get;
            set;
        }

        [JsonProperty("token_type")]
        public String TokenType
        {
            get;
            set;
        }

        [JsonProperty("refresh_token")]
        public String RefreshToken
        {
            get;
            set;
        }
    }
    
}
