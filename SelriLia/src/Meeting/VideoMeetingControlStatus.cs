/*
 * Pairs a name with an integer value, both as read-write properties.
 */
namespace SelriLia.Meeting
{
    public class VideoMeetingControlStatus
    {
        public string name { get; set; }
        public int value { get; set; }
    }
}
