using SelriLia.Json;

namespace SelriLia.MeetingList
{
    /// <summary>
    /// Carries only the kind of meeting list event and no other data.
    /// </summary>
    public class MeetingListEventArgs
    {
        /// <summary>
        /// Public field that the sender sets before raising the event.
        /// </summary>
        public MeetingListEvent eventType;
    }
}
