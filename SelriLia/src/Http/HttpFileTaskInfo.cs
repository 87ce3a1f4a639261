/*
 * Holds the state of one file-transfer task in public fields; eventHandler uses HttpFileHelper's
 * delegate, so its events arrive as HttpFileEventArgs.
 */
namespace SelriLia.Http
{
    using System.IO;
    using System.Threading;

    internal class HttpFileTaskInfo
    {
        public HttpFileTaskType taskType = HttpFileTaskType.DOWN_FILE;

        public string url = "";

        public string fileName = "";

        public string filePath = "";

        public string fileSuffix = "";

        /// <summary>
        /// A plain string that defaults to empty, not a typed parameter object.
        /// </summary>
        public string request = "";

        public object Tag = null;

        public HttpFileHelper.HttpFileEventHandler eventHandler = null;

        public Thread thread = null;

        public System.Threading.Timer timer = null;

        public FileStream fileStream = null;

        public long nowBytes = 0;

        public long totalBytes = 0;

        public int taskId = 0;
    }

}
