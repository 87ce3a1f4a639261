/*
 * EndMeeting result; both times stay 0 when absent.
 */
using Newtonsoft.Json;

namespace SelriLia.Service.Model
{
    public class MeetingEndParam
    {
        public long actualStartTime = 0;

        public long actualEndTime = 0;

    }
}
