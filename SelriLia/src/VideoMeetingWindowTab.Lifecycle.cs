/*
 * Runs the meeting window from construction to close and keeps its video area and share state in
 * step. The constructor wires the singleton managers, empty collections, the pop-message and
 * consent timers, and the voice, evidence and socket callbacks. SetMeetintInfo builds one video
 * tile and name label per participant before the call starts, and OnWindowLoaded then starts the
 * consent timer, speech recognition and the evidence list. The video area is rebuilt as a
 * UniformGrid of the tiles that have a stream. Every route out of the window passes through
 * OnWindowClosing, which an IsClosed flag limits to a single run.
 */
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
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using SelriLia.EvidenceFile;
using SelriLia.JsonParam;
using SelriLia.Log;
using SelriLia.Login;
using SelriLia.Notes.AsrServer;
using SelriLia.VideoMeetingWindow;
using SelriLia.src.Managers.Page;
using SelriLia.src.ScreenShare;
using SelriLia.Platform;

namespace SelriLia
{
    /// <summary>
    /// Interaction logic for VideoMeetingWindowTab.xaml
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INemoSDKCallbacks, INotifyPropertyChanged
    {
        //同意书签名条件定时器
        DispatcherTimer consentTimer;

        //提示框（MessageBoxWindow）
        private MessageBoxWindow hintWindow;

        public VideoMeetingWindowTab()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this window's own properties, whose changes are
            // announced through OnPropertyChanged.
            DataContext = this;

            userManager = UserManager.GetInstance();
            EvManager = new EvidenceManager();
            loginManager = LoginManager.GetInstance();
            asrManager = AsrServerManager.GetInstance();
            mtgInfoManager = MeetingInfoManager.GetInstance();
            videoWindowManager = VideoWindowManager.GetInstance();
            videoMeetingManager = new VideoMeetingManager();
            voiceRecognitionListManager = VoiceRecognitionListManager.GetInstance();
            listDisplayUserInfo = new List<VideoDisplayUserInfo>();

            YgAllListData = new ObservableCollection<EvidenceItem>();
            BgAllListData = new ObservableCollection<EvidenceItem>();
            _ygListData = new ObservableCollection<EvidenceItem>();
            _bgListData = new ObservableCollection<EvidenceItem>();
            _lineList = new ObservableCollection<EvidenceColorLine>();
            InitLineList();
            EvidenceLineList = new List<PicLine>();
            Target = new JsonSocketFileMarkTarget();
            MouseList = new List<MouseInfo>();
            _ygSearchText = "";
            _bgSearchText = "";
            // The call state starts as Disconnected and only leaves it when the SDK reports a
            // call.
            mState = SDKCallState.Disconnected;

            // 消息提示 3 秒后隐藏（PopMessagePresenter.Show 设置间隔并启动）
            Timer = new DispatcherTimer();
            Timer.Tick += OnPopTimerTick;
            // Ticks every second, but only between OnWindowLoaded, which starts it, and
            // OnWindowClosing, which stops it.
            consentTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            consentTimer.Tick += TimerHandler;

            player.evidenceErrorCallback = evidenceErrorCallback;
            // PageLogicManager holds a single callback, so this assignment replaces any earlier
            // window's handler and only the newest window receives recognised words.
            PageLogicManager.GetInstance().onReciveVoiceWords = OnReciveVoiceWords;
            Closing += OnWindowClosing;
            // The listener is removed in OnWindowClosing before the meeting state is reset.
            MessageBus.MessageBus.GetInstance().AddListener(OnSocketMessage, MessageBus.MessageListenerType.MSG_LISTENER_SOCKET);
        }

        /// <summary>
        /// 本人的语音识别文字加入语音列表（可在任意线程调用）
        /// </summary>
        private void OnReciveVoiceWords(string msg)
        {
            // The handler object captures the window and the text, and BeginInvoke queues it on
            // the UI thread without making the calling thread wait.
            Dispatcher.BeginInvoke(new Action(new OwnVoiceWordsHandler { window = this, msg = msg }.Handle));
        }

