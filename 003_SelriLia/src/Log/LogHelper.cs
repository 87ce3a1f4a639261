using log4net;
using log4net.Repository;

namespace SelriLia.Log
{
    /// <summary>
    /// Log4net 日志处理类
    /// </summary>
    class LogHelper
    {
        /// <summary>
        /// Both loggers are resolved once by name; their output depends on log4net configuration
        /// for "loginfo" and "logerror".
        /// </summary>
        public static readonly ILog loginfo = LogManager.GetLogger("loginfo");
        public static readonly ILog logerror = LogManager.GetLogger("logerror");


        static LogHelper()
        {
        }


        /// <summary>
        /// Always logs at Info level through loginfo, regardless of message content.
        /// </summary>
        public static void WriteLog(string info)
        {
            loginfo.Info(info);
        }
    }
}
