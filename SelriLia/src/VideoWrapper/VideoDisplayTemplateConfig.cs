namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// Layout constants for the video grid and the picture-in-picture inset.
    /// </summary>
    public  class VideoDisplayTemplateConfig
    {
        /// <summary>
        /// Upper limit on the number of participant videos in one layout.
        /// </summary>
        public const int MaxUser = 8;

        /// <summary>
        /// 画中画小视频宽度
        /// </summary>
        public const double PipSmallPicWidth = 213;
        /// <summary>
        /// 画中画小视频高度
        /// </summary>
        public const double PipSmallPicHeight = 120;
        /// <summary>
        /// 画中画小视频宽度占大窗口比例
        /// </summary>
        public const double PipSmallPicWidthRatio = 0.286;
        /// <summary>
        /// 画中画小视频高度占大窗口比例
        /// </summary>
        public const double PipSmallPicHeightRatio = 0.286;
        /// <summary>
        /// 画中画小视频位置右边距。
        /// </summary>
        public const double PipSamllPicRightMargin = 30;
        /// <summary>
        /// 画中画小视频底部边距
        /// </summary>
        public const double PipSmallPicBottomMargin = 30;
    }
}
