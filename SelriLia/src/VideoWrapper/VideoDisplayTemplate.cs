/*
 * Part of a layout class for the video display area: it keeps the area's origin and size, split
 * mode, template mode, the windows still waiting for video and the broadcast window. The _instance
 * and _lockHelper statics back its single-instance design. CalcVideoDisplaySize reshapes a size
 * pair to AspectRatio, and ClearBorderLayout hands clearing off to Clear.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;


namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// 视频显示区视频窗口布局类
    /// 单例模式
    /// </summary>
    partial class VideoDisplayTemplate
    {
        private double canvasLeft;      // 偏移起点坐标X（视频窗口布局左上角坐标）
        private double canvasTop;       // 偏移起点坐标Y
        private double videoDisplayWidth;   // 视频显示区宽度
        private double videoDisplayHeight;  // 视频显示区高度

        public static readonly double AspectRatio;       // 窗口显示比例
        public static readonly double padding;           // 视频窗口边距

        // 切换多视频显示类型（在一切换拆分显示模式调用SplitVideoWindow接口时赋值）
        private bool isBroadcastSplitWindow;

        // 视频窗口显示数量
        private SplitVideoMode splitMode;

        // 模板类型
        private VideoDisplayTemplateMode templateMode;

        // 会议中还没视频的视频窗口列表
        private List<VideoWindow> listVideoWindow;

        // 广播窗口
        private VideoWindow broadcastVideoWindow;

        // 定义一个静态变量来保存类的实例
        private static volatile VideoDisplayTemplate _instance;
        //独享锁
        private static readonly object _lockHelper;

        /// <summary>
        /// 视频显示区高度
        /// </summary>
        public double VideoDisplayHeight
        {
            get { return videoDisplayHeight; }
            set { videoDisplayHeight = value; }
        }

        /// <summary>
        /// 视频显示区宽度
        /// </summary>
        public double VideoDisplayWidth
        {
            get { return videoDisplayWidth; }
            set { videoDisplayWidth = value; }
        }

        /// <summary>
        /// Read-only from outside; only code inside the class can change the broadcast split flag.
        /// </summary>
        public bool IsBroadcastSplitWindow
        {
            get { return isBroadcastSplitWindow; }
        }

        /// <summary>
        /// 清除所有视频窗口布局
        /// </summary>
        private void ClearVideoWindow()
        {
        }

        private bool SplitSixVideoWindowModeOne(List<VideoWindow> listVideoWindow)
        {
            return false;
        }

        /// <summary>
        /// Adjusts both ref values in place so their ratio equals AspectRatio, keeping the
        /// relatively longer side and growing the other: at 16:9, 1920 by 800 gives 2.4, which is
        /// at least 1.78, so height becomes 1080; 800 by 900 gives 0.89, so width becomes 1600.
        /// Zero height with positive width takes the first branch; zero by zero yields NaN, fails
        /// the test and leaves width at zero.
        /// </summary>
        private void CalcVideoDisplaySize(ref double width, ref double height)
        {
            // 16:9视频布局区
            if (width / height >= VideoDisplayTemplate.AspectRatio)     // 宽为主
            {
                height = width / VideoDisplayTemplate.AspectRatio;
            }
            else      // 高为主
            {
                width = height * VideoDisplayTemplate.AspectRatio;
            }
        }

        /// <summary>
        /// 清除边框布置
        /// </summary>
        public void ClearBorderLayout()
        {
            this.Clear();
        }
    }
}
