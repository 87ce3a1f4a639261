namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// 视频显示窗口显示属性
    /// </summary>
    public class VideoVoiceMuteConfig
    {
        /// <summary>
        /// 正常状态内容文字字体
        /// </summary>
        public const string ContentFontFamily = "微软雅黑";
        /// <summary>
        /// 正常状态内容文字大小
        /// </summary>
        public const int ContentFontSize = 15;
        /// <summary>
        /// 文字色值
        /// </summary>
        public static byte ContentColorR;
        public static byte ContentColorG;
        public static byte ContentColorB;

        /// <summary>
        /// 内容区域的宽度
        /// </summary>
        public const double ContentAreaWidth = 220;

        /// <summary>
        /// 内容区域的高度
        /// </summary>
        public const double ContentAreaHeight = 30;

        /// <summary>
        /// 通过网络获取配置
        /// </summary>
        public static int LENGTH_VIDEO_LABEL_DISPLAY;
        /// <summary>
        /// Holds all four captions for the combined mute overlay; these fields are independent of
        /// the ones in VoiceMuteConfig and VideoMuteConfig, so each must be filled separately.
        /// </summary>
        public static string ContentVoiceMute;
        public static string ContentVideoMute;
        public static string ContentJudgeVideoMute;
        public static string ContentJudgeVoiceMute;
    }
}
