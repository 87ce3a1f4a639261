/*
 * Shows a display name in a window that stays placed over a region of a parent window. The
 * constructor wires the parent's close, move and resize events. SetPosition stores the geometry,
 * and UpdatePosition hands that geometry to OverlayPosition.Update, whether it is called directly
 * or from the move and resize handlers. The parent-closed flag, IsNeedHide, this window's
 * visibility and the parent's minimized state gate every automatic reposition.
 */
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
        /// <summary>
        /// Set to true when this window begins closing; nothing in this class sets it back to
        /// false.
        /// </summary>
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

        /// <summary>
        /// A name label that follows the parent window.
        /// </summary>
        public VideoLabelWindow(Window parent)
        {
            InitializeComponent();
            _parentwWindow = parent;
            // Runs after _parentwWindow is assigned, because the subscriptions go through that
            // field.
            InitEventHandler();
        }

        public void SetContent(string content)
        {
            TbDisplayName.Text = content;
        }

        private void InitEventHandler()
        {
            // The close flag and repositioning follow the parent window's Closed, LocationChanged
            // and SizeChanged; Closing is this window's own.
            _parentwWindow.Closed += new EventHandler(OnParentWinClose);
            _parentwWindow.LocationChanged += new EventHandler(ParentWindow_LocationChanged);
            _parentwWindow.SizeChanged += new SizeChangedEventHandler(ParentWindow_SizeChanged);
            this.Closing += new System.ComponentModel.CancelEventHandler(OnClosingHandler);
        }

        /// <summary>
        /// Only records the geometry and target; the window moves on the next UpdatePosition call,
        /// whether the caller makes it or a parent move or resize does.
        /// </summary>
        public void SetPosition(int x_offset, int y_offset, int w, int h, HorizontalAlignment ha, VerticalAlignment va, UIElement placementTarget)
        {
            _mOffsetX = x_offset;
            _mOffsetY = y_offset;
            _mW = w;
            _mH = h;
            _mVerticalAlignment = va;
            _mHorizontalAlignment = ha;
            _mPlacementTarget = placementTarget;
        }

        public void UpdatePosition()
        {
            // Before SetPosition is called, this passes a null target, zero offsets and size, and
            // Top/Left alignment.
            OverlayPosition.Update(this, _mPlacementTarget, _parentwWindow, _mOffsetX, _mOffsetY, _mW, _mH, _mHorizontalAlignment, _mVerticalAlignment);
        }

        private void OnClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.isClosing = true;
        }

        private void OnParentWinClose(object sender, EventArgs e)
        {
            // Stays true for the life of this window, so once the parent closes no handler
            // repositions it again.
            _mIsParentClosed = true;
        }

        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            if (!_mIsParentClosed && _parentwWindow.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }

        private void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Same guard as the location handler: only a visible, not hidden window with an open,
            // unminimized parent window is repositioned.
            if (!_mIsParentClosed && _parentwWindow.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }
    }
}
