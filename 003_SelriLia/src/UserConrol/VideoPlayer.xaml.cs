using SelriLia.src.Managers.MediaManager;
using SelriLia.src.Tools;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SelriLia.UserConrol
{
    /// <summary>
    /// VideoPlayer.xaml 的交互逻辑
    /// </summary>
    public partial class VideoPlayer : UserControl
    {
        private string sourcePath;
        private VlcControlManager vlcManager;

        public VideoPlayer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 入口video类型.
        /// </summary>
        public string source
        {
            set
            {
             
                // Only stored here; nothing in this file starts playback on assignment.
                sourcePath = value;
            }
        }

        private void PlayVideo_Click(object sender, RoutedEventArgs e)
        {
           
        }

        private void MediaControl_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// 音频播放时间.
        /// </summary>
        /// <param name="data">播放时间.</param>
        private void MediaTimeChanged(float data)
        {
            // Position callbacks arrive off the UI thread, so the width is set through the
            // dispatcher; Invoke blocks the caller until the UI thread applies it.
            this.Dispatcher.Invoke(() =>
            {
                // The product is compared against the full width rather than checking data against
                // 1, so a position of 1.0 or above fills the bar exactly and NaN falls through to
                // the else branch.
                if (SliderBarFrame.ActualWidth * data >= SliderBarFrame.ActualWidth)
                {
                    SliderBar.Width = SliderBarFrame.ActualWidth;
                }
                else if (SliderBarFrame.ActualWidth * data <= 0)
                {
                    // Negative positions would give a negative Width, which WPF rejects, so the
                    // bar is clamped to empty.
                    SliderBar.Width = 0;
                }
                else
                {
                    SliderBar.Width = SliderBarFrame.ActualWidth * data;
                }
            });
        }

        /// <summary>
        /// 播放完毕.
        /// </summary>
        /// <param name="data">无用数据.</param>
        private void MediaEndReached(Object data)
        {
          
        }

        /// <summary>
        /// 媒体总时间.
        /// </summary>
        /// <param name="data">时间长度.</param>
        private void MediaLengthChanged(long data)
        {
         
        }


        /// <summary>
        /// 向左转.
        /// </summary>
        /// <param name="sender">不用管哥们.</param>
        /// <param name="e">不用管哥们.</param>
        private void TurnLeft_Click(object sender, RoutedEventArgs e)
        {
           
        }
    }
}
