/*
 * Runs speech recognition for the notes feature as a process-wide singleton over
 * AsrProvider.AsrNamePipe. SetDefaultConfigStart writes default INI settings for the first input
 * device, then calls Start. Start stops any live session and opens a new one with the activation
 * parameters held by AsrWebSocketService. Recognized text flows from mySuccessHandle to
 * textEventHandler as TextEventArgs. Each error routed to myErrorHandle triggers Restart, which
 * stops the session and starts it again until reconnectTimes passes MaxReconnectTimes. The pipe's
 * isStarted flag is the shared state that Start and Stop check before stopping.
 */
using AsrProvider.Model;
using SelriLia.Meeting;
using SelriLia.src.Common;
using SelriLia.src.Managers.AsrWebSocket;
using log4net.Config;
using log4net.Repository;
using System;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using SelriLia.Log;
using System.Collections.Generic;
using Action = System.Action;

namespace SelriLia.Notes.AsrServer
{
    partial class AsrServerManager
    {
        public class AsrServerInfo
        {
            public VoiceRecognitionState voiceRecognitionState;
        }

        private MeetingInfo mtgInfo;

        /// <summary>
        /// Set by SetDefaultConfigStart; the meeting window reads and clears it when it leaves.
        /// </summary>
        public bool IsOpen = false; // 是否开启语音识别
        /// <summary>
        /// Counts restart attempts across every error this instance handles. Restart
        /// post-increments it on each non-debug error.
        /// </summary>
        private int reconnectTimes = 0; //语音识别发起重启的总次数
        private int MaxReconnectTimes = 3;//语音识别重启的最大次数

        public delegate void TextEventDelegate(TextEventArgs e);
        /// <summary>
        /// Subscribers receive the CurrentWord of each non-null recognition result.
        /// </summary>
        public TextEventDelegate textEventHandler;
        #region [ DLL Functions ]
        [System.Runtime.InteropServices.DllImport("kernel32")]
        //返回取得字符串缓冲区的长度
        private static extern int GetPrivateProfileString(string section, string key, string defVal, System.Text.StringBuilder retVal
            , int size, string filePath);

        [System.Runtime.InteropServices.DllImport("kernel32")]
        //返回0表示失败，非0为成功
        private static extern bool WritePrivateProfileString(string section, string key, string value, string filePath);

        #endregion

        #region[ Properties ]
        private bool isStarted
        {
            get
            {
                return AsrProvider.AsrNamePipe.isStarted;
            }
        }
        #endregion
        #region[ Instance ]

        /// <summary>
        /// volatile plus the second null check inside the lock keeps two threads from each creating
        /// an instance, and stops a reader from seeing a half-built one.
        /// </summary>
        private static volatile AsrServerManager _instance = null;
        private static readonly object _lockHelper = new object();

        public static AsrServerManager GetInstance()
        {
            if (null == _instance)
            {
                lock (_lockHelper)
                {
                    if (null == _instance)
                    {
                        _instance = new AsrServerManager();
                    }
                }
            }
            return _instance;
        }
        #endregion

        #region[ public methods ]
        /// <summary>
        /// 设置默认参数
        /// </summary>
        public void SetDefaultConfig(string devName, string userId)
        {
            // 单声道，角色为当前用户
            WritePrivateProfileString(devName, AsrConfig.STR_CHANNELTYPE_KEY, AsrConfig.STR_CHANNELTYPE_SINGLE, AsrConfig.ConfigPath);
            // Pairs with the single-channel type written above: the device's section gets a
            // single-user key naming userId as the speaker.
            WritePrivateProfileString(devName, AsrConfig.STR_USERNAME_SIGNLE_KEY, userId, AsrConfig.ConfigPath);
        }

        /// <summary>
        /// 以默认参数（第一个麦克风、当前用户）启动语音识别
        /// </summary>
        public void SetDefaultConfigStart()
        {
            List<string> devNames = AsrConfigHelper.GetDevNames();
            // With no input device the INI writes are skipped, yet Start still runs and IsOpen is
            // still set.
            if (devNames.Count > 0)
            {
                SetDefaultConfig(devNames[0], MeetingInfoManager.GetInstance().mtgInfo.currentId);
            }
            Start();
            IsOpen = true;
        }

        /// <summary>
        /// 启动录音
        /// </summary>
        public void Start(Action<SucessModel> m_successHandle = null, Action<ErrorModel> m_errorHandle = null, Action<VolumeMode> m_volumeHandle = null)
        {
            // Stopping a running session first keeps a new start from stacking on a live one.
            if (AsrProvider.AsrNamePipe.isStarted)
            {
                AsrProvider.AsrNamePipe.stop(AsrMsgType.StopAsr);
            }
            SelriLia.src.Models.WebSocket.AIActivateRequest param = AsrWebSocketService.GetInstance().AiParam;
            // An empty app_id means no activation data is available. The attempt is logged and
            // nothing is started, with no retry from this method.
            if (!string.IsNullOrEmpty(param.app_id))
            {
                AsrConfigHelper.CheckIP(param);
                Author authorModel = new Author(param.app_id, param.pub_key, param.pri_key, param.license_id, param.hardwareinfo);
                // Results, errors and volume updates come back through the private handlers below.
                AsrProvider.AsrNamePipe.start(authorModel, "AddIn", mySuccessHandle, myErrorHandle, myVolumeHandle, true);
            }
            else
            {
                GalriRel.WriteLog("获取的Ai参数为空值");
            }
        }

        /// <summary>
        /// 停止录音
        /// </summary>
        public void Stop()
        {
            if (AsrProvider.AsrNamePipe.isStarted)
            {
                AsrProvider.AsrNamePipe.stop(AsrMsgType.StopAsr);
            }
        }

        private void myVolumeHandle(AsrProvider.VolumeMode obj)
        {

        }
        private void mySuccessHandle(AsrProvider.SucessModel obj)
        {
            // Null results are dropped, so OnAsrReceivedSuccess can read CurrentWord without a
            // check.
            if (null != obj)
            {
                OnAsrReceivedSuccess(obj);
            }
        }
        private void myErrorHandle(AsrProvider.ErrorModel obj)
        {
            // The null-conditional reads let a null error object still be logged, as an empty code
            // and message, before the restart.
            GalriRel.WriteLog("语音识别出错：" + obj?.ErrorCode + " " + obj?.ErrorMsg);
            this.Restart();
        }

        private void infoErrorHandle(AsrProvider.ErrorModel obj)
        {
            this.Restart();
        }

        private void seriousErrorhandle(AsrProvider.ErrorModel obj)
        {
            this.Restart();
        }

        private void OnAsrReceivedSuccess(AsrProvider.SucessModel successModel)
        {
            textEventHandler?.Invoke(new TextEventArgs { text = successModel.CurrentWord });
        }

        #endregion

        private void Restart()
        {
            // Stop runs even in debug mode, so an error there ends the session without any retry.
            Stop();
            if (!AsrProvider.AsrNamePipe.isDebug)
            {
                // Post-increment compares the old count. With MaxReconnectTimes at 3, errors one
                // to three see 0, 1 and 2 and restart. The fourth error sees 3, fails the test,
                // and logs a count of 4.
                if (reconnectTimes++ < MaxReconnectTimes)
                    Start();
                else
                    GalriRel.WriteLog("语音识别重启次数超出上限！重启次数：" + reconnectTimes);
            }

        }
    }
}
