/*
 * Runs a reconnect prompt driven by two one-second DispatcherTimers. When the window loads, the
 * hint countdown starts at 30. The opener reports the outcome through ReconnectResult, and if the
 * countdown reaches zero first, the attempt is treated as a failure. Either path starts a
 * three-second result countdown; its last tick closes the window on success or shows the yes/no
 * panel on failure. Yes starts a new hint countdown, and no sets IsReconnect false and closes the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SelriLia.HintWindow
{
    public partial class ConnectHintWindow : Window
    {
        #region 常量
        /// <summary>
        /// Seconds the hint countdown runs before a missing result is treated as failure.
        /// </summary>
        private const int HINT_TIMER_COUNT = 30;

        /// <summary>
        /// Seconds the success or failure message stays up before the window closes or shows the
        /// yes/no panel.
        /// </summary>
        private const int RESULT_TIMER_COUNT = 3;

        private const string STR_RECONNECT_SUCCESS_PREFIX = "连接服务器成功，窗口即将关闭";

        private const string STR_RECONNECT_FAILURE_PREFIX = "连接服务器失败，即将跳到重连选择界面";

        private const string STR_LABEL_HINT_PREFIX = "正在尝试与服务器进行重新连接...";
        #endregion

        #region 属性
        /// <summary>
        /// Set true by the yes button and false by the no button; other paths leave it unchanged,
        /// so it starts false.
        /// </summary>
        public bool IsReconnect
        {
            get { return isReconnect; }
            set { isReconnect = value; }
        }
        #endregion

        #region 私有属性

        private int hintTimerCount = 0;

        private int resultTimerCount = 0;

        #endregion

        #region 属性

        /// <summary>
        /// Decides both the result label text and what the final result tick does; ConnectSuccess
        /// and ConnectFailure set it.
        /// </summary>
        public bool IsReconnectSuccess
        {
            get { return isReconnectSuccess; }
            set { isReconnectSuccess = value; }
        }

        #endregion

        #region 私有成员

        private DispatcherTimer timerHint = null;

        private DispatcherTimer timerResult = null;

        private bool isReconnect = false;

        private bool isReconnectSuccess = false;

        #endregion

        #region 构造函数
        public ConnectHintWindow()
        {
            InitializeComponent();

            InitEventHandler();
        }
        #endregion

        #region 私有方法
        private void InitEventHandler()
        {
            this.Closing += new System.ComponentModel.CancelEventHandler(OnWindowClosing);

            this.Loaded += OnWindowLoaded;
        }

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            //左键拖放
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Stops both timers so that no later tick writes to the labels of a closing window.
        /// </summary>
        void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (timerHint != null)
            {
                timerHint.Stop();
                timerHint = null;
            }

            if (timerResult != null)
            {
                timerResult.Stop();
                timerResult = null;
            }
        }

        void OnWindowLoaded(Object sender, RoutedEventArgs e)
        {
            StartTimerHint();
        }

        /// <summary>
        /// 打开本窗口的一方在重连结束时告知结果
        /// </summary>
        public void ReconnectResult(bool ok)
        {
            // The hint timer is stopped first so it cannot also count down to zero and report a
            // failure after a success was given.
            StopTimerHint();
            StartTimerResult();
            if (ok)
            {
                ConnectSuccess();
            }
            else
            {
                ConnectFailure();
            }
        }


        private void StartTimerHint()
        {
            // The first tick decrements before writing, so the label first reads 29s, one second
            // after the start.
            hintTimerCount = HINT_TIMER_COUNT;

            timerHint = new DispatcherTimer();
            timerHint.Interval = new TimeSpan(0, 0, 1);
            timerHint.Tick += new EventHandler(OnTimerHint);
            timerHint.Start();
        }

        private void StopTimerHint()
        {
            if (timerHint != null)
            {
                timerHint.Stop();
                timerHint = null;
            }
        }

        void OnTimerHint(Object sender, EventArgs e)
        {
            try
            {
                // Counts from 30 down to zero; the 30th tick, about 30 seconds after the start,
                // takes the failure branch.
                hintTimerCount -= 1;

                // Stop and clear the timer before ConnectFailure so it cannot tick again; the result
                // countdown starts first so the label shows its full count.
                if (hintTimerCount == 0)
                {
                    timerHint.Stop();
                    timerHint = null;

                    StartTimerResult();
                    ConnectFailure();
                }
                else
                {
                    LabelHint.Content = "正在尝试与服务器进行重新连接...(" + hintTimerCount.ToString() + "s)";
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void StartTimerResult()
        {
            // A result reported after the hint countdown ended restarts the running countdown.
            timerResult?.Stop();
            resultTimerCount = RESULT_TIMER_COUNT;

            timerResult = new DispatcherTimer();
            timerResult.Interval = new TimeSpan(0, 0, 1);
            timerResult.Tick += new EventHandler(OnTimerResult);
            timerResult.Start();
        }

        void OnTimerResult(Object sender, EventArgs e)
        {
            try
            {
                // The label shows 2s and then 1s, and the third tick, three seconds after the
                // result, acts on it.
                resultTimerCount -= 1;

                if (resultTimerCount == 0)
                {
                    timerResult.Stop();
                    timerResult = null;

                    // Success closes the window, while failure keeps it open with the hint grid
                    // hidden and the yes/no panel shown.
                    if (IsReconnectSuccess)
                    {
                        this.Close();
                    }
                    else
                    {
                        ShowReconnectSwitch();
                    }

                }
                else
                {
                    if (IsReconnectSuccess)
                    {
                        LabelResult.Content = "连接服务器成功，窗口即将关闭(" + resultTimerCount.ToString() + "s)";
                    }
                    else
                    {
                        LabelResult.Content = "连接服务器失败，即将跳到重连选择界面(" + resultTimerCount.ToString() + "s)";
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        private void OnButtonNoClicked(Object sender, RoutedEventArgs e)
        {
            // The opener sees IsReconnect false after this close and can tell it apart from a yes
            // choice.
            IsReconnect = false;

            //最后退出
            this.Close();
        }

        #region 显示方法
        private void ConnectSuccess()
        {
            // StartTimerResult runs just before this and sets resultTimerCount to 3, so the first
            // text reads 3s.
            IsReconnectSuccess = true;

            LabelHint.Visibility = System.Windows.Visibility.Hidden;

            LabelResult.Visibility = System.Windows.Visibility.Visible;


            LabelResult.Content = "连接服务器成功，窗口即将关闭(" + resultTimerCount.ToString() + "s)";
        }

        private void ConnectFailure()
        {
            IsReconnectSuccess = false;

            LabelHint.Visibility = System.Windows.Visibility.Hidden;

            LabelResult.Visibility = System.Windows.Visibility.Visible;

            LabelResult.Content = "连接服务器失败，即将跳到重连选择界面(" + resultTimerCount.ToString() + "s)";
        }

        /// <summary>
        /// Restores the countdown view, which ShowReconnectSwitch and the result display hid,
        /// before a new attempt.
        /// </summary>
        private void ShowLabelHint()
        {
            PanelAction.Visibility = System.Windows.Visibility.Hidden;

            GridHint.Visibility = System.Windows.Visibility.Visible;

            LabelHint.Visibility = System.Windows.Visibility.Visible;

            LabelResult.Visibility = System.Windows.Visibility.Hidden;
        }

        private void ShowReconnectSwitch()
        {
            PanelAction.Visibility = System.Windows.Visibility.Visible;

            GridHint.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion

        /// <summary>
        /// Starts a fresh 30-second attempt; the opener must call ReconnectResult again, or this
        /// countdown also ends in failure.
        /// </summary>
        private void OnButtonYesClicked(Object sender, RoutedEventArgs e)
        {
            IsReconnect = true;
            ShowLabelHint();
            StartTimerHint();
        }
               
    }
}
