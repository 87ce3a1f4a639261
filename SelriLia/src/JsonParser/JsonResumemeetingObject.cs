/*
 * Judges a response by deserializing it into a separate instance with Newtonsoft.Json and
 * returning its Success value. A parse failure, or a null result from "null" input, ends in the
 * catch block and gives false.
 */
using System;

namespace SelriLia.JsonParser
{
    public class JsonResumemeetingObject : JsonParserObject
    {
        override public bool ParseObject(string strJson)
        {
            try
            {
                JsonResumemeetingObject jsonReqResumemeetingObject = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonResumemeetingObject>(strJson);
                if (jsonReqResumemeetingObject.Success == false) return false;
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }
    }
}
