/*
 * An audio panel around a MediaElement, with play and pause buttons and a time label that a
 * DispatcherTimer refreshes every second. The timer is created the first time media opens. Stop
 * runs when the panel is hidden, when media ends, or when the caller asks; it sets LoadedBehavior
 * to Stop and halts the timer. ClearPlayer also drops the source and the time text, while
 * RemoveData only halts the timer and blanks the text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using log4net;
using System.Windows.Threading;


namespace SelriLia.UserConrol
{
    /// <summary>
    /// MusicPlayer.xaml 的交互逻辑
    /// </summary>
    public partial class MusicPlayer : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Null until the first MediaOpened, which is why it is always called with ?.
        /// </summary>
        DispatcherTimer timer;
        public MusicPlayer()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Write-only; it sets the MediaElement's Source directly.
        /// </summary>
        public Uri source {
            set {
                MediaElement.Source = value;
            }
        }

        /// <summary>
        /// 隐藏（换成别的证据或回到视频）时停止播放
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
            {
                Stop();
            }
        }

        private void MediaElement_MediaOpened(object sender, RoutedEventArgs e)
        {
            // 播放时间每秒刷新一次
            if (timer == null)
            {
                // Built once; later openings restart the same timer, so timer_tick is never
                // attached twice.
                timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
                timer.Tick += timer_tick;
            }
            timer.Start();
        }

        /// <summary>
        /// 播放、暂停按钮
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Both buttons share this handler; any sender other than btnPlay pauses.
            MediaElement.LoadedBehavior = sender == btnPlay ? MediaState.Play : MediaState.Pause;
        }

        public void Stop()
        {
            MediaElement.LoadedBehavior = MediaState.Stop;
            timer?.Stop();
        }

        /// <summary>
        /// 切换面板时清理播放时间的显示
        /// </summary>
        public void RemoveData()
        {
            timer?.Stop();
            txtTime.Text = "";
        }

        public void ClearPlayer()
        {
            Stop();
            MediaElement.Source = null;
            txtTime.Text = "";
        }

        private void timer_tick(object sender, EventArgs e)
        {
            TimeSpan ts = MediaElement.Position;
            // Only the Hours, Minutes and Seconds parts are used, so 1:02:03.7 shows "01:02:03",
            // and 25 hours shows "01" because days are dropped.
            int hours = ts.Hours, min = ts.Minutes, sec = ts.Seconds;
            System.Windows.Threading.DispatcherTimer t = sender as System.Windows.Threading.DispatcherTimer;
            // The timer stops itself once the MediaElement is hidden, but this tick still writes
            // the time.
            if (t != null && MediaElement.IsVisible == false)
            {
                t.Stop();
            }
            txtTime.Dispatcher.Invoke(delegate {
                txtTime.Text = string.Format("{0:00}:{1:00}:{2:00}", hours, min, sec);
            });
        }

        private void MediaElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            // The label keeps the last time shown, because only Stop runs here.
            this.Stop();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Calls MediaElement.Stop directly, not this.Stop, so LoadedBehavior and the timer are
            // left as they are.
            MediaElement.Stop();
        }
    }
}
