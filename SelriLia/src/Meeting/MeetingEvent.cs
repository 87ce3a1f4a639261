namespace SelriLia.Meeting
{
    /// <summary>
    /// Kind of a MeetingEventArgs; no kind is raised yet.
    /// </summary>
    public enum MeetingEvent
    {
        None
    }
}
