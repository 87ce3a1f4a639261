/*
 * Describes the conference state reply: data wraps a reserveStatus list of State entries, while
 * ParseObject passes the JSON straight to the base JsonParser and adds no handling of its own.
 */
using System.Collections.Generic;
using SelriLia.Service.Model;

namespace SelriLia.JsonParser
{
    /// <summary>会场相关状态json解析类</summary>
    /// <see cref="JsonParser" />
    public class JsonGetMtgStateParser : JsonParser
    {
        public JsonGetMtgStateParser.JsonMtgListInfo data;

        /// <returns>true成功，false失败</returns>
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }

        private void Copy(JsonGetMtgStateParser obj)
        {
            this.code = obj.code;
            this.msg = obj.msg;
            this.data = obj.data;
        }

        public class JsonMtgListInfo
        {
            public List<State> reserveStatus;
        }
    }
}
