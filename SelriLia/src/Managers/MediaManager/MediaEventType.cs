namespace SelriLia.src.Managers.MediaManager
{
    /// <summary>
    /// 视频播放器事件（VlcControlManager.MediaEvent）
    /// </summary>
    public enum MediaEventType
    {
        MediaEventType_TimeChanged,
        MediaEventType_PositionChanged,
        MediaEventType_LengthChanged,
        MediaEventType_EndReached,
        MediaEventType_Playing
    }

    static class CommonValues
    {
        /// <summary>
        /// libvlc 插件目录：程序目录下的 plugins
        /// </summary>
        public static readonly string LIBVLC_PLUGINS_PATH = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "plugins");
    }
}
