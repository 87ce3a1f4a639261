/*
 * The window hosts the login pages and drives the client's lifecycle. On load it registers
 * services, checks the server for a newer client version on a worker thread, and, if there is
 * none, wires every login page's events and navigates to the main page. A finished login
 * (Page_AccountLogin_Skip_Guide) starts the heartbeat and signalling socket, hides this window and
 * shows a meeting list; picking a meeting runs CallRemoteMeeting, which shows a waiting window,
 * joins on the server and places a Nemo SDK call under a timeout. The flags
 * isInEnterMeetingWindow, IsInVideoWindow, isEnterMeetingWindowClose and isAccountRepeated are
 * read by the call-state, close, heartbeat and socket handlers to decide what to tear down. A lost
 * connection brings this window back, while close paths end in MainWindowClose, which exits the
 * process.
 */
using SelriLia.CSSocket;
using SelriLia.Enum;
using SelriLia.Guide;
using SelriLia.Log;
using SelriLia.Login;
using SelriLia.LoginPage;
using SelriLia.Meeting;
using SelriLia.MeetingList;
using SelriLia.OperationMonitor;
using SelriLia.Platform.Nemo;
using SelriLia.Security;
using SelriLia.src.Common;
using SelriLia.src.Managers.AsrWebSocket;
using SelriLia.src.Managers.Page;
using SelriLia.HeartBeat;
using SelriLia.Service;
using SelriLia.Service.Model;
using SelriLia.SystemInfo;
using SelriLia.User;
using NemoSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace SelriLia
{
	public partial class MainLoginWindow : Window
	{
		/// <summary>
		/// Win32 WM_CLOSE message id (0x0010), which ChechKillAsrExe sends to the
		/// speech-recognition window before killing its process.
		/// </summary>
		private const int WM_CLOSE = 16;

		private bool isConnected;

		/// <summary>
		/// Set by the first MainWindowClose call, so later calls from the other close handlers
		/// return at once.
		/// </summary>
		private bool isMainClose;

		private int heartBeatLostCount;

		/// <summary>
		/// True from Connected until the video window closes; decides whether the lost-connection
		/// and repeated-account paths must close the video window.
		/// </summary>
		private bool IsInVideoWindow;

		/// <summary>
		/// When set, the lost-connection and repeated-account handlers close guidePage first.
		/// </summary>
		private bool IsInGuideWindow;

		private bool heartBeatPolling;

		/// <summary>
		/// Set when the waiting window closes; CallRemoteMeeting checks it after its awaits so a
		/// cancelled entry does not go on to build the video window.
		/// </summary>
		private bool isEnterMeetingWindowClose;

		/// <summary>
		/// Once set, OnVideoWindowClosed skips the end window and leaves the exit to the
		/// repeated-account prompt.
		/// </summary>
		private bool isAccountRepeated;

		/// <summary>
		/// True while the waiting window is open and the call has not connected; OnCallStateChanged
		/// ignores states outside this span and OnEnterMeetingWindowClosed only tears the call down
		/// inside it.
		/// </summary>
		private bool isInEnterMeetingWindow;

		private ErrorHintWindow errorHintWindow;

		private MeetingListPage mtgListPage;

		private GuidePage guidePage;

		private EndWindow endWindow;

		private VideoMeetingWindowTab videoWindow;

		private EnterMeetingWindowTab enterMtgWindow;

		private CSSocketService socket;

		private LoginManager loginManager;

		private NemoSdkManager nemoManager;

		private LoginPageManager pageManager;

		private MeetingInfoManager mtgInfoManager;

		private SDKCallState callState;

		private OperationMonitor.OperationMonitor operationMonitor;

		/// <summary>
		/// The three cache paths are built in the constructor and resolve to
		/// BaseDirectory\CloudCache\cache.dat.
		/// </summary>
		private readonly string CACHE_Folder;

		private readonly string CACHE_PATH;

		private readonly string CACHE_File;

		/// <summary>
		/// 入会连接超时（秒）
		/// </summary>
		private const int CONNECT_TIMEOUT = 30;

		private MessageBoxWindow hintWindow;

		/// <summary>
		/// Created anew for each entry attempt; whether it is enabled also tells OnCallStateChanged
		/// if a Disconnected still counts as an entry failure.
		/// </summary>
		private DispatcherTimer connectTimer;

		private IDataService dataService;

		/// <summary>
		/// Filled by CheckNewVersion only when a newer version is found; ShowUpdateTip and
		/// StartAutoUpdate read it.
		/// </summary>
		private JsonVersionInfo versionInfo;

		public MainLoginWindow()
		{
			InitializeComponent();
			CACHE_Folder = "CloudCache";
			CACHE_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CACHE_Folder);
			CACHE_File = Path.Combine(CACHE_PATH, "cache.dat");
			// Selects AES as the SystemInfo encryption type before the window loads.
			InitSystemInfo();
		}

		/// <summary>
		/// 启动顺序：版本检查 → 服务器配置 → 登记服务 → 登录页面 → 各单例
		/// </summary>
		private async void OnWindowLoaded(object sender,RoutedEventArgs e)
		{
			// The data service and login manager are registered and assigned first, because
			// CheckNewVersion uses both.
			dataService = new DataService();
			IoContainer.Register<IDataService>(dataService);
			IoContainer.Register(LoginManager.GetInstance());
			loginManager = LoginManager.GetInstance();
			// ClientVersion is the assembly version string, which CheckNewVersion parses and
			// compares with the server's.
			ClientInfo.ClientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// The check blocks on HTTP, so it runs on the thread pool; when it finds an update,
			// the page wiring below is skipped and only the update prompt remains.
			if (await Task.Run(() => CheckNewVersion()))
			{
				ShowUpdateTip();
				return;
			}
			SystemInfoHelper.InitServerInfo();
			pageManager = LoginPageManager.GetInstance();
			pageManager.Main = this;
			// Each page's navigation, close and title-bar drag events are routed here, so all
			// pages work inside the single PageFrame.
			for (int i = 0; i < pageManager.GetPageNumber(); i++)
			{
				BasePage page = pageManager.GetPage(i);
				page.PageChangeEvent += OnPageChange;
				page.CloseEvent += OnPageClose;
				page.TitleBarMouseMoveEvent += OnPageTitleBarMouseMove;
			}
			// The cast requires the page at Page_AccountLogin to be a LoginAccountPage; any other
			// type would throw here.
			LoginAccountPage accountPage = (LoginAccountPage)pageManager.GetPage((int)PageIndex.Page_AccountLogin);
			Activated += accountPage.OnListenerActivatedHandler;
			Deactivated += accountPage.OnListenerDeactivatedHandler;
			StateChanged += accountPage.OnListenerStateChangedHandler;
			PageFrame.Navigate(pageManager.GetMainPage());
			mtgInfoManager = MeetingInfoManager.GetInstance();
			nemoManager = NemoSdkManager.GetInstance();
			socket = CSSocketService.GetInstance();
			// Socket messages arrive off the UI thread; OnSocketMessage posts them to the
			// dispatcher.
			MessageBus.MessageBus.GetInstance().AddListener(OnSocketMessage,MessageBus.MessageListenerType.MSG_LISTENER_SOCKET);
			operationMonitor = OperationMonitor.OperationMonitor.GetInstance();
			// The list loads on a worker thread; an expired token sends the user back to login.
			MeetingListManager.GetInstance().TokeninvalidEvent += () => Dispatcher.BeginInvoke((Action)HandleConnectionLost);
			// AI语音识别：激活检测后连接websocket代理（阻塞的http请求放在后台），退出时MainWindowClose停止
			Task.Run(() => AsrWebSocketService.GetInstance().initSocketService());
		}

		/// <summary>
		/// 服务器版本比本机新时返回 true（在后台线程运行）
		/// </summary>
		private bool CheckNewVersion()
		{
			// Any exception or missing data counts as no update, so a failed check never stops
			// startup.
			try
			{
				// Without a client token no version request is made and startup continues.
				if (!loginManager.GetClientToken())
				{
					return false;
				}
				// Blocking on Result is done here because the caller already runs this method on a
				// worker thread; on the UI thread it would stall the window.
				Response<JsonVersionInfo> resp = dataService.GetVersionInfo().Result;
				if (resp == null || resp.Code != 200 || resp.Data == null)
				{
					return false;
				}
				if (!Version.TryParse(resp.Data.latestVersion, out Version latest) || latest <= Version.Parse(ClientInfo.ClientVersion))
				{
					return false;
				}
				versionInfo = resp.Data;
				return true;
			}
			catch (Exception ex)
			{
				GalriRel.WriteLog("版本检查失败：" + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 更新是强制的：关闭提示即退出，选“是”时先启动升级程序
		/// </summary>
		private void ShowUpdateTip()
		{
			// The main window is hidden while the prompt is open; the prompt has no owner, so it
			// is centred on screen.
			Hide();
			MessageBoxWindow tip = new MessageBoxWindow();
			tip.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			tip.SetContent("发现新版本 " + versionInfo.latestVersion + "，需要更新后才能使用。是否现在更新？");
			tip.Closed += OnUpdateTipWindowClosed;
			tip.Show();
		}

		/// <summary>
		/// 启动 AutoUpdate\BelsaRia.exe，参数顺序见 README：下载地址、最新版本、当前版本、窗口标题
		/// </summary>
		private void StartAutoUpdate()
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdate", "BelsaRia.exe");
			string args = string.Join(" ", new[] { versionInfo.updateURL, versionInfo.latestVersion, ClientInfo.ClientVersion, "SelriLia" }.Select(a => "\"" + a + "\""));
			try
			{
				// The working directory is the AutoUpdate folder; a launch failure is only logged,
				// and the caller still closes the app.
				Process.Start(new ProcessStartInfo(exe, args) { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false });
			}
			catch (Exception ex)
			{
				GalriRel.WriteLog("启动升级程序失败：" + ex.Message);
			}
		}

		private void OnPageChange(object sender,PageChangeEventArgs e)
		{
			// This index marks a finished login: heartbeat and signalling start, and the meeting
			// list takes over from this window.
			if (e.Index == PageIndex.Page_AccountLogin_Skip_Guide)
			{
				StartHeartBeat();
				// 登录后连接信令服务器（账号取自 LoginManager），退出时 MainWindowClose 停止
				socket.StartSocket();
				Hide();
				// A meeting list left from an earlier session is closed before a new one is
				// created and subscribed.
				mtgListPage?.Close();
				mtgListPage = new MeetingListPage();
				mtgListPage.CloseEvent += OnMtgListPageClosed;
				mtgListPage.EnterMeetingEvent += OnEnterMeeting;
				mtgListPage.Show();
				return;
			}
			// 窗口激活时的请求只在账号页已显示时生效，不把用户从人脸页拉回
			if (e.FromListener && PageFrame.Content != pageManager.GetPage((int)PageIndex.Page_AccountLogin))
			{
				return;
			}
			// Any other request navigates this window's frame to the page with that index.
			PageFrame.Navigate(pageManager.GetPage((int)e.Index));
		}

		/// <summary>
		/// 登录后的心跳：断网或令牌失效回到登录页，账号重复登录退出
		/// </summary>
		private void StartHeartBeat()
		{
			HeartBeatManager heartBeat = HeartBeatManager.GetInstance();
			// Removing before adding keeps a single subscription when the user logs in again after
			// a lost connection.
			heartBeat.Event -= OnHeartBeatEvent;
			heartBeat.Event += OnHeartBeatEvent;
			heartBeat.Start();
		}

		private void OnHeartBeatEvent(HeartBeatArgs e)
		{
			switch (e.eventType)
			{
				case HeartBeatEvent.HeartBeatLost:
				case HeartBeatEvent.TokenInvalid:
					// The heartbeat is stopped before returning to login so no further lost events
					// arrive while the hint is shown.
					HeartBeatManager.GetInstance().Stop();
					HandleConnectionLost();
					break;
				case HeartBeatEvent.AccountRepeated:
					// The flag is set before handling so OnVideoWindowClosed skips the end window.
					isAccountRepeated = true;
					HandleAccountRepeatedAndStopSocket();
					break;
				default:
					GalriRel.WriteLog("心跳恢复");
					break;
			}
		}

		/// <summary>
		/// 信令：账号在别处登录时退出，网络断开时回到登录页（在 Socket 线程上收到）
		/// </summary>
		private void OnSocketMessage(MessageBus.MessageArgs args)
		{
			if (args.msgType == MessageBus.MessageType.MSG_Socket_ACCOUNT_REPEATED_LOGIN)
			{
				// Both handlers touch windows, so they are posted to the UI dispatcher instead of
				// running on the socket thread.
				Dispatcher.BeginInvoke(new Action(() =>
				{
					isAccountRepeated = true;
					HandleAccountRepeatedAndStopSocket();
				}));
			}
			else if (args.msgType == MessageBus.MessageType.MSG_Socket_NetworkDisconnected)
			{
				Dispatcher.BeginInvoke(new Action(HandleConnectionLost));
			}
		}

		private void OnPageTitleBarMouseMove(object sender,PageTitleBarMouseMoveEventArgs e)
		{
			// WPF's DragMove throws unless the left button is down, so move events are filtered
			// here.
			if (Mouse.LeftButton == MouseButtonState.Pressed)
			{
				DragMove();
			}
		}

		private void OnEnterMeeting(string meetingId)
		{
			MeetingInfo info = MeetingListManager.GetInstance().GetMeetingInfoById(meetingId);
			// An id not found in the current meeting list is ignored.
			if (info != null)
			{
				ShowEnterMeetingWindow(loginManager.GetLoginMethod(),info);
			}
		}

		/// <summary>
		/// 进入会议：等待窗口 → 当前用户的会议信息 → 加入 → 会议窗口与呼叫（超时见 connectTimer）
		/// </summary>
		private async void CallRemoteMeeting(LoginMethod method,MeetingInfo mtgInfo)
		{
			enterMtgWindow = new EnterMeetingWindowTab();
			enterMtgWindow.SetMeetingName(mtgInfo.MtgName);
			enterMtgWindow.SetHint(false,"正在进入…");
			enterMtgWindow.WindowSkipEvent += OnEnterMeetingWindowSkip;
			enterMtgWindow.Closed += OnEnterMeetingWindowClosed;
			// Both flags are reset per attempt so a previous attempt's close cannot cancel this
			// one.
			isEnterMeetingWindowClose = false;
			isInEnterMeetingWindow = true;
			mtgListPage?.Hide();
			enterMtgWindow.Show();

			string account = loginManager.GetAccount();
			string idCard = loginManager.GetIdCard();
			// Build combines the list entry with the current user's meeting info fetched for this
			// account; a null result skips the join and shows the failure hint.
			MeetingInfo info = await Task.Run(() => MeetingInitializer.Build(mtgInfo,dataService.GetMeetingInfo(account).Result,account,idCard));
			bool joined = info != null && await Task.Run(() => dataService.JoinMeeting(info.ReserveId,info.currentId));
			// The awaits above yield to the UI thread, so the user may have closed the waiting
			// window meanwhile; then nothing more is set up.
			if (isEnterMeetingWindowClose)
			{
				return;
			}
			if (!joined)
			{
				enterMtgWindow.SetHint(true,"获取庭审信息失败，请稍后重试");
				return;
			}
			// From here mtgInfoManager holds the joined meeting, which OnEnterMeetingWindowClosed
			// and OnVideoWindowClosed read to quit it on the server.
			mtgInfoManager.SetMeetingInfo(info);

			// The video window is built and wired now but only shown when the call reports
			// Connected.
			videoWindow = new VideoMeetingWindowTab();
			videoWindow.CloseEvent += OnVideoWindowClose;
			videoWindow.ClosedEvent += OnVideoWindowClosed;
			videoWindow.AccountRepeatedEvent += OnVideoAccountRepeated;
			videoWindow.ExceptionHandlingEvent += OnVideoWindowException;
			videoWindow.onNetworkDisconnected = OnVideoNetworkDisconnected;
			// SetNemoSdk runs nemoManager.Init with this window as the SDK callbacks and
			// OnCallStateChanged as the call-state receiver.
			videoWindow.SetNemoSdk(nemoManager,OnCallStateChanged);
			videoWindow.SetMeetintInfo(info);
			PageLogicManager.GetInstance().meetingWindow = videoWindow;

			// If no Connected arrives within CONNECT_TIMEOUT seconds, the tick reports a network
			// error.
			connectTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(CONNECT_TIMEOUT) };
			connectTimer.Tick += OnTimerAccountErrorHint;
			connectTimer.Start();
			// The call details are kept in a static field; a null PlatInfo leaves the number and
			// password null.
			NemoSdkManager.callInfo = new NemoSdkManager.NemoSdkCallInfo
			{
				userId = info.currentId,
				userDisName = info.GetCurrentUserDisName(),
				ainemoNumber = info.PlatInfo?.ainemoNumber,
				ainemoPassword = info.PlatInfo?.ainemoPassword
			};
			nemoManager.Call(NemoSdkManager.callInfo,SDKCallMode.AudioVideo);
		}

		private void OnCallStateChanged(SDKCallState state,SDKError error)
		{
			// Every state is recorded in callState, even outside the entry span.
			callState = state;
			if (!isInEnterMeetingWindow)
			{
				return;
			}
			if (state == SDKCallState.Connected)
			{
				connectTimer?.Stop();
				isInEnterMeetingWindow = false;
				IsInVideoWindow = true;
				// 庭审时间：接通时刻，结束时补上结束时刻
				mtgInfoManager.meetingTime = TimeUtils.GetDateStringHMS(DateTime.Now);
				// Closing the waiting window after isInEnterMeetingWindow is cleared makes
				// OnEnterMeetingWindowClosed return early instead of ending the call.
				enterMtgWindow?.Close();
				videoWindow.Show();
			}
			// Only the first Disconnected fails the entry: the hang-up in OnEnterMeetingError is
			// answered with Disconnected again, which would fail it once more.
			else if (state == SDKCallState.Disconnected && connectTimer.IsEnabled)
			{
				OnEnterMeetingError(error);
			}
		}

		/// <summary>
		/// 入会失败：停止计时、挂断，在等待窗口显示原因；用户关闭等待窗口后回到会议列表
		/// </summary>
		private void OnEnterMeetingError(SDKError error)
		{
			connectTimer?.Stop();
			nemoManager?.Hangup();
			// The timeout passes NetworkError and gets the network hint; any other SDKError shows
			// up by its enum name.
			string hint = error == SDKError.NetworkError ? "连接失败，请检查网络后重试" : "进入庭审失败（" + error + "）";
			GalriRel.WriteLog(hint);
			// The waiting window stays open with the hint; closing it runs
			// OnEnterMeetingWindowClosed, which cleans up and shows the list.
			enterMtgWindow?.SetHint(true,hint);
		}

		/// <summary>
		/// 等待窗口在连接成功前被关闭（取消或失败）：收起会议窗口，退出会议，回到列表
		/// </summary>
		private void OnEnterMeetingWindowClosed(object sender,EventArgs e)
		{
			// Set before the span check so an in-flight CallRemoteMeeting stops after its awaits,
			// even when the window closes early.
			isEnterMeetingWindowClose = true;
			// After Connected this window is closed on purpose, and the check keeps that close
			// from ending the meeting.
			if (!isInEnterMeetingWindow)
			{
				return;
			}
			isInEnterMeetingWindow = false;
			connectTimer?.Stop();
			// videoWindow exists only after a successful join, so only then is the meeting quit on
			// the server.
			if (videoWindow != null)
			{
				// The call may still be connecting; the window's own teardown hangs up a connected one only.
				nemoManager.Hangup();
				videoWindow.OnClose();
				videoWindow = null;
				MeetingInfo info = mtgInfoManager.GetMeetingInfo();
				// The quit request runs on a worker thread without awaiting, so the list reappears
				// at once.
				Task.Run(() => dataService.QuitMeeting(info.ReserveId,info.currentId));
			}
			mtgListPage?.Show();
		}

		/// <summary>
		/// 结果按钮（PictureWindow）：此版本没有对应窗口，关闭等待窗口
		/// </summary>
		private void OnEnterMeetingWindowSkip(WindowSkipEventArgs e)
		{
			enterMtgWindow?.Close();
		}

		private void OnVideoWindowClose()
		{
			IsInVideoWindow = false;
		}

		/// <summary>
		/// 庭审结束（会议窗口确认退出）：退出会议并显示结束窗口
		/// </summary>
		private void OnVideoWindowClosed(bool isClose)
		{
			IsInVideoWindow = false;
			MeetingInfo info = mtgInfoManager.GetMeetingInfo();
			// The server quit is sent whenever a meeting is known, including after a repeated
			// account.
			if (info != null)
			{
				Task.Run(() => dataService.QuitMeeting(info.ReserveId,info.currentId));
			}
			if (isAccountRepeated || info == null)
			{
				return;
			}
			// A null participant list gives empty name strings.
			List<RoomUser> users = info.ListRoomUser ?? new List<RoomUser>();
			endWindow = new EndWindow();
			endWindow.SetName(info.MtgName);
			endWindow.SetNumber(info.ReserveId);
			endWindow.SetStartTime(TimeUtils.GetDateTimeFromGMT(info.startTimeGMT));
			// meetingTime holds the connect time set in OnCallStateChanged; appending "-" and the
			// current time turns it into a start–end range.
			mtgInfoManager.meetingTime += "-" + TimeUtils.GetDateStringHMS(DateTime.Now);
			endWindow.SetTime(mtgInfoManager.meetingTime);
			// Judges are the host-group users joined with "、"; the other names are all users who
			// are neither hosts nor the current user.
			endWindow.SetJudgeName(string.Join("、",users.Where(u => u.group == RoleGroup.Group_Host).Select(u => u.name)));
			endWindow.SetClientName(info.GetCurrentUserDisName());
			endWindow.SetOtherName(string.Join("、",users.Where(u => u.group != RoleGroup.Group_Host && !u.IsCurrent).Select(u => u.name)));
			endWindow.Closed += OnEndWindowClosed;
			endWindow.Show();
		}

		private void OnVideoWindowException()
		{
			GalriRel.WriteLog("会议窗口异常，返回会议列表");
			// OnClose runs only if the call had connected; the list is shown either way.
			if (IsInVideoWindow)
			{
				IsInVideoWindow = false;
				videoWindow.OnClose();
			}
			mtgListPage?.Show();
		}

		private void OnVideoAccountRepeated()
		{
			isAccountRepeated = true;
			HandleAccountRepeated();
		}

		private void OnVideoNetworkDisconnected(HeartBeatArgs e)
		{
			HandleConnectionLost();
		}

		/// <summary>
		/// 退出登录：服务端登出，停止心跳与操作监听（网络断开时不调用）
		/// </summary>
		private void OnLogout()
		{
			// A failed server logout is logged and local shutdown continues.
			try
			{
				loginManager?.Logout();
			}
			catch (Exception ex)
			{
				GalriRel.WriteLog("登出失败：" + ex.Message);
			}
			HeartBeatManager.GetInstance().Stop();
			operationMonitor?.Stop();
			operationMonitor?.EmptyRemoteOperationQueue();
		}

		/// <summary>
		/// 关闭本地语音识别程序：进程名取自配置 asr.exe.name，先发 WM_CLOSE，再结束仍在运行的进程
		/// </summary>
		private void ChechKillAsrExe()
		{
			// An empty or missing config value means there is nothing to close.
			string name = SystemConfig.getInstance().getKeyContent("asr.exe.name");
			if (string.IsNullOrEmpty(name))
			{
				return;
			}
			// FindWindow matches by window title with no class; the same value is then used as the
			// process name, which Process.GetProcessesByName expects without the .exe extension.
			nint hwnd = FindWindow(null,name);
			if (hwnd != 0)
			{
				SendMessage(hwnd,WM_CLOSE,0,0);
			}
			// Matching processes are killed even after WM_CLOSE was sent; a failure for one is
			// logged and the rest are still tried.
			foreach (Process process in Process.GetProcessesByName(name))
			{
				try
				{
					process.Kill();
				}
				catch (Exception ex)
				{
					GalriRel.WriteLog("结束语音识别程序失败：" + ex.Message);
				}
			}
		}

		/// <summary>
		/// 模态是/否提示框，所有者为当前可见的窗口
		/// </summary>
		private MessageBoxResult ShowHintWindow(string content)
		{
			hintWindow = new MessageBoxWindow();
			hintWindow.SetContent(content);
			// Owner priority is this window if visible, then the video window, then the meeting
			// list; with none visible the box is centred on screen.
			Window owner = IsVisible ? this : (videoWindow != null && videoWindow.IsVisible) ? videoWindow : (mtgListPage != null && mtgListPage.IsVisible) ? (Window)mtgListPage : null;
			if (owner != null)
			{
				hintWindow.Owner = owner;
			}
			else
			{
				hintWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			}
			// ShowDialog blocks while pumping messages; keeping the box in hintWindow lets a
			// posted HandleConnectionLost close it through CloseHintWindow.
			hintWindow.ShowDialog();
			MessageBoxResult result = hintWindow.Result;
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

		[DllImport("user32.dll",EntryPoint = "SendMessageA")]
		public static extern int SendMessage(nint hwnd,int wMsg,int wParam,int lParam);

		[DllImport("User32.dll",EntryPoint = "FindWindow")]
		private static extern nint FindWindow(string lpClassName,string lpWindowName);

		private void InitSystemInfo()
		{
			SystemInfo.SystemInfo.encyyptType = EncryptType.AES;
		}

		private void OnUpdateTipWindowClosed(object obj,EventArgs e)
		{
			// Only IDYES starts the updater; any other result, including closing the box, just
			// exits.
			if ((obj as MessageBoxWindow)?.Result == MessageBoxResult.IDYES)
			{
				StartAutoUpdate();
			}
			MainWindowClose(false);
		}

		private void OnTimerAccountErrorHint(object sender,EventArgs e)
		{
			// Stopping the timer before reporting makes OnCallStateChanged treat the Disconnected
			// that follows the hang-up as already handled.
			connectTimer?.Stop();
			OnEnterMeetingError(SDKError.NetworkError);
		}

		private void MainWindowClose(bool isLostConnection = false)
		{
			try
			{
				if (isMainClose)
				{
					return;
				}
				AsrWebsocketImp.GetInstance().stop();
				isMainClose = true;
				// After a lost connection the server logout is skipped; the rest of the teardown
				// runs either way.
				if (!isLostConnection)
				{
					OnLogout();
				}
				// A call still connecting is hung up before the SDK logs out and shuts down.
				if (nemoManager != null && nemoManager.GetCallState() == SDKCallState.Connecting)
				{
					nemoManager.Hangup();
				}
				ChechKillAsrExe();
				nemoManager?.Logout();
				nemoManager?.Shutdown();
				// The socket is ended only while it is still connected.
				if (socket != null && socket.IsConnect())
				{
					socket.EndRecvMsg();
					socket.StopSocket();
					socket = null;
				}
				GalriRel.WriteLog("程序正常退出！");
				// Logs are uploaded unless App.IsManaralQuit is set.
				if (!App.IsManaralQuit)
				{
					CommonCore.UploadLogInfo();
				}
				// Environment.Exit ends the process on both the normal and the exception path.
				Environment.Exit(0);
			}
			catch (Exception ex)
			{
				GalriRel.WriteLog($"程序异常退出！{ex.Message}{Environment.NewLine}{ex.StackTrace}");
				if (!App.IsManaralQuit)
				{
					CommonCore.UploadLogInfo();
				}
				Environment.Exit(0);
			}
		}

		/// <summary>
		/// These close handlers all call MainWindowClose(false), which logs out on the server and
		/// exits the process.
		/// </summary>
		private void OnGuidePageCloseEvent(object sender,EventArgs e)
		{
			MainWindowClose(false);
		}

		private void OnPageClose(object sender,PageCloseEvnetArgs e)
		{
			MainWindowClose(false);
		}

		private void OnWindowClosed(object sender,EventArgs e)
		{
			MainWindowClose(false);
		}

		private void OnMtgListPageClosed()
		{
			MainWindowClose(false);
		}

		private void ShowEnterMeetingWindow(LoginMethod method,MeetingInfo mtgInfo)
		{
			CallRemoteMeeting(method,mtgInfo);
		}

		private void OnEndWindowClosed(object sender,EventArgs e)
		{
			MainWindowClose(false);
		}

		private string DeleteSignedFile(string path,string suffixName)
		{
			// Returns a comma-terminated list of deleted names from path and all subfolders, e.g.
			// "a.log,b.log," for suffixName "log".
			string deletedNames = string.Empty;
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				FileSystemInfo[] fileSystemInfos = directoryInfo.GetFileSystemInfos();
				for (int i = 0; i < fileSystemInfos.Length; i++)
				{
					FileSystemInfo fileSystemInfo = fileSystemInfos[i];
					if (fileSystemInfo is DirectoryInfo)
					{
						deletedNames += DeleteSignedFile(fileSystemInfo.FullName,suffixName);
					}
					else if (fileSystemInfo.Name.Substring(fileSystemInfo.Name.LastIndexOf(".") + 1) == suffixName)
					{
						// The file is deleted under the folder being scanned, which for subfolders
						// is the recursive call's path.
						File.Delete(path + "\\" + fileSystemInfo.Name);
						deletedNames = deletedNames + fileSystemInfo.Name + ",";
					}
				}
			}
			catch (Exception ex)
			{
				// An error ends the scan of that folder only; the names deleted so far are still
				// returned to the caller.
				GalriRel.WriteLog(ex.StackTrace);
			}
			return deletedNames;
		}

		/// <summary>
		/// Sets the flag on videoWindow first when there is one (none yet on the meeting list).
		/// While the enter-meeting window is open, nothing else happens.
		/// </summary>
		private void HandleAccountRepeated()
		{
			if (videoWindow != null)
			{
				videoWindow.isAccountRepeated = true;
			}
			if (!isInEnterMeetingWindow)
			{
				if (IsInGuideWindow)
				{
					guidePage.OnRepeatGuideClose();
				}
				if (IsInVideoWindow)
				{
					videoWindow.OnRepeatAccountClose();
				}
				// Only a Yes answer exits; any other answer leaves the app where it is.
				if (ShowHintWindow("账号已在另一台电脑登录，存在账号密码泄露风险。请联系管理员。") == MessageBoxResult.IDYES)
				{
					// Passing true makes MainWindowClose skip the server logout.
					MainWindowClose(true);
				}
			}
		}

		private void HandleAccountRepeatedAndStopSocket()
		{
			// Unlike HandleAccountRepeated, this stops the signalling socket and neither checks
			// the waiting-window span nor flags the video window.
			if (socket != null && socket.IsConnect())
			{
				socket.EndRecvMsg();
				socket.StopSocket();
			}
			if (IsInGuideWindow)
			{
				guidePage.OnRepeatGuideClose();
			}
			if (IsInVideoWindow)
			{
				videoWindow.OnRepeatAccountClose();
			}
			if (ShowHintWindow("账号已在另一台电脑登录，存在账号密码泄露风险。请联系管理员。") == MessageBoxResult.IDYES)
			{
				MainWindowClose(true);
			}
		}

		private void HandleConnectionLost()
		{
			// Closing an open hint box first ends its ShowDialog, so only the lost-connection
			// prompt remains.
			CloseHintWindow();
			// 信令连接随登录一起结束，重新登录时按新的账号连接
			socket?.EndRecvMsg();
			socket?.StopSocket();
			if (IsInGuideWindow)
			{
				if (guidePage != null)
				{
					guidePage.OnRepeatGuideClose();
				}
				IsInGuideWindow = false;
			}
			if (guidePage != null)
			{
				// guidePage is reset even when it was not being shown.
				guidePage.OnGuidePageReset();
			}
			if (IsInVideoWindow)
			{
				try
				{
					// A failing video-window teardown is logged so the return to login still
					// happens.
					videoWindow.OnClose();
				}
				catch (Exception ex)
				{
					GalriRel.WriteLog(ex.ToString());
				}
				IsInVideoWindow = false;
			}
			GalriRel.WriteLog("网络连接已断开，返回登录页面");
			// Only Yes brings the login window back; logging in again goes through OnPageChange,
			// which restarts the heartbeat and socket.
			if (ShowHintWindow("网络连接已断开，请重新登录。") == MessageBoxResult.IDYES)
			{
				// The list of the lost session gives way to the login page.
				mtgListPage?.Hide();
				Show();
			}
		}
	}
}
