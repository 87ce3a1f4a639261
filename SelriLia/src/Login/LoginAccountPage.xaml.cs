/*
 * Runs the account-and-password login screen. It collects the credentials, calls LoginManager on a
 * separate thread and returns to the UI thread to either clear the form and navigate or show an
 * error. Progress and error hints share one label: gray text while logging in, and red text that a
 * timer hides after five seconds. Navigation, close and title-bar drags are raised as events for
 * the host to handle. A keyboard hook is installed while the password box has focus and removed on
 * lost focus, listener deactivation or unload.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using SelriLia.LoginPage;
using SelriLia.Utils;
using SelriLia.src.Managers.KeyboardHook;
using System.Windows.Input;
using System.Threading;
using SelriLia.Log;

namespace SelriLia.Login
{
    /// <summary>
    /// Interaction logic for LoginAccountPage.xaml
    /// </summary>
    public partial class LoginAccountPage : BasePage
    {
        public LoginAccountPage() : base(PageIndex.Page_AccountLogin)
        {
            // InitializeComponent must run first, because InitEventHandler reads named controls
            // such as TBAccoutNumber and tblHotlineName.
            InitializeComponent();
            InitEventHandler();
        }

        void InitEventHandler()
        {
            // The hook is created once here, so every later UninstallHook call in the unload,
            // focus and deactivation handlers can rely on it being non-null.
            hook = new KeyboardHookManager();
            Unloaded += BasePage_Unloaded;
            TBAccoutNumber.PreviewGotKeyboardFocus += OnAccountKeybordFocus;
            ShowHotline();
        }

        /// <summary>
        /// 显示热线电话（服务器配置加载后）
        /// </summary>
        internal void ShowHotline()
        {
            var hotline = SystemInfo.SystemInfo.hotlineInfo;
            // A null hotline shows an empty string; otherwise the name and number are joined by
            // one space.
            tblHotlineName.Text = hotline == null ? "" : hotline.name + " " + hotline.number;
        }

        /// <summary>
        /// 登录中提示：显示时禁用登录按钮
        /// </summary>
        void SetAccountHint(bool isShow, string hint)
        {
            // The button is disabled for exactly as long as the progress hint is shown, so a
            // second click cannot start another login thread mid-attempt.
            BTLogin.IsEnabled = !isShow;
            if (isShow)
            {
                // This label is shared with SetAccountErrorHint, which uses red, so whichever call
                // runs last decides what is shown.
                LabelAccountTip.Foreground = System.Windows.Media.Brushes.Gray;
                LabelAccountTip.Text = hint;
                LabelAccountTip.Visibility = Visibility.Visible;
            }
            else
            {
                LabelAccountTip.Text = "";
                // Hidden rather than Collapsed keeps the label's layout space, so the form does
                // not shift when a hint appears.
                LabelAccountTip.Visibility = Visibility.Hidden;
            }
        }

        void OnTimerAccountErrorHint(object sender, EventArgs e)
        {
            // Stopping here makes the timer one-shot, so each error is hidden by a single tick.
            disTimer.Stop();
            SetAccountErrorHint(false);
        }

        void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // The page-level event is raised only while the left button is held, so plain
                // hovering over the title bar does nothing.
                OnTitleBarMouseMove(new PageTitleBarMouseMoveEventArgs());
            }
        }

        void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            OnPageClose(new PageCloseEvnetArgs());
        }

        /// <summary>
        /// 账号框只接受文本粘贴
        /// </summary>
        void OnTBMtgNumberPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pastes without a string format, such as an image or a file list, are cancelled; text
            // pastes pass through.
            if (!e.DataObject.GetDataPresent(typeof(string)))
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// 账号行错误提示
        /// </summary>
        /// <param name="isShow">是否显示错误提示</param>
        /// <param name="tip">错误提示信息</param>
        void SetAccountErrorHint(bool isShow, string tip = "")
        {
            if (isShow)
            {
                LabelAccountTip.Foreground = System.Windows.Media.Brushes.Red;
                LabelAccountTip.Text = tip;
                LabelAccountTip.Visibility = Visibility.Visible;

                // The timer is created on the first error and then reused, so its Tick handler is
                // attached only once.
                if (disTimer == null)
                {
                    disTimer = new DispatcherTimer();
                    disTimer.Tick += new EventHandler(OnTimerAccountErrorHint);
                    disTimer.IsEnabled = false;
                }

                // Restarting resets the countdown: an error at 0 s followed by another at 3 s is
                // hidden at 8 s, not at 5 s.
                if (disTimer.IsEnabled)
                    disTimer.Stop();

                disTimer.Interval = new TimeSpan(0, 0, 5);
                disTimer.IsEnabled = true;
                disTimer.Start();
            }
            else
            {
                LabelAccountTip.Text = "";
                LabelAccountTip.Visibility = Visibility.Hidden;
            }
        }

        int i = 0;
        DispatcherTimer disTimer;
        KeyboardHookManager hook;
		
        /// <summary>
        /// 监测账户格式
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        bool CheckAccount(string account)
        {
            return true;
        }
		
        /// <summary>
        /// 页面跳转事件触发
        /// </summary>
        /// <param name="e">页面跳转参数</param>
        protected override void OnPageChange(PageChangeEventArgs e)
        {
            // The null check avoids a NullReferenceException when no host has subscribed.
            if (null != this.PageChangeEvent)
            {
                this.PageChangeEvent(this, e);
            }
        }

        /// <summary>
        /// 页面关闭事件触发
        /// </summary>
        /// <param name="e">页面关闭参数</param>
        protected override void OnPageClose(PageCloseEvnetArgs e)
        {
            if (null != this.CloseEvent)
            {
                this.CloseEvent(this, e);
            }
        }

        /// <summary>
        /// 系统顶层栏鼠标事件触发
        /// </summary>
        /// <param name="e">鼠标事件参数</param>
        protected override void OnTitleBarMouseMove(PageTitleBarMouseMoveEventArgs e)
        {
            if (null != this.TitleBarMouseMoveEvent)
            {
                this.TitleBarMouseMoveEvent(this, e);
            }
        }
		
        /// <summary>
        /// 键盘焦点改变事件处理方法
        /// </summary>
        /// <param name="sender">触发源</param>
        /// <param name="e">键盘焦点参数</param>
        void OnAccountKeybordFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            // The account box's Tag is cleared every time it is about to receive keyboard focus.
            TBAccoutNumber.Tag = null;
        }

        //点击账户登录按钮
        private void OnBtnAccountLoginClicked(object sender, RoutedEventArgs e)
        {
            // Both fields are read on the UI thread before the worker starts, because WPF controls
            // cannot be read from another thread.
            string account = TBAccoutNumber.Text;
            string password = PBPassword.Password;
            SetAccountHint(true, StringList.Str_Logining);
            // Inputs stay disabled for the whole attempt and are re-enabled on either outcome.
            SetControlState(false);

            LoginManager login = IoContainer.Get<LoginManager>();
            string macAddress = login.GetMacAddress();
            // The lambda captures strMessage, so the message that Login writes through ref is
            // visible inside the Dispatcher callback.
            string strMessage = "";
            // Login blocks, so it runs off the UI thread to keep the window responsive while the
            // hint is shown.
            Thread thread = new Thread(() =>
            {
                bool res = login.Login(account, password, macAddress, ref strMessage);
                // Dispatcher.Invoke returns to the UI thread and blocks the worker until the UI
                // update has finished.
                Dispatcher.Invoke(() =>
                {
                    SetControlState(true);
                    if (res)
                    {
                        // On success the hint and both inputs are cleared before navigating, so
                        // the fields are empty if the page is shown again.
                        SetAccountHint(false, "");
                        TBAccoutNumber.Text = "";
                        PBPassword.Password = "";
                        OnPageChange(new PageChangeEventArgs(PageIndex.Page_AccountLogin_Skip_Guide));
                    }
                    else
                    {
                        SetAccountHint(false, "");
                        // Specific server messages are rewritten before display; two of them
                        // collapse into one network-error text, and that case is also logged.
                        if("账号和密码不匹配" == strMessage)
                        {
                            strMessage = "账号密码错误";
                        }
                        if("登录错误" == strMessage || "网络错误" == strMessage)
                        {
                            strMessage="网络错误，请联系管理员";
                            GalriRel.WriteLog("北京登录接口错误");
                        }
                        // Any other message is shown unchanged in red and auto-hidden after five
                        // seconds.
                        SetAccountErrorHint(true, strMessage);
                    }
                });
            });

            // IsBackground is left unset, so this is a foreground thread and keeps the process
            // alive until Login returns.
            thread.Name = "SelriLiaLogin";
            thread.Start();
        }

        /// <summary>
        /// 设置控件可用与不可用
        /// </summary>
        /// <param name="isEnabled">设置状态：可用和不可用</param>
        void SetControlState(bool isEnabled)
        {
            // Only the two input boxes are toggled here; SetAccountHint controls the login button.
            if (isEnabled)
            {
                TBAccoutNumber.IsEnabled = true;
                PBPassword.IsEnabled = true;
            }
            else
            {
                TBAccoutNumber.IsEnabled = false;
                PBPassword.IsEnabled = false;
            }
        }

        /// <summary>
        /// 点击人脸登录按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnBtnFaceLoginClicked(object sender, RoutedEventArgs e)
        {
            OnPageChange(new PageChangeEventArgs(PageIndex.Page_FaceLogin));
        }

        /// <summary>
        /// 粘贴板Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnPBPasswordPasting(object sender,System.Windows.DataObjectPastingEventArgs e)
        {
            // The password box rejects every paste, whatever the data format.
            e.CancelCommand();
        }

        /// <summary>
        /// 账号文本输入预处理，不拦截输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnTBMtgNumberPreTextInput(object sender, TextCompositionEventArgs e)
        {
            // Text input is explicitly left unhandled, so typed characters still reach the account
            // box.
            e.Handled = false;
        }

        /// <summary>
        /// 页面卸载时卸载键盘钩子
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BasePage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing the hook on unload keeps it from outliving the page.
            hook.UninstallHook();
        }

        void OnKeycodeHandler(System.Windows.Forms.Keys key, string c)//监测键盘响应
        {

        }
        /// <summary>
        /// 把密码框密码得光标移动到末尾
        /// </summary>
        void BringPasswordCaretToEnd()
        {
            // BeginInvoke queues the scroll to run after the current mouse event has finished,
            // rather than running it inside that event.
            Dispatcher.BeginInvoke((Action)(() =>
            {
                // PART_ContentHost is the template part that hosts the text; the as-cast gives
                // null if the template has no ScrollViewer with that name.
                var passwordBoxView = PBPassword.Template.FindName("PART_ContentHost", PBPassword) as ScrollViewer;
                passwordBoxView.ScrollToEnd();
            }));
        }

        /// <summary>
        /// PasswordBox PreviewMouseUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PBPassword_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // On every mouse release inside the password box, its view is scrolled to the end.
            BringPasswordCaretToEnd();
        }

        /// <summary>
        /// 监测器激活事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnListenerActivatedHandler(object sender, System.EventArgs e)
        {
            // Activation raises a page change back to this same page, with the extra flag set to
            // true.
            OnPageChange(new PageChangeEventArgs(PageIndex.Page_AccountLogin,true));
        }

        internal void OnListenerDeactivatedHandler(object sender, System.EventArgs e)
        {
            // Deactivation removes the hook even if the password box still has focus.
            hook.UninstallHook();
        }

        internal void OnListenerStateChangedHandler(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 监测密码框有无输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Password_GotFocus(object sender, RoutedEventArgs e)
        {
            // Uninstalling first keeps repeated focus events from stacking hooks; OnKeycodeHandler
            // receives the captured keys.
            hook.UninstallHook();
            hook.InstallHook(OnKeycodeHandler, null);
        }

        private void PbPassword_LostFocus(object sender, RoutedEventArgs e)
        {
            // Together with the GotFocus handler, this keeps the hook installed only while the
            // password box has focus.
            hook.UninstallHook();
        }
    }
}
