/*
 * Holds the state of one evidence-file transfer task in public fields: its kind, file location,
 * upload parameters, callback and caller tag, worker thread, timer, stream and byte counts.
 */
namespace SelriLia.Http
{
    using SelriLia.JsonParam;
    using System.IO;
    using System.Threading;

    internal class HttpEvidenceFileTaskInfo
    {
        public HttpEvidenceFileTaskType taskType = HttpEvidenceFileTaskType.DOWN_FILE;

        public string url = "";

        public string fileName = "";

        public string filePath = "";

        public string fileSuffix = "";

        /// <summary>
        /// Typed upload parameters, where HttpFileTaskInfo keeps a plain string.
        /// </summary>
        public UploadEvidenceFileParamObject request = null;

        public object Tag = null;

        public HttpEvidenceFileHelper.HttpFileEventHandler eventHandler = null;

        public Thread thread = null;

        public System.Threading.Timer timer = null;

        public FileStream fileStream = null;

        public long nowBytes = 0;

        public long totalBytes = 0;

        public int taskId = 0;

        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public string uploadFileId { get; set; }

    }

}
