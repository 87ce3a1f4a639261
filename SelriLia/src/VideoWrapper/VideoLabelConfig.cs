namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// Text settings for a participant's name label; the area is 180 wide, narrower than the 220
    /// used by the mute overlays.
    /// </summary>
    public class VideoLabelConfig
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
        public const double ContentAreaWidth = 180;

        /// <summary>
        /// 内容区域的高度
        /// </summary>
        public const double ContentAreaHeight = 30;

        /// <summary>
        /// Set at runtime and 0 until assigned; it is separate from the fields of the same name in
        /// the mute config classes.
        /// </summary>
        public static int LENGTH_VIDEO_LABEL_DISPLAY;
    }
}
