/*
 * Configures two log4net loggers in code rather than from a config file. The static constructor
 * gives each logger a rolling file appender before either is first used, and WriteLog sends
 * messages only to the info logger.
 */
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository;
using log4net.Repository.Hierarchy;

namespace SelriLia.Log
{
    /// <summary>
    /// Log4net 日志处理类
    /// </summary>
    class LogHelper
    {
        public static readonly ILog loginfo = LogManager.GetLogger("loginfo");
        public static readonly ILog logerror = LogManager.GetLogger("logerror");


        static LogHelper()
        {
            // 每个日志器写入 GalriRel.LogPath 下同名的文件，按日期滚动
            AddFileAppender(loginfo);
            AddFileAppender(logerror);
            // Marks the repository as configured once both appenders are attached.
            loginfo.Logger.Repository.Configured = true;
        }

        private static void AddFileAppender(ILog log)
        {
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level - %message%newline");
            // ActivateOptions must run on both layout and appender after their properties are set;
            // until it runs, the appender does not open its file.
            layout.ActivateOptions();
            RollingFileAppender appender = new RollingFileAppender();
            appender.Name = log.Logger.Name;
            appender.File = Path.Combine(GalriRel.LogPath, log.Logger.Name + ".log");
            appender.AppendToFile = true;
            appender.RollingStyle = RollingFileAppender.RollingMode.Date;
            appender.DatePattern = "yyyyMMdd";
            appender.Layout = layout;
            appender.ActivateOptions();
            Logger logger = (Logger)log.Logger;
            logger.AddAppender(appender);
            logger.Level = Level.All;
            // With Additivity off, these events go only to this appender and do not also reach
            // ancestor appenders such as the root's.
            logger.Additivity = false;
        }


        public static void WriteLog(string info)
        {
            loginfo.Info(info);
        }
    }
}
