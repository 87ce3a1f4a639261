/*
 * Defines plain data shapes that Newtonsoft.Json maps to and from JSON for socket messages, court
 * and meeting control requests, and token responses. Public field names act as the JSON keys, so
 * the lower-case and snake_case spellings must stay as they are. JsonGetTokenParser is the only
 * type with logic. It deserializes a token payload and keeps it in Data only on success.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelriLia.JsonParam
{
    class JsonSocketParamBody
    {
        public string msgId;
        public string fromAccount;
        public List<string> toAccounts;
        public string msgRandom;
        public JsonSocketDataBody content;

        public JsonSocketParamBody() { }
    }

    class JsonSocketCommentEmpowermentParam
    {
        public string empowermentId;
        public bool agree;
        public string remark;

        public JsonSocketCommentEmpowermentParam() { }
    }
    class JsonSocketFileMarkTarget
    {
        public int childCount;
        public int type;
        public string storageId;
        public string fileNo;
        public string fileName;
        public int imageIndex;
        /// <summary>
        /// Its type comes from the Utils namespace, so changing that enum changes the values sent
        /// in this message.
        /// </summary>
        public src.Utils.ConvertAngleType angle;
        public JsonSocketFileMarkTarget() { }
    }
    class JsonSocketFileMark
    {
        public string storageId;
        public int imageIndex;
        public double fileWidth;
        public double fileHeight;

        public JsonSocketFileMark() { }
    }

    class JsonSocketMarkPos
    {
        public double x;
        public double y;
        public JsonSocketMarkPos() { }
    }

    class JsonSocketMarkLinePos
    {
        public JsonSocketMarkPos startingPoint;
        public JsonSocketMarkPos endPoint;
        public JsonSocketMarkLinePos() { }
    }
    /// <summary>
    /// Newtonsoft writes both the public fields and the two auto-properties, so all five members
    /// appear as keys.
    /// </summary>
    class JsonEndCourtParam : JsonParamObject
    {
        public string reserveId;
        public string mark;
        public long time;
        public Int64 actualStartTime { get; set; }
        public Int64 actualEndTime { get; set; }
    }
    class JsonSocketReceiveMessageInfo
    {
        public string name;
        public string title;
        public bool JudgeAssistant;
        public string content;

        public JsonSocketReceiveMessageInfo() { }
    }

    class JsonFileReqObject
    {
        public JsonFileReqObject() { }
    }

    class JsonLoginReqParamObject
    {
        public JsonLoginReqParamObject() { }
    }


    class JsonGetClientTokenParser
    {
        public class ClientTokenInfo
        {
            public string access_token;
            public string token_type;
            /// <summary>
            /// expires_in is a string here, so a numeric JSON value is converted to text rather
            /// than kept as a number.
            /// </summary>
            public string expires_in;
            public string scope;
            public string jti;

        };

        public ClientTokenInfo data;

        /// <summary>
        /// Private and never called, so data is only set through deserialization.
        /// </summary>
        private void Copy(ClientTokenInfo obj)
        {
            data = obj;
        }
    }

    class JsonGetTokenParser
    {
        public class TokenInfo
        {
            public string access_token;
            public string token_type;
            public string refresh_token;
            public string expires_in;
            public string scope;
            public string jti;
        }


        public TokenInfo Data;


        /// <summary>
        /// Returns false for null or empty input, for malformed JSON, and for JSON that yields
        /// null, such as the literal "null". In each of these cases Data keeps its previous value.
        /// The whole input is read as a TokenInfo, so the token fields must be at the top level,
        /// not nested under a wrapper.
        /// </summary>
        public bool ParseObject(string strJson)
        {
            if (string.IsNullOrEmpty(strJson))
                return false;
            TokenInfo obj;
            try
            {
                obj = JsonConvert.DeserializeObject<TokenInfo>(strJson);
            }
            catch (JsonException)
            {
                // Only JsonException is caught. Other exception types propagate to the caller.
                return false;
            }
            if (obj == null)
                return false;
            Copy(obj);
            return true;
        }

        private void Copy(TokenInfo obj)
        {
            Data = obj;
        }

    }

    /// <summary>
    /// Empty base type that lets request bodies such as the end-court and meeting-control
    /// parameters share one declared type.
    /// </summary>
    public class JsonParamObject
    {
    }

    /// <summary>
    /// 麦克风/摄像头状态信令的消息体
    /// </summary>
    class JsonMeetingControlParam : JsonParamObject
    {
        /// <summary>
        /// Starting at empty strings instead of null means an unset reserveId or mark is serialized
        /// as "" rather than null.
        /// </summary>
        public string reserveId = "";
        public string mark = "";
    }

    class SecurityInfoObject
    {
        public string SessionId;
        public string Signature;
        public SecurityInfoObject() { }

    }
}
