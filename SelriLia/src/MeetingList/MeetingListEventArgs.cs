/*
 * Defines the meeting-list event kinds and the argument object that carries one.
 */
namespace SelriLia.MeetingList
{
    /// <summary>
    /// 会议列表事件类型
    /// </summary>
    public enum MeetingListEvent
    {
        InitList
    }

    public class MeetingListEventArgs
    {
        public MeetingListEvent eventType;
    }
}
