/*
 * Wraps one shared WebSocketSharp client that streams speech-recognition data to a proxy. setParam
 * posts an activation check over HTTP and stores the proxy URL, which build later uses to create
 * the client. build wires the client's events to the public handlers and reconnects after each
 * close while started, up to maxConnectTimes times in a row. The sendData overloads send binary or
 * text only while started and open, and stop clears the started flag so the next close does not
 * reconnect.
 */
using System;
using SelriLia.Log;
using WebSocketSharp;

namespace SelriLia.src.Managers.AsrWebSocket
{
    public class AsrWebsocketImp
    {
        private static volatile AsrWebsocketImp _instance;
        private static readonly object _lockHelper = new object();
        //声明回调事件
        public EventHandler<CloseEventArgs> OnClose;
        public EventHandler<ErrorEventArgs> OnError;
        public EventHandler<MessageEventArgs> OnMessage;
        public EventHandler OnOpen;


        //websocket连接的url
        private string url;
        //websocket的客户端
        private WebSocket websocketClient;
        //是否已经开始链接
        private bool isStart;
        //最大连接次数，根据次数来重新初始化
        private int maxConnectTimes = 10;
        private int connectTimes = 0;

        /// <summary>
        /// The first null check avoids the lock once the instance exists; the second, inside the
        /// lock, keeps two racing threads from each creating one.
        /// </summary>
        public static AsrWebsocketImp GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new AsrWebsocketImp();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Each setter assigns rather than adds, so it replaces any earlier handler, and passing
        /// null detaches it.
        /// </summary>
        public void setOnMessageBack(EventHandler<MessageEventArgs> onMessage) { OnMessage = onMessage; }
        public void setOnOpenBack(EventHandler onOpen) { OnOpen = onOpen; }
        public void setOnCloseBack(EventHandler<CloseEventArgs> onClose) { OnClose = onClose; }
        public void setOnErrorBack(EventHandler<ErrorEventArgs> onError) { OnError = onError; }

        /// <summary>
        /// 激活检测：param依次为license_id, app_id, pri_key, pub_key, nic_ip, nic_mac, bios_sn, cpu_id,
        /// disk_sn, disk_vol_id, timestamp, sign, 激活检测地址, websocket代理地址
        /// </summary>
        /// <returns>已激活返回null，否则返回错误信息</returns>
        public string setParam(string[] param)
        {
            // param needs at least 14 entries. The URL is stored before the activation check, so
            // it is set even when this method returns an error.
            url = param[13];
            var author = new Models.WebSocket.AIActivateRequest
            {
                license_id = param[0], app_id = param[1], pri_key = param[2], pub_key = param[3],
                nic_ip = param[4], nic_mac = param[5], bios_sn = param[6], cpu_id = param[7],
                disk_sn = param[8], disk_vol_id = param[9], timestamp = param[10], sign = param[11],
                version = 2
            };
            // param[12] is the activation endpoint, and the request body is the JSON-serialized
            // request object.
            string str = SelriLia.Utils.HttpUtils.SendHttpRequest(param[12], Newtonsoft.Json.JsonConvert.SerializeObject(author), SelriLia.Utils.HttpRequestType.POST);
            if (string.IsNullOrEmpty(str))
            {
                return "AI检测接口是否激活request发送没有返回";
            }
            var response = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.WebSocket.AICheckActivateResponse>(str);
            // Activation needs a parsed response with both flags true; for example, success true
            // with active false falls through and returns the message.
            if (response != null && response.success && response.active)
            {
                return null;
            }
            // Falls back to the raw response text when parsing gives null or msg is null, so a
            // failure always returns a non-empty string.
            return response?.msg ?? str;
        }

        /// <summary>
        /// 连接websocket代理，断开后重连，最多maxConnectTimes次
        /// </summary>
        public void build()
        {
            // Each call replaces websocketClient with a new client for the URL stored by setParam.
            websocketClient = new WebSocket(url);
            websocketClient.OnOpen += AsrWebsocket_OnOpen;
            websocketClient.OnMessage += AsrWebsocket_OnMessage;
            websocketClient.OnError += AsrWebsocket_OnError;
            websocketClient.OnClose += AsrWebsocket_OnClose;
            // A successful open resets the counter, so the retry limit applies only to consecutive
            // failed connections.
            websocketClient.OnOpen += (sender, e) => connectTimes = 0;
            websocketClient.OnClose += (sender, e) =>
            {
                // The post-increment compares before adding, so counts 0 to 9 pass and at most 10
                // reconnects follow in a row. This handler runs after the forwarding handler added
                // above.
                if (isStart && connectTimes++ < maxConnectTimes)
                {
                    websocketClient.ConnectAsync();
                }
            };
            // isStart is set before connecting so that a close from a failed first attempt already
            // triggers retries.
            isStart = true;
            connectTimes = 0;
            websocketClient.ConnectAsync();
        }

        //发送语音数据
        public bool sendData(byte[] data, Action<bool> isComplete)
        {
            // This overload never calls isComplete; the caller learns the result only from the
            // return value.
            if (isStart && websocketClient != null && websocketClient.ReadyState == WebSocketState.Open)
            {
                try
                {
                    websocketClient.Send(data);
                    return true;
                }
                catch (Exception e)
                {
                    // A send error is logged and falls through to return false.
                    GalriRel.WriteLog("websocket 发送失败 " + e.ToString());
                }
            }
            return false;
        }

        /// <summary>
        /// 停止：不再发送并关闭连接
        /// </summary>
        public void stop()
        {
            // The flag is cleared before Close so that the reconnect handler sees it false and
            // does not reconnect.
            isStart = false;
            websocketClient?.Close();
        }

        //发送完毕回调
        private void sendComplete(bool isComplete) { }

        //发送send
        public void sendData(string txt, Action<bool> isComplete = null)
        {
            // When not started or not open, the text is not queued for later; it is dropped after
            // logging, and isComplete gets false.
            if (isStart && websocketClient.ReadyState == WebSocketState.Open)
            {
                try
                {
                    websocketClient.Send(txt);
                    // Unlike the binary overload, this one reports success through the callback
                    // and returns nothing.
                    isComplete?.Invoke(true);
                }
                catch (Exception e)
                {
                    // Send failures are logged and reported to isComplete as false.
                    GalriRel.WriteLog("websocket 发送失败 " + e.ToString());
                    isComplete?.Invoke(false);
                }
            }
            else
            {
                GalriRel.WriteLog("websocket 断开，不能发送消息");
                isComplete?.Invoke(false);
            }
        }

        /// <summary>
        /// 保存录音（语音识别）
        /// </summary>
        private System.IO.FileStream fileStreamSend = null;

        static AsrWebsocketImp(){

        }

        //内部代理
        #region
        #region AsrWebsocket
        private void AsrWebsocket_OnClose(object sender, CloseEventArgs e)
        {
            // Each handler forwards only when a subscriber is attached; with none, the event is
            // silently ignored.
            if (OnClose != null)
            {
                OnClose(sender, e);
            }
        }

        private void AsrWebsocket_OnOpen(object sender, EventArgs e)
        {
            if (OnOpen != null)
            {
                OnOpen(sender, e);
            }
        }
        private void AsrWebsocket_OnMessage(object sender, MessageEventArgs e)
        {
            if (OnMessage != null)
            {
                OnMessage(sender, e);
            }
        }

        private void AsrWebsocket_OnError(object sender, ErrorEventArgs e)
        {
            if (OnError != null)
            {
                OnError(sender, e);
            }
        }
        #endregion
        #endregion

    }
}
