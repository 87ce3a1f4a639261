/*
 * Shows a label window over a video area, placed relative to a target element. SetPosition must
 * run first: it stores offsets, size and alignments, finds the target's hosting window and
 * subscribes to that window's resize and close events. On each resize the label repositions itself
 * through UpdatePosition, which passes the stored values to OverlayPosition.Update. This is
 * skipped when the host has closed or is minimized, when the label is not visible, or when
 * IsNeedHide is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// 视频显示布局(成员名称或其它信息显示标签)
    /// </summary>
    public partial class VideoLabel : Window
    {
        public string TitleContent
        {
            get;
            set;
        }

        // 视频窗口右上角成员名称显示标志
        private bool isNeedHide;
        public bool IsNeedHide
        {
            get { return isNeedHide; }
            set { isNeedHide = value; }
        }

        private int mOffsetX;
        private int mOffsetY;
        private int mW;     // 宽度
        private int mH;     // 高度

        // 垂直/横向对齐
        private VerticalAlignment mVerticalAlignment;
        private HorizontalAlignment mHorizontalAlignment;

        private UIElement mPlacementTarget;     // 比如窗体

        /// <summary>
        /// Set by the host's Closed event and never cleared, so resize handling stops for good once
        /// the host closes.
        /// </summary>
        private bool mIsParentClosed;
        private Window mParent;
        private Grid mContent;

        /// <summary>
        /// 设置显示位置
        /// </summary>
        /// <param name="x_offset">x_offset距离相对位置(背景边框离窗口的左上偏移)</param>
        /// <param name="y_offset">y_offset距离相对位置</param>
        /// <param name="w">背景边框宽(暂时没用到)</param>
        /// <param name="h">背景边框的高</param>
        /// <param name="ha">文本内容区相对背景框的横对齐方式</param>
        /// <param name="va">文本内容区相对背景框的垂直对齐方式</param>
        /// <param name="placementTarget">参考窗体</param>
        public void SetPosition(int x_offset, int y_offset, int w, int h, HorizontalAlignment ha, VerticalAlignment va, UIElement placementTarget)
        {
            this.mOffsetX = x_offset;
            this.mOffsetY = y_offset;
            this.mW = w;
            this.mH = h;
            this.mHorizontalAlignment = ha;
            this.mVerticalAlignment = va;
            this.mPlacementTarget = placementTarget;

            // 添加引用
            if (null != mPlacementTarget)
            {
                // The target has to sit inside a window here, because the result is dereferenced
                // straight away; each further call to SetPosition adds another pair of handlers.
                mParent = Window.GetWindow(mPlacementTarget);

                // 添加父窗口指针
                mParent.SizeChanged += new SizeChangedEventHandler(ParentWindow_SizeChanged);
                mParent.Closed += new EventHandler(OnParentWinClose);
            }
        }

        /// <summary>
        /// 设置显示内容
        /// </summary>
        /// <param name="content"></param>
        public void SetContent(string content)
        {
        }

        private void OnParentWinClose(object sender, EventArgs e)
        {
            mIsParentClosed = true;
        }

        private void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!mIsParentClosed && mParent.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }

        /// <summary>
        /// 更新位置
        /// </summary>
        public void UpdatePosition()
        {
            OverlayPosition.Update(this, mPlacementTarget, mParent, mOffsetX, mOffsetY, mW, mH, mHorizontalAlignment, mVerticalAlignment);
        }
    }
}
