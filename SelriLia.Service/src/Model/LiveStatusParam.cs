/*
 * GetLiveStatus result; status stays 100 when the response omits it.
 */
using Newtonsoft.Json;

namespace SelriLia.Service.Model
{
    public class LiveStatusParam
    {
        public int status = 100;
    }
}
