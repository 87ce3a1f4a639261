/*
 * Start mediation reply; ParseObject delegates to JsonParserObject unchanged.
 */
namespace SelriLia.JsonParser
{
    internal class JsonStartMediationObject : JsonParserObject
    {
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }
}
