/*
 * Mediation confirm reply; ParseObject simply delegates to JsonParserObject.
 */
namespace SelriLia.JsonParser
{
    internal class JsonMediationConfirmObject : JsonParserObject
    {
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }
}
