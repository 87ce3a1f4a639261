using SelriLia.CSSocket;
using SelriLia.Enum;
using SelriLia.Guide;
using SelriLia.Log;
using SelriLia.Login;
using SelriLia.Login.CaseLogin;
using SelriLia.Login.Function;
using SelriLia.Login.RemoteParam;
using SelriLia.Login.WebsocketMeeting;
using SelriLia.LoginPage;
using SelriLia.Meeting;
using SelriLia.Meeting.Annex;
using SelriLia.Meeting.MeetingInitializer;
using SelriLia.MeetingList;
using SelriLia.Message;
using SelriLia.OperationMonitor;
using SelriLia.Platform.Nemo;
using SelriLia.Security;
using SelriLia.src.Common;
using SelriLia.src.Managers.AsrWebSocket;
using SelriLia.SystemInfo;
using SelriLia.Timer;
using SelriLia.Update;
using SelriLia.Upgrade;
using SelriLia.User;
using NemoSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace SelriLia
{
	public partial class MainLoginWindow : Window
	{
		private const int WM_CLOSE = 16;

		private bool isConnected;

		private bool isMainClose;

		private int heartBeatLostCount;

		private bool IsInVideoWindow;

		private bool IsInGuideWindow;

		private bool heartBeatPolling;

		private bool isEnterMeetingWindowClose;

		private bool isAccountRepeated;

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

		private readonly string CACHE_Folder;

		private readonly string CACHE_PATH;

		private readonly string CACHE_File;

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
			MainWindowClose(false);
		}

		private void OnTimerAccountErrorHint(object sender,EventArgs e)
		{
			OnEnterMeetingError(SDKError.SDK_ERR_CONNECT_FAILED);
		}

		/// <summary>
		/// Central shutdown path; every close handler routes here. Always ends the process via
		/// Environment.Exit(0), on success and on failure alike.
		/// </summary>
		private void MainWindowClose(bool isLostConnection = false)
		{
			try
			{
				// Guards re-entry: several close events can fire during teardown, and the flag
				// makes only the first call run the sequence.
				if (isMainClose)
				{
					return;
				}
				AsrWebsocketImp.GetInstance().stop();
				// Set only after the ASR socket stop, so an exception from that stop leaves the
				// flag false and goes straight to the catch.
				isMainClose = true;
				// When the connection is lost, the logout call is skipped; only the local SDK
				// logout below still runs.
				if (!isLostConnection)
				{
					OnLogout();
				}
				// An active incoming call is hung up before the SDK logout and shutdown that
				// follow.
				if (nemoManager.GetCallState() == SDKCallState.SDKCALL_STATE_CALLIN)
				{
					nemoManager.Handup();
				}
				ChechKillAsrExe();
				nemoManager.Logout();
				nemoManager.Shutdown();
				// The socket is only stopped and cleared when still connected; otherwise the
				// reference is left as is.
				if (socket.IsConnect())
				{
					socket.EndRecvMsg();
					socket.StopSocket();
					socket = null;
				}
				GalriRel.WriteLog("程序正常退出！");
				// Logs are uploaded unless App.IsManaralQuit is set, on both the normal and the
				// exception path.
				if (!App.IsManaralQuit)
				{
					CommonCore.UploadLogInfo();
				}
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

		/// <summary>
		/// Recursively deletes files whose text after the last dot equals suffixName and returns
		/// their names joined with commas, each followed by one. A name with no dot is compared
		/// whole. Any exception stops the walk, is logged, and returns what was collected so far.
		/// </summary>
		private string DeleteSignedFile(string path,string suffixName)
		{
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
						// Names from subfolders are appended before this folder's remaining files.
						deletedNames += DeleteSignedFile(fileSystemInfo.FullName,suffixName);
					}
					else if (fileSystemInfo.Name.Substring(fileSystemInfo.Name.LastIndexOf(".") + 1) == suffixName)
					{
						File.Delete(path + "\\" + fileSystemInfo.Name);
						deletedNames = deletedNames + fileSystemInfo.Name + ",";
					}
				}
			}
			catch (Exception ex)
			{
				string stackTrace = ex.StackTrace;
				GalriRel.WriteLog(stackTrace);
			}
			return deletedNames;
		}

		/// <summary>
		/// Sets the flag on videoWindow before anything else, so videoWindow must be non-null here.
		/// While the enter-meeting window is open, nothing else happens.
		/// </summary>
		private void HandleAccountRepeated()
		{
			videoWindow.isAccountRepeated = true;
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
				if (ShowHintWindow("账号已在另一台电脑登录，存在账号密码泄露风险。请联系管理员。") == MessageBoxResult.IDYES)
				{
					// Passes true so shutdown skips the logout call for the repeated account.
					MainWindowClose(true);
				}
			}
		}

		/// <summary>
		/// Same as HandleAccountRepeated, but first stops the socket and ignores the enter-meeting
		/// window state.
		/// </summary>
		private void HandleAccountRepeatedAndStopSocket()
		{
			if (socket.IsConnect())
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

		/// <summary>
		/// Unlike the repeated-account paths, this returns to the login window instead of exiting.
		/// </summary>
		private void HandleConnectionLost()
		{
			CloseHintWindow();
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
				guidePage.OnGuidePageReset();
			}
			if (IsInVideoWindow)
			{
				// A failure closing the video window is logged so the reset and hint still run.
				try
				{
					videoWindow.OnClose();
				}
				catch (Exception ex)
				{
					GalriRel.WriteLog(ex.ToString());
				}
				IsInVideoWindow = false;
			}
			GalriRel.WriteLog("网络连接已断开，返回登录页面");
			if (ShowHintWindow("网络连接已断开，请重新登录。") == MessageBoxResult.IDYES)
			{
				Show();
			}
		}
	}
}
