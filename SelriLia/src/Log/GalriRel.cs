/*
 * Forwards info messages to LogHelper and exposes the log directory from PathUtils, which
 * LogHelper uses to place its files.
 */
using System;

namespace SelriLia.Log
{
    class GalriRel
    {
        private const string PathXyDump = "XYDump";
        public static void WriteLog(string msg)
        {
            LogHelper.WriteLog(msg);
        }
        public static String LogPath
        {
            get
            {
                return SelriLia.src.Utils.PathUtils.getCMLogsPathName();
            }
        }

    }
}
