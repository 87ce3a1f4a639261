/*
 * Downloads evidence files over HTTP, one background thread per task, through a single shared
 * instance. StartTask checks the task, gives it an id, records it in the task list and starts a
 * thread running DownloadFile. DownloadFile streams the response into a temporary file, renames it
 * to the target path and reports progress through Notify. Whether the download succeeds or fails,
 * the task is then taken out of the list. The token given to SetToken is sent as a Bearer header
 * on every download that starts after the call.
 */
namespace SelriLia.Http
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Threading;
    using SelriLia.Log;

    /// <summary>
    /// Keeps the running evidence-file transfers and the access token.
    /// </summary>
    internal class HttpEvidenceFileHelper
    {
        /// <summary>
        /// Last id handed out; it is only changed under listLockHelper.
        /// </summary>
        private int taskId = 0;
        private string m_token = "";
        /// <summary>
        /// Tasks that have started and not yet ended; created in GetInstance and guarded by
        /// listLockHelper.
        /// </summary>
        private List<HttpEvidenceFileTaskInfo> listTask = null;
        private readonly object listLockHelper = new object();
        /// <summary>
        /// Appended to the target path while bytes arrive, so "a/b.pdf" is written as
        /// "a/b.pdf.download".
        /// </summary>
        public static readonly string downloadTempSuffix = ".download";
        /// <summary>
        /// volatile, so a thread reading _instance without the lock still sees a fully published
        /// instance.
        /// </summary>
        private static volatile HttpEvidenceFileHelper _instance = null;
        private static readonly object _lockHelper = new object();

        /// <summary>
        /// Overwrites the stored token; any string is accepted, including null.
        /// </summary>
        public void SetToken(string token)
        {
            this.m_token = token;
        }

        public delegate void HttpFileEventHandler(HttpEvidenceFileEventArgs args);

        public static HttpEvidenceFileHelper GetInstance()
        {
            // Double-checked locking: the outer check skips the lock once the instance exists, and
            // the inner one stops two threads that both saw null from each creating an instance.
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        // The list is set in the initializer, so it exists before the instance
                        // becomes visible to other threads.
                        _instance = new HttpEvidenceFileHelper { listTask = new List<HttpEvidenceFileTaskInfo>() };
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 加入下载任务并在工作线程上传输；返回任务号，不能下载（非下载任务或没有地址）时返回 -1
        /// </summary>
        public int StartTask(HttpEvidenceFileTaskInfo task)
        {
            // A rejected task gets no id, is not listed and gets no thread.
            if (task.taskType != HttpEvidenceFileTaskType.DOWN_FILE || string.IsNullOrEmpty(task.url))
            {
                return -1;
            }
            lock (listLockHelper)
            {
                // Pre-increment under the lock, so the first task gets 1, the next 2, and no two
                // callers share an id.
                task.taskId = ++taskId;
                listTask.Add(task);
            }
            // Marked as background, so an unfinished download does not keep the process alive on
            // exit.
            task.thread = new Thread(() => DownloadFile(task)) { IsBackground = true };
            task.thread.Start();
            return task.taskId;
        }

        /// <summary>
        /// 带 Bearer token 下载到临时文件，完成后改名为 filePath；通过任务的 eventHandler 报告开始、完成或失败
        /// </summary>
        private void DownloadFile(HttpEvidenceFileTaskInfo task)
        {
            string tempPath = task.filePath + downloadTempSuffix;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(task.url);
                if (!string.IsNullOrEmpty(m_token))
                {
                    request.Headers.Add("Authorization", "Bearer " + m_token);
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    // ContentLength is -1 when the server sends no length, and it is passed on
                    // unchanged in events.
                    task.totalBytes = response.ContentLength;
                    Notify(task, HttpEvidenceFileEventType.STARTTransfer);
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(task.filePath)));
                    using (task.fileStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[64 * 1024];
                        int count;
                        while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            task.fileStream.Write(buffer, 0, count);
                            task.nowBytes += count;
                        }
                    }
                }
                // File.Move throws if the destination exists, so an older file is deleted first.
                if (File.Exists(task.filePath))
                {
                    File.Delete(task.filePath);
                }
                File.Move(tempPath, task.filePath);
                Notify(task, HttpEvidenceFileEventType.FINISHTransfer);
            }
            catch (Exception e)
            {
                GalriRel.WriteLog("证据文件下载失败：" + task.url + "。异常信息：" + e.Message);
                // A failure to delete the temporary file is ignored so that the error event is
                // still raised.
                try
                {
                    File.Delete(tempPath);
                }
                catch (Exception)
                {
                }
                Notify(task, HttpEvidenceFileEventType.ERRORDOWNLOAD);
            }
            finally
            {
                // Runs after success and after failure alike.
                task.fileStream = null;
                lock (listLockHelper)
                {
                    listTask.Remove(task);
                }
            }
        }

        /// <summary>
        /// Copies the task's counters and Tag into new event args; with no handler, nothing is
        /// sent.
        /// </summary>
        private static void Notify(HttpEvidenceFileTaskInfo task, HttpEvidenceFileEventType type)
        {
            task.eventHandler?.Invoke(new HttpEvidenceFileEventArgs { type = type, totalBytes = task.totalBytes, nowBytes = task.nowBytes, Tag = task.Tag });
        }
    }
}
