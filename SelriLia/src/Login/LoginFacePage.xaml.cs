/*
 * Face-login page that forwards page-change, close and title-bar drag requests to the handlers of
 * its base page's events. Each request checks the event for null first, so nothing is raised when
 * no handler is attached. The account-login button asks to switch to the account-login page, and
 * the close button raises the close event.
 */
using SelriLia.LoginPage;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SelriLia.Login
{
    /// <summary>
    /// LoginFacePage.xaml 的交互逻辑
    /// </summary>
    public partial class LoginFacePage : BasePage
    {
        /// <summary>
        /// Hands the face-login page index to the base page.
        /// </summary>
        public LoginFacePage() : base(PageIndex.Page_FaceLogin)
        {
            InitializeComponent();
        }

        protected override void OnPageChange(PageChangeEventArgs e)
        {
            if (PageChangeEvent != null)
            {
                PageChangeEvent(this, e);
            }
        }
        protected override void OnPageClose(PageCloseEvnetArgs e)
        {
            if (CloseEvent != null)
            {
                CloseEvent(this, e);
            }
        }
        private void OnAccountLoginClicked(object sender, RoutedEventArgs e)
        {
            if (PageChangeEvent != null)
            {
                PageChangeEvent(this, new PageChangeEventArgs(PageIndex.Page_AccountLogin));
            }
        }
        protected override void OnTitleBarMouseMove(PageTitleBarMouseMoveEventArgs e)
        {
            if (TitleBarMouseMoveEvent != null)
            {
                TitleBarMouseMoveEvent(this, e);
            }
        }
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            OnPageClose(new PageCloseEvnetArgs());
        }
        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // Drag requests go out only while the left button is held, so plain hovering over the
            // title bar raises nothing.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                OnTitleBarMouseMove(new PageTitleBarMouseMoveEventArgs());
            }
        }
    }
}
