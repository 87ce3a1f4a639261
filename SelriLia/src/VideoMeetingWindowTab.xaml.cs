/*
 * Holds the state of a WPF meeting window that receives NemoSDK callbacks and notifies its
 * bindings of property changes. It declares Win32 imports for finding a top-level window and
 * sending it a message, plus delegates and events that tell outside code about closing, exceptions
 * and repeated logins. Manager objects, timers and flags record the meeting, annotation,
 * screen-share and evidence-list state. The bindable properties write a backing field and then
 * raise PropertyChanged under the property's own name, so XAML bindings reread it. The two
 * search-text setters also start a search for their party.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using NemoSDK;
using SelriLia.Platform;
using SelriLia.JsonParam;
using SelriLia.VideoWrapper;
using SelriLia.Meeting;
using SelriLia.Platform.Nemo;
using SelriLia.Utils;
using log4net;
using SelriLia.Enum;
using Point = System.Windows.Point;
using MessageBox = System.Windows.MessageBox;
using System.Threading;
using SelriLia.Notes.AsrServer;
using System.Media;
using SelriLia.Notes;
using Newtonsoft.Json;
using SelriLia.Login;
using SelriLia.VideoMeetingWindow;
using SelriLia.Browser;
using SelriLia.User;
using SelriLia.EvidenceFile;
using System.Collections.ObjectModel;
using SelriLia.UserConrol;
using SelriLia.src.ScreenShare;
using SelriLia.ScreenShare;
using SelriLia.Settings;

namespace SelriLia {
    /// <summary>
    /// VideoMeetingWindowTab.xaml 的交互逻辑
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, NemoSDK.INemoSDKCallbacks, INotifyPropertyChanged {
        
        #region VideoMeetingWindowClose
        /// <summary>
        /// 0x0010 is the Windows close message. Sending it to a window handle asks that window to
        /// close, the same as pressing its close button.
        /// </summary>
        const int WM_CLOSE = 0X0010;   
        /// <summary>
        /// The ANSI SendMessage entry point is declared with int parameters, which is enough for
        /// WM_CLOSE because it sends zero for both wParam and lParam. The call blocks until the
        /// target window's procedure has handled the message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Returns IntPtr.Zero when no top-level window matches. Passing null for either argument
        /// matches any class or any title.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        #endregion

        #region 委托定义区
        /// <summary>
        /// Signature for a handler that receives the heartbeat arguments when the network
        /// connection drops.
        /// </summary>
        public delegate void OnNetworkDisconnected(HeartBeat.HeartBeatArgs e);

        /// <summary>
        /// A plain public delegate field rather than an event, so any caller can invoke it or
        /// overwrite it. Assigning with = replaces earlier handlers, and invoking it while it is
        /// null throws NullReferenceException.
        /// </summary>
        public OnNetworkDisconnected onNetworkDisconnected;

        /// <summary>
        /// 会议窗口关闭委托
        /// </summary>
        public event VideoMeetingWindowClose CloseEvent;

        /// <summary>
        /// 代表
        /// </summary>
        /// <param name="sender"></param>
        public delegate void VideoMeetingWindowClose();

        /// <summary>
        /// 会议主窗口关闭
        /// </summary>
        public event VideoWindowClose ClosedEvent;

        /// <summary>
        /// 委托会议室关闭
        /// </summary>
        /// <param name="sender"></param>
        public delegate void VideoWindowClose(bool isClose);

        /// <summary>
        /// 会议室异常处理事件
        /// </summary>
        public event ExceptionHandling ExceptionHandlingEvent;

        /// <summary>
        /// 异常处理委托
        /// </summary>
        /// <param name="sender"></param>
        public delegate void ExceptionHandling();

        /// <summary>
        /// 账户重复登录事件
        /// </summary>
        public event AccountRepeated AccountRepeatedEvent;

        /// <param name="sender"></param>
        public delegate void AccountRepeated();
        #endregion

        #region UI定义
        /// <summary>
        /// Starts false, so the window assumes the room is unmuted until told otherwise.
        /// </summary>
        bool IsMute = false; // 当前会议室是否被静音

        private bool DrawLine;
        private bool IsClosed = false;
        private bool isCanDrawLine = false;
        /// <summary>
        /// Point is aliased to System.Windows.Point, so this holds double coordinates in WPF
        /// device-independent units.
        /// </summary>
        private Point LineCanvasPos;

        ToolTip tip;
        #endregion

        #region 变量定义区

        /// <summary>
        /// Size of the video display area as doubles, matching WPF layout units.
        /// </summary>
        double videoDisplayWidth;
        double videoDisplayHeight;

        /// <summary>
        /// Last call state value taken from NemoSDK's SDKCallState enumeration.
        /// </summary>
        NemoSDK.SDKCallState mState;

        //当前会议的状态
        private VideoMeetingWindowState windowDisplayState;

        //当前应用窗口工具栏按钮信息集合
        ToolbarInfo[] toolbarInfos = {
            new ToolbarInfo{ Id = (int)VideoMeetingWindowState.Ready, DataText = "待机" },
            new ToolbarInfo{ Id = (int)VideoMeetingWindowState.Logined, DataText = "登录" },
            new ToolbarInfo{ Id = (int)VideoMeetingWindowState.LoginFailed, DataText = "登录失败" },
            new ToolbarInfo{ Id = (int)VideoMeetingWindowState.InVideoMeeting, DataText = "视频会议" },
            new ToolbarInfo{ Id = (int)VideoMeetingWindowState.InVideoWindows, DataText = "视频模块" },
            new ToolbarInfo{ Id = (int)VideoMeetingWindowState.InResourceWindow, DataText = "资料模块" }
        };

        /// <summary>
        /// Pairs a toolbar caption with a state. Id stores the VideoMeetingWindowState value cast
        /// to int, so a lookup must compare against the cast value; for example,
        /// (int)InVideoMeeting finds the entry whose text is 视频会议. Public fields cannot be targets
        /// of WPF data binding, which works only with properties.
        /// </summary>
        private class ToolbarInfo
        {
            public int Id;
            public string DataText;
        }

        private UserManager userManager;

        //用于右边Tab切换
        private EvidenceFile.EvidenceManager EvManager;

        private LoginManager loginManager;

        //会议模块管理对象
        private NemoSdkManager nemoManager;

        //锚点Socket管理对象
        private AsrServerManager asrManager;

        //会议信息管理对象
        private MeetingInfoManager mtgInfoManager;

        //视频窗口管理对象
        private VideoWindowManager videoWindowManager;
        private VideoMeetingManager videoMeetingManager;

        //离线语音
        private VoiceRecognitionListManager voiceRecognitionListManager;

        //视频窗口显示用户信息集合对象
        private List<VideoDisplayUserInfo> listDisplayUserInfo;

        //证据字段
        private ObservableCollection<EvidenceItem> YgAllListData;
        /// <summary>
        /// Kept separate from the bound YgListData and BgListData collections below.
        /// </summary>
        private ObservableCollection<EvidenceItem> BgAllListData;

        //定时器
        DispatcherTimer Timer;

        //共享桌面退出提示
        DispatcherTimer disTimer;

        //弹出二维码自动关闭
        DispatcherTimer QRCodeTimer; 

        /// <summary>
        /// Null until an annotation authorization id is assigned.
        /// </summary>
        private string MarkEmpowermentId;

        public bool isAccountRepeated;

        // 是否批注接收端
        private bool isMarkRecv = false;

        // 是否发起批注请求（发送端）
        private bool MarkApprovingReq = false;

        // 打开批注目标文件
        private JsonSocketFileMarkTarget Target;

        // 收到批注线条
        private List<PicLine> EvidenceLineList;

        // 是否正在更新证据列表
        private bool isYGEvidenceListUpdating = false;
        /// <summary>
        /// Defendant-side counterpart of the plaintiff flag above. Keeping one flag per side lets
        /// the two evidence lists refresh independently.
        /// </summary>
        private bool isBGEvidenceListUpdating = false;

        // 证据列表至少获取一次
        private bool YGEvidenceListUpdated = false;
        /// <summary>
        /// Stays false until that side's list has been fetched at least once.
        /// </summary>
        private bool BGEvidenceListUpdated = false;

        // 当前显示的证据图片
        private JsonSocketFileMarkTarget CurrentShowYGPic;
        private JsonSocketFileMarkTarget CurrentShowBGPic;

        /// <summary>
        /// Starts true, so the window begins in video mode before any switch.
        /// </summary>
        public bool isInVideoMeetingWindow = true;

        // 语音识别结果
        string voicetext = null;

        //弹出设置
        Window childActiveWindow;

        //开启WebBrowser
        private Browser.WebBrowser browser;

        //程序化解开始踏访录制二维码采集
        private Browser.WebBrowser _agreementBrower;

        //程序化解开始踏访录制二维码采集
        private Browser.WebBrowser _recordBrower;

        // 正在镜像
        private bool isShowEnd;

        // 正在连接Nemo，保证Nemo加载完毕，才能加入会场
        private bool isNemoConnectEnd;

        // 视频影子
        private VideoShadow videoShadow;

        /// <summary>
        /// Declared as an int rather than a bool, so it can carry more than two values.
        /// </summary>
        public int isInVideoMute;

        private bool isReceiveMessage;

        private bool isAsrError;

        // 是否正在载入文件
        private bool isLoadingFile;

        // 视频地球仪下标位置
        private int TabControlPosition;

        // 共享桌面窗口
        private ScreenShareShowFrame ssf;

        // 共享文件流
        private FileStream fileStream;

        private bool mouseDown;

        /// <summary>
        /// Point fields default to (0,0) until they are assigned.
        /// </summary>
        private Point mouseXY;
        
        // 水平滚动条规则
        private bool isCanHMouseMove;

        // 垂直滚动条规则
        private bool isCanVMouseMove;

        private Point picPointXY;

        private Point picFramePointXY;

        // 是否共享桌面申请中
        private bool ShareApply;

        // 是否发起共享桌面（发送端）
        private bool ShareContent;

        /// <summary>
        /// Screen-share counterpart of MarkEmpowermentId; null until assigned.
        /// </summary>
        private string ShareEmpowermentId;

        // 是否已经产生批注
        private bool hasShareContent { get; set; }

        private ScreenShareWindow ssw;

        /// <summary>
        /// Reference to the settings window; null until it is created.
        /// </summary>
        private Settings.SettingsWindow settingsWindow;//设置窗口
        
        //用于超时任务窗口
        private bool networkConnect = false;

        //用于GSW入口事件监听
        public bool FirstInstanceClick;

        //用于GSW入口事件监听
        public bool SecondInstanceClick;

        /// <summary>
        /// Get-only, so bound views update through the ObservableCollection's own change events
        /// when lines are added or removed. Replacing _lineList with a new collection would not be
        /// announced to them.
        /// </summary>
        public ObservableCollection<EvidenceColorLine> LineList
        {
            get { return _lineList; }
        }

        /// <summary>
        /// Running number for drawn items, starting at 0.
        /// </summary>
        private int _shouLawCount = 0;//绘制序号数据

        /// <summary>
        /// Defaults to 0 until it is set.
        /// </summary>
        public int FileStage { get; set; }

        #endregion

        #region 02194
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private string dataStr = null;
        #endregion      

        #region UI控件通知定义
        /// <summary>
        /// 要显示的证据列表
        /// </summary>        
        private ObservableCollection<EvidenceColorLine> _lineList;
        /// <summary>
        /// Backing fields for the bindable properties below. Each setter raises PropertyChanged
        /// with a string literal, so renaming a property without changing its string silently
        /// breaks its binding.
        /// </summary>
        private ObservableCollection<EvidenceItem> _ygListData;
        private ObservableCollection<EvidenceItem> _bgListData;
        private bool _bgEvidenceListVisible;
        private bool _ygEvidenceListVisible;
        private string _ygSearchText;
        private bool _ygSearchHintVisible;
        private string _bgSearchText;
        private bool _bgSearchHintVisible;
        private bool _bgHintTextVisible;
        private bool _ygHintTextVisible;
        private bool _bgHintGifVisible;
        private bool _ygHintGifVisible;
        private string _ygHintText;
        private string _bgHintText;
        private string _captionName;
        private string _userName;
        private bool _serialCaseVisible;
        private bool _mediationRecordVisible;
        private bool _mediationAgreementVisible;
        private bool _fileMessageVisible;
        private string _evidenceText;
        private string _evidenceHintText;
        private string _uploadContent;
        private string _voiceHint;
        private bool _recordChecked;
        private bool _agreementChecked;
        /// <summary>
        /// 阳光证据字段
        /// </summary>
        public ObservableCollection<EvidenceItem> YgListData
        {
            get { return _ygListData; }
            // Replacing the whole collection raises a notification, so bound lists switch to the
            // new instance.
            set
            {
                _ygListData = value;
                OnPropertyChanged("YgListData");
            }
        }
        /// <summary>
        /// 保管证据字段
        /// </summary>
        public ObservableCollection<EvidenceItem> BgListData
        {
            // There is no setter, so bindings only see changes made inside the collection that
            // existed when they bound. A new collection assigned to _bgListData is not announced.
            get { return _bgListData; }
        }
        /// <summary>
        /// 保管证据列表的显示状态
        /// </summary>
        public bool BgEvidenceListVisible
        {
            get { return _bgEvidenceListVisible; }
            set
            {
                _bgEvidenceListVisible = value;
                OnPropertyChanged("BgEvidenceListVisible");
            }
        }
        /// <summary>
        /// 阳光证据列表的状态
        /// </summary>
        public bool YgEvidenceListVisible
        {
            get { return _ygEvidenceListVisible; }
            set
            {
                _ygEvidenceListVisible = value;
                OnPropertyChanged("YgEvidenceListVisible");
            }
        }
        /// <summary>
        /// 阳光证据搜索框的文本
        /// </summary>
        public string YgSearchText
        {
            get { return _ygSearchText; }
            set
            {
                _ygSearchText = value;
                OnPropertyChanged("YgSearchText");
                // Yg data belongs to AscriptionType.Plaintiff. The setter does not compare the old
                // and new values, so assigning the same text still raises the notification and
                // runs the search again.
                OnSearchCommand(AscriptionType.Plaintiff, true);
            }
        }
        /// <summary>
        /// 阳光证据搜索框的状态
        /// </summary>
        public bool YgSearchHintVisible
        {
            get { return _ygSearchHintVisible; }
            set
            {
                _ygSearchHintVisible = value;
                OnPropertyChanged("YgSearchHintVisible");
            }
        }
        /// <summary>
        /// 保管证据搜索的文本
        /// </summary>
        public string BgSearchText
        {
            get { return _bgSearchText; }
            set
            {
                _bgSearchText = value;
                OnPropertyChanged("BgSearchText");
                // Same flow as YgSearchText, but the search runs for AscriptionType.Defendant,
                // which matches the Bg lists.
                OnSearchCommand(AscriptionType.Defendant, true);
            }
        }
        /// <summary>
        /// 保管证据搜索框的状态
        /// </summary>
        public bool BgSearchHintVisible
        {
            get { return _bgSearchHintVisible; }
            set
            {
                _bgSearchHintVisible = value;
                OnPropertyChanged("BgSearchHintVisible");
            }
        }
        /// <summary>
        /// 保管证据提示文字状态
        /// </summary>
        public bool BgHintTextVisible
        {
            get { return _bgHintTextVisible; }
            set
            {
                _bgHintTextVisible = value;
                OnPropertyChanged("BgHintTextVisible");
            }
        }
        /// <summary>
        /// 阳光证据提示文字状态
        /// </summary>
        public bool YgHintTextVisible
        {
            get { return _ygHintTextVisible; }
            set
            {
                _ygHintTextVisible = value;
                OnPropertyChanged("YgHintTextVisible");
            }
        }
        /// <summary>
        /// 保管证据提示动画状态
        /// </summary>
        public bool BgHintGifVisible
        {
            get { return _bgHintGifVisible; }
            set
            {
                _bgHintGifVisible = value;
                OnPropertyChanged("BgHintGifVisible");
            }
        }
        /// <summary>
        /// 阳光证据提示动画状态
        /// </summary>
        public bool YgHintGifVisible
        {
            get { return _ygHintGifVisible; }
            set
            {
                _ygHintGifVisible = value;
                OnPropertyChanged("YgHintGifVisible");

            }
        }
        /// <summary>
        /// 阳光证据提示文字
        /// </summary>
        public string YgHintText
        {
            get { return _ygHintText; }
            set
            {
                _ygHintText = value;
                OnPropertyChanged("YgHintText");
            }
        }
        /// <summary>
        /// 保管证据提示文字
        /// </summary>
        public string BgHintText
        {
            get { return _bgHintText; }
            set
            {
                _bgHintText = value;
                OnPropertyChanged("BgHintText");
            }
        }

        /// <summary>
        /// 案由名称
        /// </summary>
        public string CaptionName
        {
            get { return _captionName; }
            set
            {
                // The prefix is added on every set, so setting "X" makes the getter return "案由：X".
                // Assigning the getter's result back would double the prefix. A null value yields
                // just "案由：", because C# concatenation treats null as empty.
                _captionName = "案由：" + value;
                OnPropertyChanged("CaptionName");
            }
        }
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName
        {
            // Get-only, so changes to _userName made elsewhere reach bindings only if
            // PropertyChanged is raised for "UserName".
            get { return _userName; }
        }

        /// <summary>
        /// 序号案由可见性
        /// </summary>
        public bool SerialCaseVisible
        {
            // Get-only, with the same notification rule as UserName.
            get { return _serialCaseVisible; }
        }
        #endregion      

        /// <summary>
        /// Null while nothing has subscribed. The WPF binding engine subscribes to it when a
        /// binding targets this window.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
