/*
 * Acts as one shared coordinator for the app's windows and speech features, reached through
 * GetInstance. It tracks a meeting window and a law-discipline window, brings whichever exists to
 * the front, and closes or releases the discipline window. Recognised speech text goes to whoever
 * assigned onReciveVoiceWords, and room user names go to the ASR WebSocket service as hotwords.
 */
using SelriLia.LawDiscipline;
using SelriLia.src.Managers.AsrWebSocket;
using System.Linq;
using System.Windows;
using SelriLia.Enum;

namespace SelriLia.src.Managers.Page
{
    internal class PageLogicManager
    {
        /// <summary>
        /// 当前显示的窗口
        /// </summary>
        public Window currentWindow { get; set; }

        public VideoMeetingWindowTab meetingWindow { get; set; }

        
        public LawDisciplineWindow ldWindow { get; set; }

        /// <summary>
        /// 不支持远程视频时触发人脸识别
        /// </summary>
        public bool faceVerified { get; set; }

        /// <summary>
        /// 派警后开庭状态
        /// </summary>
        public MeetingState courtStatus { get; set; }

        /// <summary>
        /// 语音翻译回调
        /// </summary>
        public delegate void OnReciveVoiceWords(string msg);
        public OnReciveVoiceWords onReciveVoiceWords;

        private static volatile PageLogicManager _instance;
        private static readonly object _lockHelper = new object();
        private PageLogicManager()
        { }
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating one; volatile on
        /// _instance keeps the published reference visible across threads.
        /// </summary>
        public static PageLogicManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                        _instance = new PageLogicManager();
                }
            }
            return _instance;
        }

        #region 会议和窗口相关

        /// <summary>
        /// 入会窗口显示提示框
        /// </summary>
        /// <param name="isError">错误字体颜色</param>
        /// <param name="hint">提示文字</param>
        public void SetEnterMeetingWindowHint(bool isError, string hint)
        {
            /// 先关闭进入口的上层window
            PageLogicManager.GetInstance().closeLawWindow();
            // There is no null check, so this throws if meetingWindow was never assigned.
            meetingWindow.SetEnterMeetingWindowHint(isError, hint);
        }

        /// <summary>
        /// 显示窗口到最上层
        /// </summary>
        public void showLawWindowTop()
        {
            // The meeting window takes priority: if both windows exist, only it is raised and
            // recorded as currentWindow; if neither exists, nothing changes.
            if (meetingWindow != null)
            {
                this.currentWindow = meetingWindow;
                meetingWindow.ToTop();
                return;
            }

            if (ldWindow != null)
            {
                this.currentWindow = ldWindow;
                ldWindow.ToTop();
                return;
            }
        }

        /// <summary>
        /// 关闭执法纪律界面
        /// </summary>
        public void closeLawWindow()
        {
            closeActiveLdWindow();
        }

        /// <summary>
        /// 关闭倒计时窗口
        /// </summary>
        public void closeTimeoutTimer()
        {
            releaseLdWindow();
        }

        #endregion

        #region 方法

        /// <summary>
        /// 发送人脸识别消息
        /// </summary>
        public void sendFaceVerifySocketMsg() { }


        /// <summary>
        /// 向AI服务设置热词
        /// </summary>
        public void setHotwords2AI(System.Collections.Generic.List<SelriLia.User.RoomUser> ListRoomUser)
        {
            // Projects each user's name into an array; a null list throws here.
            AsrWebSocketService.GetInstance().aiHotwordAddOrUpdate(ListRoomUser.Select(u => u.name).ToArray());
        }

        /// <summary>
        /// 语音识别文字交给订阅者（开庭窗口）
        /// </summary>
        public void sendVoiceSocketMsg(string text)
        {
            // The null-conditional call does nothing when no subscriber has been assigned.
            onReciveVoiceWords?.Invoke(text);
        }

        public void clearAIVoiceList() { }

        private void closeActiveLdWindow()
        {
            // OnClose runs only while the window is active, and the reference is kept, unlike
            // releaseLdWindow, which calls Close and clears ldWindow so a later showLawWindowTop
            // skips it.
            if (ldWindow != null && ldWindow.IsActive)
            {
                ldWindow.OnClose();
            }
        }

        private void releaseLdWindow()
        {
            if (ldWindow != null)
            {
                ldWindow.Close();
                ldWindow = null;
            }
        }
        #endregion

    }
}
