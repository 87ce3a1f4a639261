/*
 * Keeps a single Socket.IO connection to a signaling server, using the URL from the [socket]
 * section of ip.ini and sending the user's account as a query parameter. StartSocket connects once
 * and starts a background thread. Every five seconds, under the start lock, that thread closes and
 * rebuilds the connection when the connected flag is false and a network is available. Incoming
 * "msg" events are unwrapped from a SocketInfo envelope, skipped if they repeat the previous
 * message id, converted to a registered body type and forwarded to the message bus. Outgoing
 * messages are wrapped the same way and emitted only while connected.
 */
using SelriLia.Login;
using SelriLia.Log;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Threading;
using SelriLia.JsonParam;
using SelriLia.JsonParser;
using SelriLia.MessageBus;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Windows;
using SelriLia.src.Models.Socket;
using SelriLia.src.Models;
using Quobject.SocketIoClientDotNet.Client;

namespace SelriLia.CSSocket
{
    /// <summary>
    /// Process-wide socket service reached through GetInstance; the connection-state fields below
    /// are read by IsConnect and guarded by the start lock.
    /// </summary>
    internal class CSSocketService
    {
        /// <summary>
        /// Payload wrapper: fromAccount identifies the sender and data carries the serialized
        /// message body.
        /// </summary>
        public class SocketInfo
        {
            /// <summary>
            /// 消息的发送方
            /// </summary>
            public string fromAccount;
            /// <summary>
            /// Holds a JSON string rather than an object, so the payload is JSON nested inside
            /// JSON: CreateReqData serializes the body before serializing the wrapper, and RecvMsg
            /// parses this field a second time.
            /// </summary>
            public string data;

            public SocketInfo()
            {
            }
        }

        /// <summary>
        /// Socket是否为连接的
        /// </summary>
        private bool _isConnected;

        /// <summary>
        /// Receive gate checked by RecvMsg; EndRecvMsg clears it without closing the connection,
        /// and StartSocket sets it again.
        /// </summary>
        private bool isRecvMsg;

        /// <summary>
        /// Socket重连次数
        /// </summary>
        private int _connectTime;
        /// <summary>
        /// Socket缓存的最后一条消息
        /// </summary>
        private string _lastMsgId;
        /// <summary>
        /// 是否启动Socket
        /// </summary>
        private bool _isStart;
        /// <summary>
        /// 重连中
        /// </summary>
        private bool _isReConnecting;
        /// <summary>
        /// Socket启动锁
        /// </summary>
        private object _startLock = new object();

        /// <summary>
        /// 信令服务器连接（Socket.IO）
        /// </summary>
        private Socket _socket;

        /// <summary>
        /// 收发消息的 Socket.IO 事件名（两个方向相同）
        /// </summary>
        public const string SOCKET_EVENT_MESSAGE = "msg";

        /// <summary>
        /// 保护线程检查连接的间隔（毫秒）
        /// </summary>
        private const int SOCKET_PROTECT_INTERVAL = 5000;

        /// <summary>
        /// One shared instance, so every outgoing msgRandom value comes from a single sequence
        /// instead of a new seed per message.
        /// </summary>
        private static readonly Random msgRandom = new Random();

        /// <summary>
        /// 收到的消息类型对应的消息体类型；不在表中的消息体以 JToken 投递
        /// </summary>
        private static readonly Dictionary<int, Type> socketDataTypes = new Dictionary<int, Type>
        {
            { MessageType.MSG_Socket_NEW_FILE_UPLOAD, typeof(JsonEvidenceFileInfo) },
            { MessageType.MSG_Socket_REPLY_MARK_APPLY, typeof(JsonSocketCommentResParam) },
            { MessageType.MSG_Socket_ORIENTATE_FILE, typeof(JsonSocketFileMarkTarget) },
            { MessageType.MSG_Socket_POST_MARK, typeof(JsonSocketMarkPosParam) },
            { MessageType.MSG_Socket_POST_CLEAR_MARK, typeof(JsonSocketCommentClearParam) },
            { MessageType.MSG_Socket_VOICE_RECOGNIZE, typeof(JsonSocketReceiveMessageInfo) },
            { MessageType.MSG_Socket_NetworkDisconnected, typeof(JsonNetworkInfoParamObject) },
            { MessageType.MSG_Socket_JUDGE_SIGNATURE_SIGN, typeof(JsonSignatureSignParamObject) },
            { MessageType.MSG_Socket_ATTESTOR_QUIT, typeof(JsonLitigantParamObject) },
            { MessageType.MSG_Socket_REPLY_SHARE_APPLY, typeof(JsonSocketCommentResParam) },
            { MessageType.MSG_Socket_JUDGE_CALL_ATTESTOR, typeof(JsonJudgeCallAttestorParamObject) },
            { MessageType.MSG_Socket_END_SCREEN_SHARE, typeof(JsonSocketCommentClearParam) }
        };

