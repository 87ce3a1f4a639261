/*
 * Builds a borderless, semi-transparent gray window owned by a parent window, showing video-mute
 * and voice-mute icons with two caption labels, and keeps it placed over a target element. The
 * constructor subscribes to the parent's close, move and resize events and builds the visual tree.
 * SetPosition stores offsets, size, alignments and the target, and UpdatePosition hands them to
 * OverlayPosition.Update. Parent moves and resizes re-run UpdatePosition only while the parent is
 * open and not minimized, and this window is visible and not flagged to hide.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SelriLia.VideoWrapper
{
    public partial class VideoVoiceMute : System.Windows.Window
    {
        private int mOffsetX = 0;
        private int mOffsetY = 0;
        /// <summary>
        /// Default overlay size of 100 by 100, used until SetPosition supplies real values.
        /// </summary>
        private int mW = 100;
        private int mH = 100;
        /// <summary>
        /// When true, parent moves and resizes no longer reposition this window.
        /// </summary>
        private bool isNeedHide = false;

        public bool IsNeedHide
        {
            get { return this.isNeedHide; }
            set { this.isNeedHide = value; }
        }


        private System.Windows.VerticalAlignment mVerticalAlignment;
        private System.Windows.HorizontalAlignment mHorizontalAlignment;
        private System.Windows.UIElement mPlacementTarget;

        /// <summary>
        /// Set by OnParentWinClose and checked by both parent event handlers, so they stop
        /// repositioning once the parent has closed.
        /// </summary>
        private bool mIsParentClosed;
        private System.Windows.Window mParent = null;

        private string strContent = "";

        /// <summary>
        /// Single-cell grid holding the icon panel and both labels, so all three share one cell and
        /// are placed only by their own alignment.
        /// </summary>
        private System.Windows.Controls.Grid mContent = new System.Windows.Controls.Grid();

        private System.Windows.Controls.StackPanel spanel = new StackPanel();

        private Label label;

        private Label label2;

        private Image img;

        private Image img2;

        /// <summary>
        /// When isJudge is true, the first label shows the judge video-mute caption and the second
        /// label stays empty instead of showing the voice-mute caption. Handlers are attached to
        /// the parent here, so the parent must not be null.
        /// </summary>
        public VideoVoiceMute(System.Windows.Window parent, bool isJudge = false)
        {
            mParent = parent;
            mParent.Closed += new EventHandler(OnParentWinClose);
            mParent.LocationChanged += new EventHandler(ParentWindow_LocationChanged);
            mParent.SizeChanged += new System.Windows.SizeChangedEventHandler(ParentWindow_SizeChanged);
            this.BorderThickness = new System.Windows.Thickness(0, 0, 0, 0);
            this.WindowStyle = System.Windows.WindowStyle.None;
            this.ResizeMode = System.Windows.ResizeMode.NoResize;
            // As an owned window it stays above the parent and is minimized and closed along with
            // it.
            this.Owner = parent; //子窗口属性
            this.ShowInTaskbar = false; //是否显示导航栏属性;
            this.AllowsTransparency = true;
            this.Content = mContent;
            this.AllowsTransparency = true;
            this.Background = Brushes.Gray;
            this.Opacity = 0.6;
            this.ShowActivated = false;
            mContent.Children.Add(spanel);
            // Width 65 fits the two icons side by side: 35 for the video icon, plus 5 margin, plus
            // 25 for the voice icon.
            spanel.Width = 65;
            spanel.Height = 25;
            spanel.Orientation = Orientation.Horizontal;
            spanel.VerticalAlignment = VerticalAlignment.Top;

            img = new Image();
            // The pack URI loads the icon from the application's own resources.
            var src = new BitmapImage(new Uri(@"pack://application:,,,/skin/MeetingRoom/videomute.png", UriKind.Absolute));
            img.Source = src;
            img.Height = 13;
            img.Width = 35;
            img.VerticalAlignment = VerticalAlignment.Top;
            img.Stretch = Stretch.Fill;
            spanel.Children.Add(img);


            img2 = new Image();
            var src2 = new BitmapImage(new Uri(@"pack://application:,,,/skin/MeetingRoom/voicemute.png", UriKind.Absolute));
            img2.Source = src2;
            this.img2.Height = 34;
            img2.Width = 25;
            img2.VerticalAlignment = VerticalAlignment.Top;
            img2.Stretch = Stretch.Fill;
            img2.Margin = new System.Windows.Thickness(5, 0, 0, 0);
            spanel.Children.Add(img2);

            label = new Label();
            // Text colour is built from three byte components in VideoVoiceMuteConfig; both labels
            // share the same colour, font, size and area.
            label.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(VideoVoiceMuteConfig.ContentColorR, VideoVoiceMuteConfig.ContentColorG, VideoVoiceMuteConfig.ContentColorB));
            label.FontFamily = new System.Windows.Media.FontFamily("微软雅黑");
            label.Height = VideoVoiceMuteConfig.ContentAreaHeight;
            label.Width = VideoVoiceMuteConfig.ContentAreaWidth;
            label.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            label.FontSize = VideoVoiceMuteConfig.ContentFontSize;
            label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            label.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label.FontWeight = System.Windows.FontWeights.Bold;
            label.Content = isJudge ? VideoVoiceMuteConfig.ContentJudgeVideoMute : VideoVoiceMuteConfig.ContentVideoMute;
            mContent.Children.Add(label);

            label2 = new Label();
            label2.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(VideoVoiceMuteConfig.ContentColorR, VideoVoiceMuteConfig.ContentColorG, VideoVoiceMuteConfig.ContentColorB));
            label2.FontFamily = new System.Windows.Media.FontFamily("微软雅黑");
            label2.Height = VideoVoiceMuteConfig.ContentAreaHeight;
            label2.Width = VideoVoiceMuteConfig.ContentAreaWidth;
            label2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            label2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            label2.FontSize = VideoVoiceMuteConfig.ContentFontSize;
            label2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            label2.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label2.FontWeight = System.Windows.FontWeights.Bold;
            label2.Content = isJudge ? "" : VideoVoiceMuteConfig.ContentVoiceMute;
            mContent.Children.Add(label2);

        }

        public void AddChild(System.Windows.UIElement child)
        {
        }

        /// <summary>
        /// Only stores the placement values; the window does not move until UpdatePosition runs,
        /// either directly or from a parent move or resize. Call this first so UpdatePosition gets
        /// a placement target rather than null.
        /// </summary>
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

        public void UpdatePosition()
        {
            // All geometry work is delegated to OverlayPosition.Update, which receives this
            // window, the target, the parent and the stored offsets, size and alignments.
            OverlayPosition.Update(this, mPlacementTarget, mParent, mOffsetX, mOffsetY, mW, mH, mHorizontalAlignment, mVerticalAlignment);
        }

        private void OnParentWinClose(object sender, EventArgs e)
        {
            mIsParentClosed = true;
        }

        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            // Skips repositioning while the parent is closed or minimized, this window is not
            // visible, or IsNeedHide is set, so a hidden overlay does not follow the parent.
            if (!mIsParentClosed && mParent.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }

        private void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Same guard as the move handler, so a resize also keeps the overlay aligned with its
            // target.
            if (!mIsParentClosed && mParent.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }
    }
}
