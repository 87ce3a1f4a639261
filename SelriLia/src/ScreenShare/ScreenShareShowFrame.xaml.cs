/*
 * Hosts a borderless WPF window for a shared-screen stream, with its own title-bar drag and min,
 * max and restore buttons. A caller stores the share type, stream state and source through
 * SetVideoSource. Each window state change then runs ShowWindow, which closes the window if the
 * stored state is Destroyed and otherwise marks it as shown. isShow exposes that mark, and the
 * meeting-window-closed handler clears it.
 */
using SelriLia.Platform;
using SelriLia.Platform.Nemo;
using SelriLia.src.Utils;
using SelriLia.Utils;
using SelriLia.VideoWrapper;
using System;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace SelriLia.src.ScreenShare
{
    /// <summary>
    /// ScreenShareShowFrame.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenShareShowFrame : Window
    {
        private System.Windows.Threading.DispatcherTimer TimerWinState;
        private int WinDoubleMouseCount;

        private ContentShareType _ShareType;
        private string _VideoSource;
        private VideoStreamState _StreamState;
        public VideoStreamState StreamState { get { return _StreamState; } }

        private NemoSdkManager nemoManager;

        public ScreenShareShowFrame()
        {
            InitializeComponent();
        }

        private bool _isShow = false;
        public bool isShow
        {
            get { return _isShow; }
        }


        private void OnEnterMeetingWindowClosed(object sender, EventArgs e)
        {
            _isShow = false;
        }

        void TimerHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This reads whatever state SetVideoSource stored last, so SetVideoSource should run
        /// before the window state changes. Before the first call, _StreamState holds the enum's
        /// default value.
        /// </summary>
        void ShowWindow()
        {
            if (_StreamState == VideoStreamState.Destroyed)
            {
                this.Close();
            }
            else
            {
                _isShow = true;
            }
        }

        /// <summary>
        /// This only records the values. Nothing is shown or closed until the next StateChanged
        /// event.
        /// </summary>
        public void SetVideoSource(ContentShareType type, VideoStreamState StreamState, string Stream = "")
        {
            this._ShareType = type;
            this._StreamState = StreamState;
            this._VideoSource = Stream;
        }

        private void OnBtnMinClicked(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void ScreenShare_StateChanged(object sender, EventArgs e)
        {
            ShowWindow();
        }

        /// <summary>
        /// Setting WindowState raises StateChanged only when the value actually changes, and that
        /// event is what triggers ShowWindow.
        /// </summary>
        private void OnBtnMaxToNormalClicked(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Normal;
        }

        private void OnBtnNormalToMaxClicked(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
        }

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, so the button check guards it.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
