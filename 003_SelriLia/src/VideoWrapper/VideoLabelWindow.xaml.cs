using SelriLia.SelriLiaClient.Model;
using log4net;
using System;
using System.Windows;

namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// VideoLabelWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VideoLabelWindow : Window
    {
        public bool IsNeedHide { get; set; }
        public string UserId { get; set; }
        public bool isClosing { get; set; }

        private readonly Window _parentwWindow;
        private bool _mIsParentClosed;
        private UIElement _mPlacementTarget;
        private int _mOffsetX;
        private int _mOffsetY;
        private int _mW;
        private int _mH;

        private VerticalAlignment _mVerticalAlignment = VerticalAlignment.Top;
        private HorizontalAlignment _mHorizontalAlignment = HorizontalAlignment.Left;
        private void InitEventHandler()
        {
            // These handlers are attached to this window's own events, not a parent's, so the
            // close flag and repositioning follow this window's own Closed, LocationChanged and
            // SizeChanged.
            this.Closed += new EventHandler(OnParentWinClose);
            this.LocationChanged += new EventHandler(ParentWindow_LocationChanged);
            this.SizeChanged += new SizeChangedEventHandler(ParentWindow_SizeChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(OnClosingHandler);
        }

        private void OnClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Set as soon as closing begins, before Closed runs, so callers can stop using this
            // window while it shuts down.
            this.isClosing = true;
        }

        private void OnParentWinClose(object sender, EventArgs e)
        {
            // Despite its name, this sets the flag on this window's own Closed event.
            _mIsParentClosed = true;
        }

        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            // Reads _parentwWindow, which has no assignment shown here; when it is null this line
            // throws before UpdatePosition.
            if (!_mIsParentClosed && _parentwWindow.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }

        private void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Same guard as the location handler: only a visible, not hidden window with an open,
            // unminimized reference window is repositioned.
            if (!_mIsParentClosed && _parentwWindow.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }
    }
}
