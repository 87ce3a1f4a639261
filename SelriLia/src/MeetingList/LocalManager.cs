using System.Collections.ObjectModel;

namespace SelriLia.MeetingList
{
    /// <summary>
    /// 本地缓存：当前用户的案件（会议列表加载时填充）
    /// </summary>
    class LocalManager
    {
        public static LocalManager Instance { get; } = new LocalManager();

        public ObservableCollection<SonMeetingItem> myMeetings { get; } = new ObservableCollection<SonMeetingItem>();
    }
}
