/*
 * Connects this app to a speech recognition service over a WebSocket and passes the recognized
 * text on to the page logic. initSocketService reads ip.ini, collects this machine's hardware
 * identifiers into aiParam and sends them with the credentials to AsrWebsocketImp.setParam for
 * activation. Only when activation passes are the socket callbacks registered and the connection
 * built. On open, a start header and the request data go out first, and voice data is refused
 * until a reply with code 2100 arrives. Results with code 2300 or 2400 and status 0 are forwarded
 * to PageLogicManager.
 */
using SelriLia.Log;
using SelriLia.src.Common;
using SelriLia.src.Managers.Page;
using SelriLia.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using WebSocketSharp;

namespace SelriLia.src.Managers.AsrWebSocket
{
    partial class AsrWebSocketService
    {
        static volatile AsrWebSocketService _instance = null;
        static readonly object _lockHelper = new object();

        #region 变量

        volatile bool isWsSendTaskStart = false;//是否已经发送websocka 发送end
        /// <summary>
        /// Set to true on every SendVoiceMsg call, even when the send is refused.
        /// </summary>
        volatile bool isWsConnectInit = false;


        const string INI_SECTION = "AIConfiguration";
        const string INI_KEY_LICENSE = "license_id";
        const string INI_KEY_APP = "app_id";
        const string INI_KEY_PUB = "pub_key";
        const string INI_KEY_PRI = "pri_key";
        const string INI_HARDWARE_KEY = "hardwareinfo";

        const string INI_URL_ADDRESS = "address";
        const string INI_URL_ACTIVATE = "activate_url";
        const string INI_URL_CHECK_ACTIVATE = "check_activate_url";
        const string INI_URL_PROXY_SOCKET = "websocket_proxy_url";
        const string INI_URL_HOTWORD = "hotwords_url";


        const string INI_ASR_SECTION = "AsrConfiguration";
        const string INI_ASR_IP = "AsrIP";
        const string INI_ASR_PORT = "AsrPort";
        const string INI_ASR_TYPE = "ProtocolType";

        const int OPEN_COUNT = 10;

        /// <summary>
        /// Win32 call that reads one value from an ini file into retVal, using defVal when the key
        /// is absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Activation credentials and hardware identifiers: intUrl fills the hardware fields and
        /// timestamp, asrProxyCheck sends them, and hotword requests reuse the whole object as
        /// their author.
        /// </summary>
        SelriLia.src.Models.WebSocket.AIActivateRequest aiParam = new Models.WebSocket.AIActivateRequest();
        SelriLia.src.Models.WebSocket.AIUrl aiUrl = new Models.WebSocket.AIUrl();
        ConcurrentQueue<byte[]> voiceMsg = new ConcurrentQueue<byte[]>();

        public SelriLia.src.Models.WebSocket.AIActivateRequest AiParam
        {
            get { return aiParam; }
        }

        /// <summary>
        /// Cleared on each open and close and set only by a 2100 reply, so it gates SendVoiceMsg
        /// per connection.
        /// </summary>
        private bool isAuthorSuccess = false;
        /// <summary>
        /// Serializes SendVoiceMsg with the handshake in OnWebSocketOpen, so voice frames never
        /// land between the start header and the request data.
        /// </summary>
        object sendDataLock = new object();

        private readonly int SampleRate_16 = 16000;
        private readonly int SampleRate_48 = 48000;
        #endregion

