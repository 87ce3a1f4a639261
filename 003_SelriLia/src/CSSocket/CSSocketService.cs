using SelriLia.Login;
using SelriLia.Log;
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;
using SelriLia.CloudNetwork.CSFile;
using SelriLia.JsonParam;
using SelriLia.JsonParser;
using Newtonsoft.Json.Linq;
using SelriLia.JsonParser.DocSocketInfo;
using SelriLia.JsonParser.PDFSocketInfo;
using SelriLia.Control.ImageAndFlash;
using SelriLia.Control.WebAndFlash;
using SelriLia.src.Enums;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Windows;
using SelriLia.src.Models.Socket;
using SelriLia.Control.BaseAndFlash;
using SelriLia.TXIM;
using SelriLia.JsonParser.IMSocketResInfo;
using SelriLia.src.Models;
using SelriLia.src.Services;
using SelriLia.src.Managers.Meet;
using SelriLia.Control;
using SelriLia.Control.DataAndFlash;
using SelriLia.JsonParser.SHMeetSocketInfo;
using SelriLia.Button;
using SelriLia.src.Enums.ConfInfo;
using SelriLia.src.Enums.UserInfo;
using SelriLia.JsonParser.WBInfoJson;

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
            public string data;

            public SocketInfo()
            {
            }
        }

        /// <summary>
        /// Socket是否为连接的
        /// </summary>
        private bool _isConnected;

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
        private object _startLock;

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

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static CSSocketService GetInstance()
        {
            // The check and the assignment are not done under _lockHelper, so two threads arriving
            // together can each create an instance and one reference replaces the other.
            if (null == _instance)
            {
                _instance = new CSSocketService();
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
            var userInfo = UserInfo.GetInstance();
            SocketInfo socketInfo = new SocketInfo();
            // Callers receive null from this method, never a request string, so they must handle a
            // null result.
            return null;
        }

        /// <summary>
        /// Socket保护线程
        /// </summary>
        private void SocketProtectTask()
        {
        }

        /// <summary>
        /// 手动重启Socket
        /// </summary>
        private void ManualStartSocket()
        {
        }

        /// <summary>
        /// 停止接收消息
        /// </summary>
        public void EndRecvMsg()
        {
            isRecvMsg = false;
        }

        /// <summary>
        /// 停止Socket
        /// </summary>
        public void StopSocket()
        {
            // Records the stop request so socket shutdowns can be traced in the log.
            GalriRel.WriteLog("Socket StopSocket");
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
        }

        /// <summary>
        /// 发送消除批注的信令
        /// </summary>
        /// <param name="accounts"></param>
        /// <param name="jsonObjParam"></param>
        public void PostMsgPostClearMark(List<string> accounts, JsonSocketCommentClearParam jsonObjParam)
        {
        }
    }
}
