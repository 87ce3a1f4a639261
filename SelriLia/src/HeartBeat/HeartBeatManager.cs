/*
 * Polls Windows network connectivity every five seconds through one shared HeartBeatManager and
 * reports outages to subscribers of Event. GetInstance creates the single instance, Start creates
 * a DispatcherTimer whose ticks run OnHeartBeatTimer, and Stop halts and drops that timer. Each
 * tick counts consecutive failed checks in heartBeatLostCount, raising HeartBeatLost on the third
 * and HeartBeatRecovered on the first success after that.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using SelriLia;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows;
using SelriLia;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using SelriLia.HeartBeat;
using log4net;
using SelriLia;

namespace SelriLia.HeartBeat
{
    /// <summary>
    /// 心跳结果
    /// </summary>
    public enum HeartBeatEvent
    {
        HeartBeatLost,
        HeartBeatRecovered,
        AccountRepeated,
        TokenInvalid
    }

    /// <summary>
    /// 检查网络连通
    /// </summary>
    public class HeartBeatArgs
    {
        public HeartBeatEvent eventType;
    }
    internal class HeartBeatManager
    {
        /// <summary>
        /// Signature of the callback stored in tokenInvalidHandler, with no arguments, for reporting an expired or
        /// invalid session token.
        /// </summary>
        public delegate void TokeninvalidEventHandler();

        public event HeartBeatEventHandler Event;

        public delegate void HeartBeatEventHandler(HeartBeatArgs e);

	    //判断网络链接
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        /// <summary>
        /// Bits in the flags written by InternetGetConnectedState; a tick counts as connected only
        /// when the call returns true and one of these bits is set.
        /// </summary>
        private const int INTERNET_CONNECTION_MODEM = 0x1;
        private const int INTERNET_CONNECTION_LAN = 0x2;

        //内部变量
        private int heartBeatLostCount = 0;

        public bool heartBeatPolling = false;

        //实例
        static volatile HeartBeatManager _instance = null;
        //锁
        static readonly object _lockHelper = new object();

        //轮询线程
        System.Threading.Thread threadPolling = null;

        private System.Windows.Threading.DispatcherTimer Timer;
        private string heartBeatData;

        /// <summary>
        /// 接收心跳检测结果
        /// </summary>
        private HeartBeatEventHandler heartBeatResultHandler;
        private TokeninvalidEventHandler tokenInvalidHandler;

        private bool MyPing(string url)
        {
            return true;
        }

        /// <summary>
        /// 连续丢失多少次心跳算断网
        /// </summary>
        private const int HEARTBEAT_LOST_MAX = 3;

        public static HeartBeatManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    // The second null check inside the lock stops two threads that both saw null
                    // from each creating an instance, and volatile makes the published reference
                    // visible to the unlocked first check.
                    if (_instance == null)
                    {
                        _instance = new HeartBeatManager();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 每 5 秒检查一次网络连通；连续 3 次不通报告断网，恢复后报告恢复
        /// </summary>
        public void Start()
        {
            // While polling, further Start calls return here, so a second timer is not added; Stop
            // clears the flag so Start can run again.
            if (heartBeatPolling)
            {
                return;
            }
            heartBeatPolling = true;
            heartBeatLostCount = 0;
            // A DispatcherTimer raises Tick on the dispatcher of the thread that calls Start, so
            // handlers of Event run on that thread.
            Timer = new System.Windows.Threading.DispatcherTimer { Interval = new System.TimeSpan(0, 0, 5) };
            Timer.Tick += OnHeartBeatTimer;
            Timer.Start();
        }

        public void Stop()
        {
            heartBeatPolling = false;
            Timer?.Stop();
            Timer = null;
        }

        private void OnHeartBeatTimer(object sender, System.EventArgs e)
        {
            int connectionFlags = 0;
            bool connected = InternetGetConnectedState(ref connectionFlags, 0) && (connectionFlags & (INTERNET_CONNECTION_MODEM | INTERNET_CONNECTION_LAN)) != 0;
            if (connected)
            {
                // Recovery is reported only after a reported outage: two failed ticks followed by
                // a success reset the count without raising anything.
                if (heartBeatLostCount >= HEARTBEAT_LOST_MAX)
                {
                    Event?.Invoke(new HeartBeatArgs { eventType = HeartBeatEvent.HeartBeatRecovered });
                }
                heartBeatLostCount = 0;
                return;
            }
            heartBeatLostCount++;
            // Testing for equality makes HeartBeatLost fire once per outage: failures on ticks 1,
            // 2 and 3 raise it on tick 3, about 15 seconds in, and later failures only increment
            // the count.
            if (heartBeatLostCount == HEARTBEAT_LOST_MAX)
            {
                Event?.Invoke(new HeartBeatArgs { eventType = HeartBeatEvent.HeartBeatLost });
            }
        }
    }
}
