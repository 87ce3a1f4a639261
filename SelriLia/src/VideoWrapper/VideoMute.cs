/*
 * Builds a semi-transparent gray window, owned by a parent window, that shows a video-mute image
 * above a bold text label. The constructor subscribes to the parent's close, move and resize
 * events, styles the window and fills its Grid with the image and the label. SetPosition stores
 * geometry that UpdatePosition passes to OverlayPosition.Update. Parent moves call UpdatePosition
 * automatically while the parent is open and not minimized and this window is visible and not
 * hidden.
 */
using log4net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SelriLia.VideoWrapper
{
    public partial class VideoMute : Window
    {
        private int mOffsetX = 0;
        private int mOffsetY = 0;

        /// <summary>
        /// The default size of 100 by 100 is what UpdatePosition passes if SetPosition has not been
        /// called.
        /// </summary>
        private int mW = 100;
        private int mH = 100;

        //流状态输出
        private System.Windows.Controls.Label label = null;
        //流状态实例
        private System.Windows.Controls.Image img;

        private bool isNeedHide = false;
        public bool IsNeedHide
        {
            get
            {
                return isNeedHide;
            }
            set
            {
                isNeedHide = value;
            }
        }

        private VerticalAlignment mVerticalAlignment = VerticalAlignment.Top;
        private HorizontalAlignment mHorizontalAlignment = HorizontalAlignment.Left;

        private UIElement mPlacementTarget = null;

        private bool mIsParentClosed = false;

        private Window mParent = null;

        public VideoMute(Window parent, bool isJudge = false)
        {
            mParent = parent;

            mParent.Closed += new EventHandler(OnParentWinClose);
            mParent.LocationChanged += new EventHandler(ParentWindow_LocationChanged);
            mParent.SizeChanged += new SizeChangedEventHandler(ParentWindow_SizeChanged);
            this.BorderThickness = new Thickness(0, 0, 0, 0);
            // WPF accepts a transparent window only with WindowStyle.None, so this setting must
            // stay for the AllowsTransparency lines below to work.
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
            // As an owned window it stays above the parent and is minimized and closed along with
            // it.
            this.Owner = parent;
            ShowInTaskbar = false;
            AllowsTransparency = true;
            // mContent is already a Grid here because field initializers run before the
            // constructor body, so the image and label added below become the window's content.
            this.Content = mContent;
            AllowsTransparency = true;
            this.Background = Brushes.Gray;
            this.Opacity = 0.6;

            // Showing the window does not take focus from the parent.
            ShowActivated = false;
            img = new System.Windows.Controls.Image();
            BitmapImage buildImage = new BitmapImage(new Uri(@"pack://application:,,,/skin/MeetingRoom/videomute.png", System.UriKind.Absolute));
            img.Source = buildImage;
            img.Height = 13;
            img.Width = 35;
            img.VerticalAlignment = VerticalAlignment.Top;
            img.Stretch = Stretch.Fill;


            mContent.Children.Add(img);

            label = new System.Windows.Controls.Label();
            label.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(VideoMuteConfig.ContentColorR, VideoMuteConfig.ContentColorG, VideoMuteConfig.ContentColorB));
            label.FontFamily = new FontFamily("微软雅黑");
            label.Height = VideoMuteConfig.ContentAreaHeight;
            label.Width = VideoMuteConfig.ContentAreaWidth;
            label.HorizontalAlignment = HorizontalAlignment.Center;
            label.VerticalAlignment = VerticalAlignment.Top;
            label.FontSize = VideoMuteConfig.ContentFontSize;
            label.FontWeight = FontWeights.Bold;
            label.HorizontalContentAlignment = HorizontalAlignment.Center;
            label.VerticalContentAlignment = VerticalAlignment.Center;
            // The isJudge flag picks the text: true gives ContentJudgeVideoMute, and false, the
            // default, gives ContentVideoMute.
            label.Content = isJudge ? VideoMuteConfig.ContentJudgeVideoMute : VideoMuteConfig.ContentVideoMute;
            mContent.Children.Add(label);
        }


        public void AddChild(UIElement child)
        {
            mContent.Children.Add(child);
        }

        public void SetPosition(int x_offset, int y_offset, int w, int h, HorizontalAlignment ha, VerticalAlignment va, UIElement placementTarget)
        {
            mOffsetX = x_offset;
            mOffsetY = y_offset;
            mW = w;
            mH = h;
            mVerticalAlignment = va;
            mHorizontalAlignment = ha;
            mPlacementTarget = placementTarget;
        }

        /// <summary>
        /// 更新标签位置
        /// </summary>
        public void UpdatePosition()
        {
            OverlayPosition.Update(this, mPlacementTarget, mParent, mOffsetX, mOffsetY, mW, mH, mHorizontalAlignment, mVerticalAlignment);
        }

        private string strContent = "";
        private Grid mContent = new Grid();

        private void OnParentWinClose(object sender, EventArgs e)
        {
            mIsParentClosed = true;
        }

        /// <summary>
        /// Empty, so resizing the parent does not reposition this window; only parent moves do.
        /// </summary>
        private void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            // Same four-part guard as the label windows; if any part fails, the move is ignored
            // and the window stays where it was.
            if (!mIsParentClosed && mParent.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }
    }
}
