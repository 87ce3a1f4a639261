/*
 * Hosts the window shown while content is being shared. It shows a finish panel on load and on
 * each mouse move over the grid, then hides the panel after 500 ms without movement. The finish
 * button calls StopScreenShare, which stops SDK content sharing only while isFinishScreenShare is
 * false and then sets it. Closing the window sets the same flag, so a later StopScreenShare only
 * stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using SelriLia.Platform.Nemo;

namespace SelriLia.ScreenShare
{
    /// <summary>
    /// ScreenShareWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenShareWindow : Window
    {
        private bool         isFinishScreenShare =false;           //是否完成了共享

        private DispatcherTimer hideTimer;                             //隐藏退出按钮的定时器

        public bool IsFinishScreenShare
        {
            get { return isFinishScreenShare; }
            set { isFinishScreenShare = value; }
        }

        public ScreenShareWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Declared with new, so it hides Window.Show rather than overriding it. A call through a
        /// Window-typed reference skips this wrapper and its exception handling.
        /// </summary>
        public new void  Show()
        {
            try
            {
                base.Show();
            }
            catch
            { 

            }
        }

        public void StopScreenShare()
        {
            try
            {
                StopTimer();

                // The flag ensures StopContentSharing is called at most once, even if the button
                // is clicked repeatedly.
                if (isFinishScreenShare == false)
                {
                    NemoSdkManager.GetInstance().StopContentSharing();
                    isFinishScreenShare=true;
                }
            }
            catch
            { 
            
            }
        }

        #region 定时器控制退出按钮的显示隐藏
        private void StartTimer()
        {
            try
            {
                // Each call creates a fresh timer. ShowFinishScreenShare stops the old one first,
                // so only one is alive and each mouse move restarts the 500 ms countdown.
                hideTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
                hideTimer.Tick += OnTimerHideFinishScreenShare;
                hideTimer.Start();
            }
            catch
            {
            } 
        }

        private void StopTimer()
        {
            if (hideTimer != null)
            {
                hideTimer.Stop();
                // Clearing the field makes repeated StopTimer calls harmless.
                hideTimer = null;
            }
        }

        /// <summary>
        /// 显示退出共享按钮，500 毫秒内鼠标不动则再隐藏
        /// </summary>
        private void ShowFinishScreenShare()
        {
            this.PanelScreenShare.Visibility = Visibility.Visible;
            StopTimer();
            StartTimer();
        }

        private void OnTimerHideFinishScreenShare(object sender, EventArgs e)
        {
            // The hide step also stops the timer, so each timer fires only once.
            HideFinishiScreenShare();
        }

        private void HideFinishiScreenShare()
        {
            this.PanelScreenShare.Visibility=Visibility.Hidden;
            StopTimer();
        }
        #endregion

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            ShowFinishScreenShare();
        }

        private void OnGridSuspensionMouseMove(object sender, MouseEventArgs e)
        {
            ShowFinishScreenShare();
        }

        private void OnBtnFinishClicked(object sender, RoutedEventArgs e)
        {
            StopScreenShare();
        }

        private void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This sets the flag without calling the SDK, so StopScreenShare after closing will
            // not stop content sharing.
            isFinishScreenShare = true;
        }
    }
}