        /// <summary>
        /// 读取ip.ini的AI配置，激活检测通过后连接websocket代理
        /// </summary>
        public bool initSocketService()
        {
            // BaseDirectory normally ends with a separator, so plain concatenation gives a file
            // next to the executable.
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + "ip.ini";
            readConfig(iniPath);
            intUrl(iniPath);
            // The listener is built only after activation passes; on failure no connection is
            // attempted and the caller gets false.
            if (asrProxyCheck())
            {
                webSocketListener();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 发送语音数据
        /// </summary>
        /// <param name="data">语音数据</param>
        /// <returns>是否发送成功，语音服务未鉴权成功时返回false</returns>
        public bool SendVoiceMsg(byte[] data)
        {
            // Returns false without sending until the server has replied with code 2100 on the
            // current connection; a connection that closed or reopened resets this.
            isWsConnectInit = true;
            if (isAuthorSuccess == false)
            {
                return false;
            }
            lock (sendDataLock)
            {
                return AsrWebsocketImp.GetInstance().sendData(data, null);
            }
        }

        public void aiHotwordAddOrUpdate(String[] words)
        {
            // Runs in the background, so the caller returns at once; the outcome is only written
            // to the log.
            Task.Run(() =>
            {
                SelriLia.src.Models.WebSocket.AIHotwordRequest aIHotwordRequest = new Models.WebSocket.AIHotwordRequest();
                aIHotwordRequest.author = aiParam;
                aIHotwordRequest.description = "Nodescription";
                aIHotwordRequest.name = "hotword";
                aIHotwordRequest.words = words;
                var str = SelriLia.Utils.HttpUtils.SendHttpRequest(aiUrl.hotword_addOrUpdate_url, JsonConvert.SerializeObject(aIHotwordRequest), HttpRequestType.POST);
                // A null or empty reply is only logged, and nothing is retried.
                if (string.IsNullOrEmpty(str))
                {
                    GalriRel.WriteLog("AI检测接口是否激活request发送没有返回");
                }
                else
                {
                    var hotwordResponse = JsonConvert.DeserializeObject<Models.WebSocket.AIHotwordResponse>(str);
                    // Status is compared as text, so any numeric or string status that prints as
                    // 200 counts as success.
                    if ("200".Equals(hotwordResponse.status.ToString()))
                    {
                        GalriRel.WriteLog("AI检测接口是否激活code：" + hotwordResponse.status);
                    }
                }
            });
        }

        #region websocket ai相关

        void webSocketListener()
        {
            // Callbacks are attached before build so the first open event already reaches
            // OnWebSocketOpen.
            AsrWebsocketImp.GetInstance().setOnMessageBack(OnWebSocketMessage);
            AsrWebsocketImp.GetInstance().setOnOpenBack(OnWebSocketOpen);
            AsrWebsocketImp.GetInstance().setOnCloseBack(OnWebSocketClose);
            AsrWebsocketImp.GetInstance().setOnErrorBack((sender, e) =>
            {
                GalriRel.WriteLog("websocket 出错---");
            });
            AsrWebsocketImp.GetInstance().build();
        }


        void intUrl(string iniPath)
        {
            aiUrl.activate_url = AIConfigure.AI_KEY_URL_ACITIVATE;
            aiUrl.check_activate_url = AIConfigure.AI_KEY_CHECK_URL_ACITIVATE;
            aiUrl.hotword_addOrUpdate_url = AIConfigure.AI_HOTWORD_URL_ACTIVATE;
            aiUrl.websocket_proxy_url = AIConfigure.AI_WEBSOCKET_URL_ACTIVATE;
            // Each hardware field is set only when its key was returned; missing keys leave the
            // earlier value in aiParam.
            Dictionary<string, string> dic = CommonUtils.getHostHardwareInfo(new string[] { "NetworkAdapter", "Physical", "BaseBoard" });
            if (dic.ContainsKey("NetworkAdapter"))
            {
                aiParam.nic_ip = dic["NetworkAdapter"].ToString();
            }

            if (dic.ContainsKey("BaseBoard"))
            {
                aiParam.bios_sn = dic["BaseBoard"].ToString();
            }

            aiParam.disk_sn = CommonUtils.GetHardDisksParterNum();

            // The timestamp is taken here, once per initSocketService call, and is sent along with
            // the other fields during activation.
            aiParam.timestamp = CommonUtils.GetUTCTimeStamp();
            aiParam.version = 2;
        }

        /// <summary>
        /// ai服务激活
        /// </summary>
        /// <returns></returns>
        private bool asrProxyCheck()
        {
            // The fourteen values go in a fixed order and end with the two URLs. A null or empty
            // result means activation passed; any other text is logged as the reason it failed.
            var r = AsrWebsocketImp.GetInstance().setParam(new string[] { aiParam.license_id, aiParam.app_id, aiParam.pri_key, aiParam.pub_key, aiParam.nic_ip, aiParam.nic_mac, aiParam.bios_sn, aiParam.cpu_id, aiParam.disk_sn, aiParam.disk_vol_id, aiParam.timestamp, aiParam.sign, aiUrl.check_activate_url, aiUrl.websocket_proxy_url });
            if (string.IsNullOrEmpty(r))
            {
                GalriRel.WriteLog("websocket激活成功");
                // After a successful activation, the configured hotwords are pushed in the
                // background. An empty or null list skips the request.
                var HotwordList = ConfigManager.GetInstance().Configs.DefineHotWordRes;
                if (HotwordList != null && HotwordList.Count > 0)
                {
                    List<string> list = new List<string>();
                    foreach (var d in HotwordList)
                    {
                        list.Add(d);
                    }
                    aiHotwordAddOrUpdate(list.ToArray());
                }
                return true;
            }

            GalriRel.WriteLog("websocket激活失败==>" + r);

            return false;
        }

        private SelriLia.src.Models.WebSocket.WebSocketRequestHeader getWebSocketRequestHeader(SelriLia.src.Models.WebSocket.VoiceVerifyRequestType type)
        {
            return new Models.WebSocket.WebSocketRequestHeader(type);
        }

        void setTestMsg()
        {
            // Refreshes only the timestamp and logs it; the other activation fields stay as they
            // were.
            aiParam.timestamp = CommonUtils.GetUTCTimeStamp();
            GalriRel.WriteLog("aiParam.timestamp ==" + aiParam.timestamp);
        }

        void OnWebSocketOpen(object sender, EventArgs e)
        {

            // A new connection must authorize again before SendVoiceMsg may send.
            isAuthorSuccess = false;

            lock (this.sendDataLock)
            {
                // The start header must come before the request data; both are sent under the send
                // lock as one handshake.
                AsrWebsocketImp.GetInstance().sendData(CommonCore.getIgnoreJson(getWebSocketRequestHeader(SelriLia.src.Models.WebSocket.VoiceVerifyRequestType.start)), null);
                AsrWebsocketImp.GetInstance().sendData(CommonCore.getIgnoreJson(getWebSocketRequestData()), null);
            }
        }

        void OnWebSocketMessage(object sender, MessageEventArgs e)
        {
            // Empty messages are ignored, and anything else must deserialize as WebSocketResponse.
            if (string.IsNullOrEmpty(e.Data))
            {
                return;
            }
            var model = Newtonsoft.Json.JsonConvert.DeserializeObject<SelriLia.src.Models.WebSocket.WebSocketResponse>(e.Data);

            if (model != null)
            {
                // 2100 is the only code that enables sending; no reply here clears the flag.
                if (model.code == 2100)
                {
                    isAuthorSuccess = true;
                }

                if (model.code == 2300 || model.code == 2400)
                {
                    // Results with any status_code other than 0 are dropped without logging.
                    if (model.status_code == 0)
                    {
                        GalriRel.WriteLog("-> 识别内容 " + model.text);
                        Managers.Page.PageLogicManager.GetInstance().sendVoiceSocketMsg(model.text);
                    }
                }
            }


        }

        void OnWebSocketClose(object sender, CloseEventArgs e)
        {
            isAuthorSuccess = false;
        }
        #endregion
    }
}
