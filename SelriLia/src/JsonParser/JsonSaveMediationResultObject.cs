/*
 * Save mediation result reply; ParseObject just delegates to JsonParserObject.
 */
namespace SelriLia.JsonParser
{
    internal class JsonSaveMediationResultObject : JsonParserObject
    {
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }
}
