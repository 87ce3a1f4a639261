/*
 * Provides one shared OperationMonitor, created lazily in GetInstance through double-checked
 * locking; Stop and EmptyRemoteOperationQueue return false.
 */
using System.Threading;


namespace SelriLia.OperationMonitor
{
    //操作通知对象（单件）
    public class OperationMonitor
    {
        //监控线程运行标志
        private bool isRunning;

        //远程操作线程
        private Thread threadMonitor;

        //投递句柄
        private OperationInfoHandler infoHandler;



        /// <summary>
        /// Volatile, so a thread doing the unlocked first check sees the fully published instance
        /// rather than a stale null.
        /// </summary>
        private static volatile OperationMonitor _instance;
        private static readonly object _lockHelper = new object();//哈希锁

        //若只为单例模式，直接返回实例就可以了
        //需要给主旋律加上资源锁，通过双检查机制实现
        //所有使用static的都需要考虑线程安全问题
        public static OperationMonitor GetInstance()
        {
            if (_instance == null)
                lock (_lockHelper)
                {
                    // Checked again under the lock because another thread may have created the
                    // instance between the first check and taking the lock.
                    if (_instance == null)
                        _instance = new OperationMonitor();
                }

            return _instance;
        }

        //停止
        public bool Stop()
        {
            return false;
        }

        //清空队列
        public bool EmptyRemoteOperationQueue()
        {
            return false;
        }
    }
}
