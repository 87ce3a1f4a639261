/*
 * Plays a video file in a WPF user control by hosting the control of the VlcControlManager
 * returned by getInstance inside mediaFrame. Show sets the manager up once (initialising it if
 * needed, subscribing OnMediaEvent and adding its control), then plays the path. ClearPlayer
 * undoes that setup and runs on unload. Media events are routed to handlers that marshal onto the
 * UI thread to update elapsed time, total length and the progress bar. Buttons forward play,
 * pause, stop and seek to the manager, and rotate buttons turn the picture in 90-degree steps.
 */
using SelriLia.src.Managers.MediaManager;
using Vlc.DotNet.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SelriLia.UserConrol
{
    /// <summary>
    /// VideoPlayer.xaml 的交互逻辑
    /// </summary>
    public partial class VideoPlayer : UserControl
    {
        /// <summary>
        /// Written only through the source property; Show passes it to Play.
        /// </summary>
        private string sourcePath;
        /// <summary>
        /// Null until Show first runs and again after ClearPlayer, so it also marks whether the
        /// handler is subscribed and the control is in mediaFrame.
        /// </summary>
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
             
                sourcePath = value;
            }
        }

        // 画面旋转角度
        private double angle;

        /// <summary>
        /// 播放视频文件：播放器控件放入画面区域，进度、时长由 MediaEvent 送回
        /// </summary>
        public void Show(string path)
        {
            source = path;
            // Setup runs only when no manager is held, so repeated Show calls neither subscribe
            // twice nor add the control to mediaFrame twice.
            if (vlcManager == null)
            {
                vlcManager = VlcControlManager.getInstance();
                if (!vlcManager.isinit)
                {
                    vlcManager.initVlcConfig();
                }
                vlcManager.MediaEvent += OnMediaEvent;
                mediaFrame.Children.Add(vlcManager.Control);
            }
            vlcManager.Play(sourcePath);
        }

        public void ClearPlayer()
        {
            if (vlcManager == null)
                return;
            // Reverses Show's setup; nulling the field makes the next Show redo all of it, and the
            // bar width is reset to empty.
            vlcManager.MediaEvent -= OnMediaEvent;
            mediaFrame.Children.Remove(vlcManager.Control);
            vlcManager.UnInitVlcConfig();
            vlcManager = null;
            SliderBar.Width = 0;
        }

        private void OnMediaEvent(MediaEventType type, object data)
        {
            switch (type)
            {
                case MediaEventType.MediaEventType_PositionChanged:
                    // Each event type carries a different payload, so the cast must match what the
                    // manager sends; position arrives as a float fraction.
                    MediaTimeChanged(((VlcEventArgs<float>)data).Data);
                    break;
                case MediaEventType.MediaEventType_TimeChanged:
                    TimeSpan time = ((VlcEventArgs<TimeSpan>)data).Data;
                    Dispatcher.Invoke(() => txtTime.Text = time.ToString(@"hh\:mm\:ss"));
                    break;
                case MediaEventType.MediaEventType_LengthChanged:
                    MediaLengthChanged(((VlcEventArgs<long>)data).Data);
                    break;
                case MediaEventType.MediaEventType_EndReached:
                    MediaEndReached(data);
                    break;
            }
        }

        private void PlayVideo_Click(object sender, RoutedEventArgs e)
        {
            vlcManager?.Play();
        }

        private void PauseVideo_Click(object sender, RoutedEventArgs e)
        {
            vlcManager?.Pause();
        }

        private void StopVideo_Click(object sender, RoutedEventArgs e)
        {
            vlcManager?.Stop();
        }

        /// <summary>
        /// 点击进度条跳到该位置
        /// </summary>
        private void PlayerSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (vlcManager != null && SliderBarFrame.ActualWidth > 0)
            {
                // The click's X over the bar width gives the seek fraction, e.g. 150 px on a 600
                // px bar gives 0.25; the width check skips seeking before layout has sized the
                // bar.
                vlcManager.SetPositon((float)(e.GetPosition(SliderBarFrame).X / SliderBarFrame.ActualWidth));
            }
        }

        /// <summary>
        /// 隐藏（换成别的证据或回到视频）时停止播放；再显示视频时由 Show 重新播放
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only stops playback; the manager stays attached, so Show can play again.
            if (!IsVisible)
            {
                vlcManager?.Stop();
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearPlayer();
        }

        private void TurnRight_Click(object sender, RoutedEventArgs e)
        {
            // Modulo keeps the angle in 0–359, e.g. 270 + 90 wraps to 0.
            angle = (angle + 90) % 360;
            mediaFrame.LayoutTransform = new RotateTransform(angle);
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
            this.Dispatcher.Invoke(() =>
            {
                // Clamps the fill to the frame, e.g. 400 px frame: 0.5 gives 200, 1.2 gives 400, a
                // negative value gives 0.
                if (SliderBarFrame.ActualWidth * data >= SliderBarFrame.ActualWidth)
                {
                    SliderBar.Width = SliderBarFrame.ActualWidth;
                }
                else if (SliderBarFrame.ActualWidth * data <= 0)
                {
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
            this.Dispatcher.Invoke(() =>
            {
                // Length arrives in milliseconds, e.g. 3725000 shows 01:02:05; the hh format shows
                // only the hours part, so lengths of a day or more lose whole days.
                TotalTime.Text = TimeSpan.FromMilliseconds(data).ToString(@"hh\:mm\:ss");
            });
        }


        /// <summary>
        /// 向左转.
        /// </summary>
        /// <param name="sender">不用管哥们.</param>
        /// <param name="e">不用管哥们.</param>
        private void TurnLeft_Click(object sender, RoutedEventArgs e)
        {
            // Adding 270 is a quarter turn left kept non-negative, e.g. 0 becomes 270.
            angle = (angle + 270) % 360;
            mediaFrame.LayoutTransform = new RotateTransform(angle);
        }
    }
}
