using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using NemoSDK;
using SelriLia.User;
using SelriLia.Common;
using SelriLia.Meeting;
using System.ComponentModel;
using SelriLia.VideoWrapper;
using SelriLia.Platform.Nemo;

namespace SelriLia
{
    /// <summary>
    /// Interaction logic for VideoMeetingWindowTab.xaml
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INemoSDKCallbacks, INotifyPropertyChanged
    {
        public void closeShadowWindow()
        {
            logger.Info("start VideoMeetingWindow  closeShadowWindow");
            // Invoke blocks the caller until the delegate has run on the window's dispatcher
            // thread, so the call returns only after the UI work is done.
            Dispatcher.Invoke(new Action(() =>
            {
            }));
        }

        public void stopXYTimeoutTimer()
        {
            Dispatcher.Invoke(new Action(() =>
            {
            }));
        }
        private void stopVideoMeetingCountDown()
        {
        }

        private void showShadowWindow()
        {
            Dispatcher.Invoke(new Action(() =>
            {
            }));
        }

        private void startXYTimeoutTimer()
        {
            Dispatcher.Invoke(new Action(() =>
            {
            }));
        }

        private void Clear()
        {
            // Clear resets the video windows only; the SDK manager reference is kept.
            ClearVideoWindows();
        }

        public void SetMeetintInfo(MeetingInfo mtgInfo)
        {
        }

        public void SetNemoSdk(NemoSdkManager sdk)
        {
            nemoManager = sdk;
        }

        private bool ShowScreenShareWindow(SDKVideoStreamInfo StreamInfo)
        {
            return true;
        }

        private void OnVideoStreamVideoMute(SDKVideoStreamInfo streamInfo)
        {
            // Only streams whose media type is VIDEO_MUTE are handled; every other type passes
            // through untouched.
            if (streamInfo.MediaType == (NemoSDK.NEMO_MEDIA_TYPE.VIDEO_MUTE))
            {
            }
        }

        /// <summary>
        /// 获取 VideoDisplayUserInfo对象
        /// </summary>
        /// <param name="mark">用户的DN</param>
        /// <returns></returns>
        private VideoDisplayUserInfo GetDisplayInfo(string mark)
        {
            VideoDisplayUserInfo info = null;
           

            return info;
        }

        //这个方法的作用是为了窗体最大化时，焦点不会是上次普通化的状态
        private void ShowNormalWindow()
        {
            WindowState = WindowState.Normal;
        }

        #region 自定义标题栏的处理代码

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left mouse button is down, so it is only started while
            // the button is still pressed.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void OnTitleBarMouseDown(object sender, MouseEventArgs e)
        {
        }

        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnBtnMinClicked(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            Logger.Info(string.Format("Window Loaded:[width:{0}|height:{1}]", ActualWidth, ActualHeight));

            // The video layout is reset before the state handlers run, so they always start from
            // an empty set of video windows.
            ClearVideoWindows();

            // WPF raises no StateChanged for the state a window opens in, so a window that loads
            // minimised or maximised gets the matching handler here.
            if (WindowState == System.Windows.WindowState.Minimized)
            {
                OnWindowStateMinimized();
            }
            else if (WindowState == System.Windows.WindowState.Maximized)
            {
                OnWindowStateMaximized();
            }
        }

        private void OnWindowStateMinimized()
        {
            // While minimised the video windows are hidden rather than torn down, so restoring can
            // show them again.
            videoWindowManager.HideVideoWindow();
        }

        private void OnWindowStateMaximized()
        {
        }
        #endregion

        public void OnClose()
        {
            DisposeBrowser();
        }

        private void DisposeBrowser()
        {
        }

        public void OnRepeatAccountClose()
        {
            // Goes through the same Close path as the close button, so the usual closing events
            // still fire when the account signs in elsewhere.
            Close();
        }

        /// <summary>
        /// 界面自定义MessageBox
        /// </summary>
        /// <returns></returns>
        private MessageBoxResult WindowMessageBox(string content)
        {
            return MessageBoxResult.No;
        }

        public void InitVideoWindows()
        {
        }

        private void InitVideoLabels()
        {
        }

        public void ClearVideoWindows()
        {
        }

        private void SortVideoDisplayOrder()
        {
        }
    }
}