        private void OnPopTimerTick(object sender, EventArgs e)
        {
            // Stopping first makes each Show produce exactly one hide, three seconds later.
            Timer.Stop();
            PopPage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 弹出消息提示，可在任意线程调用
        /// </summary>
        public void setPopMessage(string str)
        {
            Dispatcher.BeginInvoke(new Action(new PopMessagePresenter { window = this, message = str }.Show));
        }

        /// <summary>
        /// 鼠标处的工具提示，由 MouseLeave 关闭
        /// </summary>
        private void ShowTooltip(string text)
        {
            // The tooltip is created on first use and then reused; PlacementMode.Mouse places it
            // at the pointer each time it opens.
            if (tip == null)
            {
                tip = new ToolTip { Placement = PlacementMode.Mouse };
            }
            tip.Content = text;
            tip.IsOpen = true;
        }

        /// <summary>
        /// ShowDialog blocks until the box closes. If CloseHintWindow closes it from elsewhere in
        /// the meantime, hintWindow is already null when the dialog returns, so the result falls
        /// back to IDNO instead of reading the closed box.
        /// </summary>
        private MessageBoxResult ShowHintWindow(string content)
        {
            hintWindow = new MessageBoxWindow();
            hintWindow.SetContent(content);
            hintWindow.Owner = this;
            hintWindow.ShowDialog();
            MessageBoxResult result = hintWindow == null ? MessageBoxResult.IDNO : hintWindow.Result;
            hintWindow = null;
            return result;
        }

        private void CloseHintWindow()
        {
            if (hintWindow != null)
            {
                hintWindow.Close();
                hintWindow = null;
            }
        }

        /// <summary>
        /// 本版本没有单独的证据文件窗口，证据在窗口内的 player 中显示
        /// </summary>
        private void CloseFileWindow()
        {
            player.SetVisible(Visibility.Hidden);
        }

        public void ToTop()
        {
            // A minimized window has to be restored first, because Activate alone does not bring
            // it back.
            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }
            Activate();
            // Setting Topmost and then clearing it pushes the window in front of the others
            // without leaving it always on top.
            Topmost = true;
            Topmost = false;
        }

        public void SetEnterMeetingWindowHint(bool isError, string hint)
        {
            setPopMessage(hint);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // PropertyChanged is null while no binding has subscribed, so the null-conditional
            // call raises nothing in that case.
            PropertyChanged?.Invoke(this, e);
        }

        public void closeShadowWindow()
        {
            GalriRel.WriteLog("start VideoMeetingWindow  closeShadowWindow");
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
            ClearVideoWindows();
        }

        public void SetMeetintInfo(MeetingInfo mtgInfo)
        {
            // Order matters: listUsers must be set before InitVideoWindows, which reads tile marks
            // from it. InitVideoLabels then reads the Tags of those new windows. Three room users
            // give three windows tagged with their marks and three labels.
            mtgInfoManager.SetMeetingInfo(mtgInfo);
            // The meeting's participants are the room users that tiles and mute states are looked up in.
            userManager.listUsers = mtgInfo.ListRoomUser;
            // 视频区在呼叫之前按与会人员布置：呼叫的第一个布局可能在窗口 Loaded 之前到达
            ClearVideoWindows();
            InitVideoWindows();
            InitVideoLabels();
            CaptionName = mtgInfo.MtgName;
            // The backing field is written directly, so the UserName notification is raised by
            // hand on the next line.
            _userName = mtgInfo.currentName;
            OnPropertyChanged("UserName");
            // 非庭审（Source 不为 1，调解）显示笔录/协议签名
            MediationRecordVisible = mtgInfo.Source != 1;
            _mediationAgreementVisible = mtgInfo.Source != 1;
            // 调解的会议号与本方参与人
            Mediation.MediationManager.GetInstance().Init(mtgInfo.ReserveId, mtgInfo.currentId);
        }

        /// <summary>
        /// 保存会议模块并把本窗口注册为 SDK 回调；stateCb 为呼叫状态的接收方（进入会议的窗口）
        /// </summary>
        public void SetNemoSdk(NemoSdkManager sdk, NemoSdkManager.CallStateDelegate stateCb = null)
        {
            nemoManager = sdk;
            // The window itself is passed as the callback receiver, which it can be because it
            // implements INemoSDKCallbacks, along with its Dispatcher and the optional call-state
            // delegate.
            nemoManager.Init(Dispatcher, this, stateCb);
        }

        /// <summary>
        /// 对方共享的内容在单独的窗口 ScreenShareShowFrame 中显示
        /// </summary>
        private bool ShowScreenShareWindow(SDKVideoStreamInfo StreamInfo)
        {
            // One frame is reused while it is open. Its Closed handler clears ssf, so the next
            // share creates a fresh frame.
            if (ssf == null)
            {
                ssf = new ScreenShareShowFrame { Owner = this };
                ssf.Closed += (sender, e) => ssf = null;
            }
            ssf.SetVideoSource(ContentShareType.None, VideoStreamState.Received, StreamInfo.videoSourceId);
            // The SDK's video element for this source becomes the frame's content. The method
            // returns true on every path.
            ssf.VideoFrame.Child = nemoManager.GetVideoElement(StreamInfo.videoSourceId);
            ssf.Show();
            return true;
        }

