/*
 * Returned by both GetServerTime and GetServerDate; 0 when absent.
 */
using Newtonsoft.Json.Linq;

namespace SelriLia.Service.Model
{
    public class ServerTimeInfo
    {
        public long serverTime = 0;
    }
}