        /// <summary>
        /// 登录管理
        /// </summary>
        private LoginManager loginManager;

        /// <summary>
        /// Volatile so a thread reading the instance sees a fully published reference.
        /// </summary>
        private static volatile CSSocketService _instance = null;
        /// <summary>
        /// Shared lock object for creating the single instance.
        /// </summary>
        private static readonly object _lockHelper = new object();

        /// <summary>
        /// Windows INI reader used by ReadSocketConfig.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static CSSocketService GetInstance()
        {
            // Skips the lock once the instance exists.
            if (null == _instance)
            {
                lock (_lockHelper)
                {
                    // Checked again inside the lock so that, of two threads that both passed the
                    // first check, only the first creates the instance.
                    if (null == _instance)
                    {
                        _instance = new CSSocketService();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 判断是否已启动socket服务
        /// </summary>
        /// <returns></returns>
        public bool IsConnect()
        {
            // Reports only the cached flag; nothing here probes the socket, so the value can lag
            // behind the real link state.
            return _isConnected;
        }

        /// <summary>
        /// 连接Socket
        /// </summary>
        private void ConnectSocket()
        {
            // Fetches the login manager lazily, once, so repeated connect calls reuse the same
            // reference.
            if (loginManager == null)
            {
                loginManager = LoginManager.GetInstance();
            }
            // Read on every connect, so a changed ip.ini takes effect at the next reconnect; a
            // missing key gives an empty URL.
            string url = ReadSocketConfig("Url");
            string account = loginManager.GetAccount();
            GalriRel.WriteLog("Socket 连接 " + url + " 账号 " + account);
            // ForceNew gives each connect a fresh manager instead of reusing the closed one, and
            // Reconnection is off because SocketProtectTask does the reconnecting; only the
            // websocket transport is used.
            IO.Options options = new IO.Options
            {
                ForceNew = true,
                Reconnection = false,
                Transports = ImmutableList.Create("websocket"),
                Query = new Dictionary<string, string> { { "account", account } }
            };
            Socket socket = IO.Socket(url, options);
            // A successful connect resets the retry counter; _isReConnecting, set by
            // ManualStartSocket, only chooses which log line is written.
            socket.On(Socket.EVENT_CONNECT, () =>
            {
                GalriRel.WriteLog(_isReConnecting ? "Socket 重连成功" : "Socket 已连接");
                _isReConnecting = false;
                _connectTime = 0;
                _isConnected = true;
            });
            socket.On(Socket.EVENT_DISCONNECT, (data) =>
            {
                GalriRel.WriteLog("Socket 断开：" + data);
                // Clearing this flag is what lets the protect thread rebuild the connection within
                // one interval.
                _isConnected = false;
            });
            // Errors are only logged; the connected flag stays false, so the protect thread
            // retries.
            socket.On(Socket.EVENT_CONNECT_ERROR, (data) =>
            {
                GalriRel.WriteLog("Socket 连接失败：" + data);
            });
            // A payload that is not a string becomes null through the as-cast, and RecvMsg then
            // ignores it.
            socket.On(SOCKET_EVENT_MESSAGE, (data) => RecvMsg(data as string));
            // Stored only after the handlers are registered; PostMsg, ManualStartSocket and
            // StopSocket use this field.
            _socket = socket;
        }

        /// <summary>
        /// 信令服务器地址在 ip.ini 的 [socket] 段
        /// </summary>
        private static string ReadSocketConfig(string key)
        {
            // Values longer than the 255-character buffer are truncated.
            StringBuilder temp = new StringBuilder(255);
            // The file is looked up in the application base directory; the empty default applies
            // when the file or key is absent.
            GetPrivateProfileString("socket", key, "", temp, 255, AppDomain.CurrentDomain.BaseDirectory + "ip.ini");
            return temp.ToString();
        }

        /// <summary>
        /// 启动Socket：登录后连接，并由保护线程在断开时重连
        /// </summary>
        public void StartSocket()
        {
            // The protect thread takes the same lock, so a start, a reconnect and a stop never
            // interleave; a second StartSocket before StopSocket returns at once.
            lock (_startLock)
            {
                if (_isStart)
                {
                    return;
                }
                _isStart = true;
                // Turns receiving back on in case EndRecvMsg cleared it before an earlier stop.
                isRecvMsg = true;
                _connectTime = 0;
                ConnectSocket();
                // A background thread so the loop does not keep the process alive on exit.
                Thread thread = new Thread(SocketProtectTask);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 收到消息：去掉重复的消息，解析消息体，按类型投递到消息总线
        /// </summary>
        private void RecvMsg(string strMsg)
        {
            if (!isRecvMsg || string.IsNullOrEmpty(strMsg))
            {
                return;
            }
            try
            {
                SocketInfo socketInfo = JsonConvert.DeserializeObject<SocketInfo>(strMsg);
                // Second parse: the envelope's data field is itself a JSON string.
                JObject body = JObject.Parse(socketInfo.data);
                string msgId = (string)body["msgId"];
                // Compares only with the immediately preceding id, so a repeat that arrives after
                // another message gets through; messages without a msgId are never skipped.
                if (msgId != null && msgId == _lastMsgId)
                {
                    return;
                }
                _lastMsgId = msgId;
                // The type travels as a string (CreateReqData writes the enum number as text),
                // e.g. "12" gives 12; non-numeric text throws and is caught below.
                int type = int.Parse((string)body["content"]["type"]);
                JToken data = body["content"]["data"];
                MessageArgs args = new MessageArgs { msgType = type, data = data };
                // Registered types are converted, e.g. MSG_Socket_POST_MARK data becomes a
                // JsonSocketMarkPosParam; other types stay a raw JToken.
                if (socketDataTypes.TryGetValue(type, out Type dataType))
                {
                    // A missing data node stays null instead of being converted.
                    args.data = data?.ToObject(dataType);
                }
                GalriRel.WriteLog("Socket 收到消息 " + type + " 来自 " + socketInfo.fromAccount);
                // Every socket message goes to one listener channel; subscribers tell messages
                // apart by msgType.
                MessageBus.MessageBus.GetInstance().SendMessage(MessageListenerType.MSG_LISTENER_SOCKET, args);
            }
            catch (Exception ex)
            {
                // Any parse or conversion failure drops the message. A failure after the id check
                // has already recorded its msgId.
                GalriRel.WriteLog("Socket 消息处理失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 发送消息给指定账号
        /// </summary>
        public void PostMsg(List<string> accounts, JsonParamObject jsonObjParam, SocketActionType type)
        {
            // Built before the connection check, so a GUID and random value are drawn even when
            // nothing is sent.
            string data = CreateReqData(accounts, jsonObjParam, ((int)type).ToString());
            // Local copy, so a concurrent StopSocket nulling the field cannot cause a null between
            // the check and Emit.
            Socket socket = _socket;
            if (socket == null || !_isConnected)
            {
                GalriRel.WriteLog("Socket 未连接，消息未发送：" + type);
                return;
            }
            // Nothing is queued; messages sent while disconnected are lost apart from the log line
            // above.
            socket.Emit(SOCKET_EVENT_MESSAGE, data);
        }

        /// <summary>
        /// 创建Socket发送数据
        /// </summary>
        /// <param name="Accounts">接收消息的账号</param>
        /// <param name="jsonObjParam">数据对象</param>
        /// <param name="Type">消息类型</param>
        /// <returns></returns>
        private string CreateReqData(List<string> Accounts, JsonParamObject jsonObjParam, string Type)
        {
            // Reads the current user, whose account serves as the message sender.
            string account = LoginManager.GetInstance().GetAccount();
            // msgId is a 32-hex-digit GUID without hyphens; receivers use it to skip repeats.
            JsonSocketParamBody body = new JsonSocketParamBody
            {
                msgId = Guid.NewGuid().ToString("N"),
                fromAccount = account,
                toAccounts = Accounts,
                msgRandom = msgRandom.Next().ToString(),
                content = new JsonSocketDataBody { type = Type, data = jsonObjParam }
            };
            SocketInfo socketInfo = new SocketInfo();
            socketInfo.fromAccount = account;
            socketInfo.data = JsonConvert.SerializeObject(body);
            return JsonConvert.SerializeObject(socketInfo);
        }

        /// <summary>
        /// Socket保护线程
        /// </summary>
        private void SocketProtectTask()
        {
            // Sleeps before checking, so the first check comes five seconds after start; after
            // StopSocket the loop ends at its next wake.
            while (_isStart)
            {
                Thread.Sleep(SOCKET_PROTECT_INTERVAL);
                lock (_startLock)
                {
                    // _isStart is checked again under the lock because StopSocket may have run
                    // during the sleep; no reconnect is tried while the OS reports no network.
                    if (_isStart && !_isConnected && NetworkInterface.GetIsNetworkAvailable())
                    {
                        ManualStartSocket();
                    }
                }
            }
        }

        /// <summary>
        /// 手动重启Socket
        /// </summary>
        private void ManualStartSocket()
        {
            _isReConnecting = true;
            // Grows with each attempt until a successful connect resets it to zero.
            _connectTime++;
            GalriRel.WriteLog("Socket 重连，第 " + _connectTime + " 次");
            // Closes the old socket before ConnectSocket replaces the field.
            _socket?.Close();
            ConnectSocket();
        }

        /// <summary>
        /// 停止接收消息
        /// </summary>
        public void EndRecvMsg()
        {
            // Only stops delivery; the connection and the protect thread keep running.
            isRecvMsg = false;
        }

        /// <summary>
        /// 停止Socket
        /// </summary>
        public void StopSocket()
        {
            // Records the stop request so socket shutdowns can be traced in the log.
            GalriRel.WriteLog("Socket StopSocket");
            lock (_startLock)
            {
                // Ends the protect loop when it next wakes.
                _isStart = false;
                _isConnected = false;
                _socket?.Close();
                // With the field null, PostMsg refuses to send and a later close is skipped.
                _socket = null;
            }
        }

        /// <summary>
        /// 发送用户操作到Socket服务器
        /// </summary>
        /// <param name="accounts"></param>
        /// <param name="jsonObjParam"></param>
        public void PostMsgUserCameraState(List<string> accounts, JsonMeetingControlParam jsonObjParam)
        {
        }

        /// <summary>
        /// 发送画笔消息
        /// </summary>
        /// <param name="accounts"></param>
        /// <param name="jsonObjParam"></param>
        public void PostMsgPostMarkPos(List<string> accounts, JsonSocketMarkPosParam jsonObjParam)
        {
            // Sent with the POST_MARK action type.
            PostMsg(accounts, jsonObjParam, SocketActionType.POST_MARK);
        }

        /// <summary>
        /// 发送消除批注的信令
        /// </summary>
        /// <param name="accounts"></param>
        /// <param name="jsonObjParam"></param>
        public void PostMsgPostClearMark(List<string> accounts, JsonSocketCommentClearParam jsonObjParam)
        {
            // Sent with the POST_CLEAR_MARK action type.
            PostMsg(accounts, jsonObjParam, SocketActionType.POST_CLEAR_MARK);
        }
    }
}