        private void OnVideoStreamVideoMute(SDKVideoStreamInfo streamInfo)
        {
            // Only streams whose video state is VideoMute are handled; every other state passes
            // through untouched.
            if (streamInfo.videoState == SDKVideoState.VideoMute)
            {
                // 关闭摄像头的参会人不留最后一帧画面（覆盖窗在分屏后由 ShowVideoWindow 显示）
                videoWindowManager.GetVideoWindow(listDisplayUserInfo.Find(i => i.VideoSourceId == streamInfo.videoSourceId).UserMark).SetVideoMuteBackground();
            }
        }

        /// <summary>
        /// 获取 VideoDisplayUserInfo对象
        /// </summary>
        /// <param name="mark">用户的DN</param>
        /// <returns></returns>
        private VideoDisplayUserInfo GetDisplayInfo(string mark)
        {
           

            return null;
        }

        //这个方法的作用是为了窗体最大化时，焦点不会是上次普通化的状态
        private void ShowNormalWindow()
        {
            WindowState = WindowState.Normal;
        }

        #region 自定义标题栏的处理代码

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove is only valid while the left button is down, so plain mouse movement over
            // the title bar does nothing.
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
            ConfirmClose();
        }

        private void OnBtnMinClicked(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            GalriRel.WriteLog(string.Format("Window Loaded:[width:{0}|height:{1}]", ActualWidth, ActualHeight));

            // The consent timer, speech recognition and evidence list start only once the window
            // has loaded.
            consentTimer.Start();
            StartAsrServer();
            UpdateEvidenceList(FileStage);

            // If the window is already minimized or maximized when it loads, the matching state
            // handler runs at once.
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
            videoWindowManager.HideVideoWindow();
        }

        private void OnWindowStateMaximized()
        {
        }
        #endregion

        public void OnClose()
        {
            DisposeBrowser();
            // 窗口未显示过时 Close 不一定引发 Closing，先直接退出会议
            OnWindowClosing(this, new CancelEventArgs());
            Close();
        }

        /// <summary>
        /// 窗口关闭（关闭按钮、OnClose、重复登录）时退出会议：ResetMeetingState 挂断并清理界面，
        /// 再补上 LeaveMeeting 另有的步骤（停止语音识别，关闭文件、提示与影子窗口）
        /// </summary>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            // Closing can arrive twice (OnClose calls this directly and then Close raises it), so
            // teardown must run only once.
            if (IsClosed)
                return;
            IsClosed = true;
            // Socket messages stop reaching this window before the meeting state is torn down.
            MessageBus.MessageBus.GetInstance().DeleteListener(OnSocketMessage);
            consentTimer.Stop();
            Timer.Stop();
            ResetMeetingState();
            // The text handler is detached before Stop so that no late recognition text reaches
            // the closing window.
            if (asrManager.IsOpen)
            {
                asrManager.textEventHandler = null;
                asrManager.Stop();
                asrManager.IsOpen = false;
            }
            CloseFileAndHintWindows();
            closeShadowWindow();
            CloseSswWindow();
            PageLogicManager.GetInstance().meetingWindow = null;
            // CloseEvent fires last, after all teardown, including clearing PageLogicManager's
            // reference to this window.
            CloseEvent?.Invoke();
        }

        private void DisposeBrowser()
        {
        }

        public void OnRepeatAccountClose()
        {
            // Closes without the close button's question, through the same Closing handler, so the
            // usual closing events still fire when the account signs in elsewhere.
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

        /// <summary>
        /// 每位与会人员（含本人）一个视频窗口，Tag 为其 mark
        /// </summary>
        public void InitVideoWindows()
        {
            // One mark per listed user, the local user included, so the window count always equals
            // marks.Count.
            List<object> marks = userManager.listUsers.Select(u => (object)u.mark).ToList();
            videoWindowManager.InitVideoWindow(this, marks.Count, marks);
        }

        /// <summary>
        /// 每个视频窗口的名称条（身份 姓名）
        /// </summary>
        private void InitVideoLabels()
        {
            // Marks are read back from the window Tags, so the labels follow the same order as the
            // windows.
            List<object> marks = videoWindowManager.GetVideoWindows().Select(w => w.Tag).ToList();
            videoWindowManager.InitVideoLabel(marks.Count, marks);
        }

        public void ClearVideoWindows()
        {
            videoWindowManager.GetVideoWindows().Clear();
            BorderVideo.Child = null;
        }

        /// <summary>
        /// 重新布置视频区：有画面的视频窗口平均排列在 BorderVideo 中
        /// </summary>
        private void SpliteVideoDisplayArea(bool withExitSpeech)
        {
            // Tiles whose StreamState is None are left out. With four tiles, one of them
            // streamless, three borders go in, and the UniformGrid picks ceil(sqrt(3)) = 2 columns
            // and 2 rows.
            UniformGrid grid = new UniformGrid();
            foreach (VideoWindow window in videoWindowManager.GetVideoWindows())
            {
                if (window.StreamState == VideoStreamState.None)
                    continue;
                (window.VideoBorder.Parent as Panel)?.Children.Remove(window.VideoBorder);
                grid.Children.Add(window.VideoBorder);
            }
            BorderVideo.Child = grid;
            // 名称条与静音覆盖窗在新布局排好之后放到各自的视频窗口上
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(videoWindowManager.ShowVideoWindow));
        }

        /// <summary>
        /// 证人被传唤后显示自己的摄像头画面
        /// </summary>
        private void delayShowCamerVideo()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                VideoWindow own = videoWindowManager.GetVideoWindow(mtgInfoManager.mtgInfo.currentMark);
                // The camera element is attached only to an empty tile, so repeated calls do not
                // replace it.
                if (own != null && own.VideoBorder.Child == null)
                {
                    own.VideoBorder.Child = nemoManager.GetVideoElement4Camera(SDKCameraOrdinal.First);
                }
                // Marking the tile Received is what lets SpliteVideoDisplayArea include it,
                // because tiles in the None state are skipped.
                if (own != null && own.StreamState == VideoStreamState.None)
                {
                    own.StreamState = VideoStreamState.Received;
                }
                SpliteVideoDisplayArea(false);
                videoWindowManager.ShowVideoWindow();
            }));
        }

        /// <summary>
        /// 证人被屏蔽后去掉自己的摄像头画面
        /// </summary>
        private void delayHideCamerVideo()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                VideoWindow own = videoWindowManager.GetVideoWindow(mtgInfoManager.mtgInfo.currentMark);
                if (own != null)
                {
                    // Only the picture is removed. StreamState is left as it is, so the tile keeps
                    // its place in the grid until the layout is rebuilt.
                    own.VideoBorder.Child = null;
                }
            }));
        }

        /// <summary>
        /// 切换到视频模块
        /// </summary>
        private void OnVideoMeetingButtonClicked(object sender, RoutedEventArgs e)
        {
            windowDisplayState = VideoMeetingWindowState.InVideoWindows;
            // The evidence player shares the area with the video, so it is hidden before the grid
            // is rebuilt.
            player.SetVisible(Visibility.Hidden);
            SpliteVideoDisplayArea(false);
        }

        /// <summary>
        /// 共享桌面遮罩窗口关闭
        /// </summary>
        private void OnScreenShareWindowClosed(object sender, EventArgs e)
        {
            // The reference is dropped and ShareApply is cleared, so a new share request can be
            // made.
            ssw = null;
            ShareApply = false;
            WindowState = WindowState.Normal;
        }

        /// <summary>
        /// 申请屏幕共享：申请中 ShareApply 为真、按钮不可用；同意后由 ShareEmpowermentHandler 开始共享
        /// </summary>
        private async void OnCommentsShareClick(object sender, RoutedEventArgs e)
        {
            MeetingInfo info = mtgInfoManager.mtgInfo;
            // ShareApply is set and the button disabled before the await, so repeated clicks
            // cannot send a second request while the first is pending.
            ShareApply = true;
            DisableCommentsShare();
            Service.Model.OperationApplyModel apply = await IoContainer.Get<Service.IDataService>().OperationApply(info.ReserveId, info.currentId, "share");
            // A null reply rolls back both flags and reports the failure.
            if (apply == null)
            {
                ShareApply = false;
                EnableCommentsShare();
                setPopMessage("屏幕共享申请失败，请稍后再试！");
                return;
            }
            // The empowerment id is kept for matching the later approval. The button stays
            // disabled until that approval arrives.
            ShareEmpowermentId = apply.EmpowermentId;
            setPopMessage("屏幕共享申请已发送，请等待同意。");
        }

        private void SortVideoDisplayOrder()
        {
        }
    }
}
