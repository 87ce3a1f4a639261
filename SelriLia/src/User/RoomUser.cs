namespace SelriLia.User
{
    /// <summary>
    /// 会议用户类
    /// </summary>
    /// <remarks>包括本地用户和其它用户</remarks>
    public partial class RoomUser
    {
        public string id { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string title { get; set; }
        public string mark { get; set; }
        public string idNumber { get; set; }

        /// <summary>
        /// 算法组分組
        /// </summary>
        public int group = 0;

        /// <summary>
        /// 算法组分组顺序。
        /// </summary>
        public int participantOrder = 0;

        /// <summary>
        /// 是否当前人员
        /// </summary>
        public bool IsCurrent = false;

        /// <summary>
        /// 静音状态
        /// </summary>
        public bool IsVoiceMute = false;

        /// <summary>
        /// 覆盖状态
        /// </summary>
        public bool IsVideoMute = false;

        /// <summary>
        /// 是否已经入会
        /// </summary>
        public bool IsConnected = false;

        /// <summary>
        /// 法庭专用职位
        /// </summary>
        public int titleNumber { get; set; }

        /// <summary>
        /// 陪审员编号
        /// </summary>
        public int JuryNumber { get; set; }

        /// <summary>
        /// 会议人员界面使用。
        /// </summary>
        public bool ismeetingShield = false;

        /// <summary>
        /// 发言顺序。
        /// </summary>
        public int GetShowOrder()
        {
            // Ordering uses participantOrder alone; group is not considered.
            return participantOrder;
        }

        /// <summary>
        /// 设置远程用户在会议中的一些属性。
        /// </summary>
        /// <param name="participant">当前用户的JSonobj。</param>
        public void SetUserInfo(SelriLia.JsonParser.JsonMeetingInfo.Participant participant)
        {
            // Overwrites only group and order; mute and connection state are left as they were.
            group = participant.titleGroup;
            int.TryParse(participant.participantOrder, out participantOrder);
        }

        /// <summary>
        /// 静音状态。
        /// </summary>
        public void SetAudioMuteStatus(int status)
        {
            // Status 0 means muted; any other value, e.g. 1 or 2, means not muted.
            IsVoiceMute = (status == 0);
        }

        /// <summary>
        /// 设置连接状态。
        /// </summary>
        public void SetConnectStatus(int status)
        {
            // Only status 1 counts as connected; 0, 2 or negative values all mean disconnected.
            IsConnected = status == 1;
        }

        /// <summary>
        /// 设置视频静音状态。
        /// </summary>
        /// <param name="status"></param>
        public void SetVideoMuteStatus(int status)
        {
            // Same rule as audio: 0 means video muted, anything else unmuted.
            IsVideoMute = status == 0;
        }
    }
}
