/*
 * Shows the meeting-entry window. Callers set the meeting name and a hint through public methods.
 * The window does not open other windows itself: it reports navigation through WindowSkipEvent.
 * Clicking the result button raises that event with this window and the PictureWindow index, and a
 * subscriber decides what to show. The close button only closes the window and raises nothing.
 * Dragging the title bar moves the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SelriLia
{
    public partial class EnterMeetingWindowTab : Window
    {
        public delegate void WindowSkip(WindowSkipEventArgs e);
        /// <summary>
        /// Null until a subscriber attaches, and SkipWindow does nothing while it is null.
        /// </summary>
        public event WindowSkip WindowSkipEvent;

        private string resultHint;
        private string MeetingCaseNumber;

        public EnterMeetingWindowTab()
        {
            InitializeComponent();
        }

        public void SetMeetingName(string name)
        {
            LabelmeetingName.Content = name;
        }

        /// <summary>
        /// 进入会议提示，错误时为红色
        /// </summary>
        public void SetHint(bool isError, string hint)
        {
            resultHint = hint;
            LabelHint.Content = hint;
            // The colour is set again on every call, so a later non-error hint turns an earlier
            // red hint back to black.
            LabelHint.Foreground = isError ? System.Windows.Media.Brushes.Red : System.Windows.Media.Brushes.Black;
        }

        /// <summary>
        /// 跳转窗体
        /// </summary>
        /// <param name="index"></param>
        private void SkipWindow(WindowSkipIndex index)
        {
            WindowSkipEvent?.Invoke(new WindowSkipEventArgs(this,index));
        }
 
        /// <summary>
        /// 关闭按钮闭单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 头部拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTitleBarMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, so mouse moves without it are
            // ignored.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// 详情按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnResultClicked(object sender, RoutedEventArgs e)
        {
            SkipWindow(WindowSkipIndex.PictureWindow);
        }
    }
}
