/*
 * Declares a download handler whose fields hold a file name, a file path, a FileStream and a
 * response Stream, all private to the class.
 */
using log4net;
using Microsoft.Win32;
using System.IO;
using log4net.Appender;
using log4net.Core;

namespace SelriLia.Notes
{
    /// <summary>
    /// 下载
    /// </summary>
    internal class DownloadHandler
    {
        private string fileName;
        private string filePath;
        private FileStream file;
        private Stream responseStream;

        public DownloadHandler()
        {
        }

        private void CreatSaveFileDialog()
        {
        }
    }
}
