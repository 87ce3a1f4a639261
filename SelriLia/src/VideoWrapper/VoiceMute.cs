/*
 * Defines the muted-microphone notice. VoiceMuteConfig holds its font, size, colour and text.
 * VoiceMute is a borderless, semi-transparent window that does not take focus, is owned by a
 * parent, and shows an icon with a caption. Callers store placement with SetPosition, then call
 * UpdatePosition, which passes the stored values to OverlayPosition.Update. Parent LocationChanged
 * events repeat the update while the notice is visible, not flagged IsNeedHide, and the parent is
 * neither closed nor minimized.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using SelriLia.Meeting;
using System.Drawing;
using System.Windows.Controls.Primitives;

namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// The static colour and text fields are read only in the VoiceMute constructor. They must be
    /// set before a notice is created, and later changes do not reach notices that already exist.
    /// </summary>
    public class VoiceMuteConfig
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
        /// ContentJudgeVoiceMute is used instead when the constructor gets isJudge set to true.
        /// </summary>
        public static string ContentVoiceMute;
        public static string ContentJudgeVoiceMute;
    }

    public partial class VoiceMute:Window
    {
        /// <summary>
        /// Placement values stored by SetPosition; UpdatePosition reads them when the parent moves,
        /// so calling SetPosition alone does not move the window.
        /// </summary>
        int mOffsetX = 0;
        /// <summary>
        /// These defaults of no offset and 100 by 100 last until SetPosition replaces them.
        /// </summary>
        int mOffsetY = 0;
        int mW = 100;
        int mH = 100;

        /// <summary>
        /// This flag only gates repositioning on parent moves; setting it does not hide the window.
        /// </summary>
        private bool isNeedHide = false;
        public bool IsNeedHide
        {
            get { return isNeedHide; }
            set { isNeedHide = value; }
        }

        VerticalAlignment mVerticalAlignment;
        HorizontalAlignment mHorizontalAlignment;
        UIElement mPlacementTarget;
        /// <summary>
        /// Set once the parent closes, after which parent events no longer reposition the notice.
        /// </summary>
        bool mIsParentClosed = false;
        Window mParent;

        System.Windows.Controls.Label label;
        System.Windows.Controls.Image img;
        /// <summary>
        /// The image and the label share the grid's single cell, and both are anchored to its top.
        /// </summary>
        Grid mContent = new Grid();

        /// <summary>
        /// 初始化音频已静音窗口。
        /// </summary>
        /// <param name="parent">父窗口</param>
        /// <param name="isJudge">是否法官模式</param>
        public VoiceMute(Window parent,bool isJudge = false)
        {
            mParent = parent;

            // The notice follows its parent through these subscriptions. They are added per
            // instance, which is one reason callers keep reusing one notice.
            mParent.Closed += OnParentWinClose;
            mParent.LocationChanged += ParentWindow_LocationChanged;
            mParent.SizeChanged += ParentWindow_SizeChanged;
            

            this.BorderThickness = new Thickness(0, 0, 0, 0);
            WindowStyle = WindowStyle.None;
            ResizeMode = System.Windows.ResizeMode.NoResize;
            // As an owned window, the notice stays above its parent and is minimized along with
            // it.
            Owner = parent;
            ShowInTaskbar = false;
            // WPF allows AllowsTransparency only with WindowStyle None, which is why the style is
            // set first, and only before the window is first shown.
            AllowsTransparency = true;
            this.Content = mContent;
            AllowsTransparency = true;
            this.Background = System.Windows.Media.Brushes.Gray;
            // The opacity applies to the whole window, the icon and caption included, not just the
            // grey background.
            this.Opacity = 0.6;
            // Showing the notice does not take focus from the meeting window.
            ShowActivated = false;
            img = new System.Windows.Controls.Image();
            BitmapImage img1 = new BitmapImage(
                new Uri(
                        @"pack://application:,,,/skin/MeetingRoom/voicemute.png"
                        , UriKind.Absolute
                        )
             );
            img.Source = img1;
            img.Height = 34;
            img.Width = 25;
            img.VerticalAlignment = VerticalAlignment.Top;
            // Fill forces the icon to exactly 25 by 34, whatever the source image's aspect ratio.
            img.Stretch = System.Windows.Media.Stretch.Fill;
            Thickness imgMargin = new Thickness(0, 0, 0, 0);
            img.Margin = imgMargin;
            img.Visibility = Visibility.Visible;
            mContent.Children.Add(img);

            label = new System.Windows.Controls.Label();
            label.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(VoiceMuteConfig.ContentColorR,
                    VoiceMuteConfig.ContentColorG, VoiceMuteConfig.ContentColorB));
            // Uses the same literal as ContentFontFamily instead of reading it, so the two must be
            // changed together.
            label.FontFamily = new System.Windows.Media.FontFamily("微软雅黑");
            label.Height = VoiceMuteConfig.ContentAreaHeight;
            label.Width = VoiceMuteConfig.ContentAreaWidth;
            label.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            label.FontSize = VoiceMuteConfig.ContentFontSize;
            label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            label.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label.FontWeight = FontWeights.Bold;
            // The caption is chosen once here, so switching between judge and normal text needs a
            // new instance.
            label.Content = isJudge ? VoiceMuteConfig.ContentJudgeVoiceMute : VoiceMuteConfig.ContentVoiceMute;
            mContent.Children.Add(label);
        }

        /// <summary>
        /// Only records the placement and does not move anything. UpdatePosition must follow for
        /// the window to move.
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

        void OnParentWinClose(object sender, EventArgs e)
        {
            mIsParentClosed = true;
        }

        /// <summary>
        /// 更新位置
        /// </summary>
        public void UpdatePosition()
        {
            OverlayPosition.Update(this, mPlacementTarget, mParent, mOffsetX, mOffsetY, mW, mH, mHorizontalAlignment, mVerticalAlignment);
        }

        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            // Window.Hide sets Visibility to Hidden, so a hidden notice also skips repositioning,
            // as it does while the parent is minimized or closed.
            if (!mIsParentClosed && mParent.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }

        void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            
        }
    }
}
