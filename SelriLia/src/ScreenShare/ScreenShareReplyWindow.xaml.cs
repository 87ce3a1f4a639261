/*
 * Asks the user whether another participant may share a screen, and hands the answer back through
 * DialogResult. SetContent stores the participant ID and puts the name into the message. Allow and
 * the close timer end the dialog with true, and Refuse ends it with false. Every handler swallows
 * its exceptions, so a failure leaves the window as it was.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace SelriLia.ScreenShare
{
    /// <summary>
    /// ScreenShareReplyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ScreenShareReplyWindow : THWindow
    {
        //1.对应用户的ID
        private string _participantId;

        //自动关闭窗口的定时器
        private DispatcherTimer closeTimer;

        public ScreenShareReplyWindow()
        {
            InitializeComponent();
        }

     #region 界面显示控制逻辑
        private void OnCloseWindowTimer(object sender, EventArgs e)
        {
            try
            { 
                // A close driven by the timer gives the same result as Allow.
                this.DialogResult=true;
                this.Close();
                
                closeTimer?.Stop();
            }
            catch
            { 
            
            }
        }
     #endregion

     #region 对外功能接口
        //SetContent
        public void SetContent(string participantId, string name)
        {
            try
            { 
                _participantId=participantId;

                // The resource string is used as a format string, and name is its first argument.
                // If the lookup or the formatting throws, the participant ID is already stored but
                // the message text stays unchanged.
                this.TBMessage.Text=string.Format(FindResource("IDS_TXT_SCREENSHARE_REQUEST") as string, name);
            }
            catch
            { 
            
            }
        }
     #endregion 

     #region 收到按钮事件
        private void OnBtnAllowClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                ReplyScreenShare(true);           
                this.DialogResult =true;
                this.Close();
            }
            catch
            { 
            
            }
        }

        private void OnBtnRefuseClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                ReplyScreenShare(false);
                // False lets the caller tell a refusal from an approval or a timer close, which
                // both give true.
                this.DialogResult = false;
                this.Close();
            }
            catch
            { 
            
            }
        }

        private void ReplyScreenShare(bool bAllow)
        {
        }
     #endregion
    }
}
