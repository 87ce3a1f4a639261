/*
 * Confirmation box. SetContent fills the text, and each button sets Result before closing, so the
 * caller reads Result after the window has closed.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelriLia
{
    public partial class MessageBoxWindow : Window
    {
        public MessageBoxResult Result;

        public MessageBoxWindow()
        {
            InitializeComponent();
        }

        public void SetContent(string content)
        {
            this.TBInfo.Text = content;
        }

        /// <summary>
        /// 关闭按钮闭单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            // Closing from the title bar gives the same IDNO answer as the decline button.
            Result = MessageBoxResult.IDNO;
            Close();
        }

        private void BtnStopmeeting_Click(object sender, RoutedEventArgs e)
        {
            // Only this button yields IDYES.
            Result = MessageBoxResult.IDYES;
            Close();
        }

        private void BtnNotStopmeeting_Click(object sender, RoutedEventArgs e)
        {
            Result = MessageBoxResult.IDNO;
            Close();
        }
    }
}
