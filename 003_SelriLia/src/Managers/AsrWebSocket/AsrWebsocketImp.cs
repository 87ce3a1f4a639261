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
        /// 停止：不再发送并关闭连接
        /// </summary>
        public void stop()
        {
            isStart = false;
            websocketClient?.Close();
        }

        //发送完毕回调
        private void sendComplete(bool isComplete) { }

        //发送send
        public void sendData(string txt, Action<bool> isComplete = null)
        {
            // When not started or not open, the text is not queued for later; it is dropped after
            // logging, and the isComplete callback is never invoked.
            if (isStart && websocketClient.ReadyState == WebSocketState.Open)
            {
                try
                {
                    websocketClient.Send(txt);
                }
                catch (Exception e)
                {
                    // Send failures are logged and swallowed, so callers get no signal that the
                    // text was not delivered.
                    var str = "websocket 发送失败 " + e.ToString();
                    GalriRel.WriteLog(str);
                }
            }
            else
            {
                string text = "websocket 断开，不能发送消息";
                GalriRel.WriteLog(text);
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
