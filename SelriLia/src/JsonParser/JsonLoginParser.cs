/*
 * Declares only a parameterless constructor and no other members or state.
 */
using Newtonsoft.Json;

namespace SelriLia.JsonParser
{
    class JsonLoginParser
    {
        #region 构造
        public JsonLoginParser()
        {

        }
        #endregion
    }
}
