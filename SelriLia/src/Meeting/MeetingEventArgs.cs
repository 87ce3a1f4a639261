/*
 * Carries a meeting event's type, a success flag and an untyped payload.
 */
namespace SelriLia.Meeting
{
    public class MeetingEventArgs
    {
        public MeetingEvent eventType;
        public bool isSuccess;
        public object tag;

        public MeetingEventArgs()
        {
        }


    }
}
