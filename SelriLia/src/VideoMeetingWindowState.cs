namespace SelriLia
{
    /// <summary>
    /// 会议窗口当前显示的模块（VideoMeetingWindowTab.windowDisplayState 与工具栏文字用）
    /// </summary>
    public enum VideoMeetingWindowState
    {
        Ready,
        Logined,
        LoginFailed,
        InVideoMeeting,
        InVideoWindows,
        InResourceWindow
    }
}
