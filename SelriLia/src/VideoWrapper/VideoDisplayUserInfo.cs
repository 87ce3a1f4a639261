namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// 视频窗口显示的用户：用户 mark 与其视频流的 videoSourceId
    /// </summary>
    public class VideoDisplayUserInfo
    {
        public string UserMark { get; set; }

        public string VideoSourceId { get; set; }
    }
}
