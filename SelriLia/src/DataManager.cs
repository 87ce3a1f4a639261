/*
 * Provides one shared DataManager per process through lazy, thread-safe creation. It holds
 * app-wide state, currently a flag marking whether a voice check is running.
 */
namespace SelriLia.src
{
    class DataManager
    {
        /// <summary>
        /// volatile keeps threads from seeing a stale null or a reference to a not-yet-built
        /// instance, which the outer lock-free null check depends on.
        /// </summary>
        private static volatile DataManager _instance;
        private static readonly object _lockHelper = new object();

        /// <summary>
        /// Public field with no locking; readers on other threads get no synchronization guarantees
        /// for it.
        /// </summary>
        public bool IsInVoiceCheck = false;
        /// <summary>
        /// The private constructor forces all callers through GetInstance.
        /// </summary>
        private DataManager()
        {

        }

        public static DataManager GetInstance()
        {
            if (_instance == null)
            {
                //只有第一次实例化时会去竞争lock所以对于后续程序走到此判断的时候会先判断_instance == null是否为空。不为空意味着已经有实例。
                //则直接返回避免程序总是执行到lock操作（lock操作已经经过优化，但让程序减少执行到lock还是不错选择（有人做了测试采取这种方式）。
                lock (_lockHelper)
                {
                    //必须再次检查_instance是否为null，否则有可能多个线程可以会穿透第一个非null判断,
                    //    比如多个线程某一时刻判断_instance == null会为true(比如两个线程同时到达第一个if判断处)
                    //那么他们分别进入lock --而lock会强制他们进入强行排队进入判断里面
                    //那么可能在第一个进入了lock， 会创建一个实例，在第二个进入lock时候如果不在次判断是否为null，
                    //那么会可能再次创建一个实例（此时未创建之前时，构造方法里面的代码依还是会被执行），
                    if (_instance == null)
                    {
                        _instance = new DataManager();
                    }
                }
            }
            return _instance;
        }



    }
}
