/*
 * Writes a browser download to a file the user picks. StartDownload asks for a path and opens the
 * stream, ReceivedData appends each chunk, and Complete flushes and closes it. All three methods
 * share the single file field. While it is null, ReceivedData returns false.
 */
using CefSharp;
using Microsoft.Win32;
using System;
using System.IO;

namespace SelriLia.Browser
{
    class DownloadHandler : IDownloadHandler
    {
        #region 来自CefSharp.IDownloadHandler接口的方法
        public void Complete()
        {
            try
            {
                if (null != file)
                {
                    file.Flush();
                    file.Close();
                    file = null;
                }
            }
            catch (Exception)
            {
                file = null;
            }
        }

        public bool ReceivedData(byte[] data)
        {
            if (null == file)
                return false;

            try
            {
                file.Write(data, 0, data.Length);
            }
            catch (Exception)
            {
                // Close can throw as well, so the field is set to null in both branches and any
                // later chunk is refused.
                try
                {
                    file.Close();
                    file = null;
                }
                catch (Exception)
                {
                    file = null;
                }
                return false;
            }

            return true;
        }
        #endregion

        private string filePath = "";
        private FileStream file = null;

        public SaveFileDialog saveFileDialog = new SaveFileDialog();
        public void StartDownload(string fileName)
        {
            saveFileDialog.FileName = fileName;

            // ShowDialog returns a nullable bool, so only an explicit true opens a stream.
            // FileMode.Create truncates a file that already exists at that path.
            if (true == saveFileDialog.ShowDialog())
            {
                filePath = saveFileDialog.FileName.ToString();
                file = new FileStream(filePath, FileMode.Create);
            }
            else
            {
                return;
            }
        }
    }
}
