/*
 * Base for guide responses that fills its public fields straight from JSON and reports parse
 * failure as false instead of throwing.
 */
using System;
using System.Windows.Threading;

namespace SelriLia.JsonParser
{
    public abstract class JsonGudieParser
    {
        public String isSuccess;
        public String code;
        public String info;

        public virtual Boolean ParseObject(String strJson)
        {
            try
            {
                // Fields set before an exception are not reset here, so a false result can leave
                // the object partly filled.
                Newtonsoft.Json.JsonConvert.PopulateObject(strJson, this);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    class JsonGuideParserObject : JsonGudieParser
    {
    }
}
