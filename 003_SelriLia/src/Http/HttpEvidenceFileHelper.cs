namespace SelriLia.Http
{
    using System.Collections.Generic;

    /// <summary>
    /// Keeps the running evidence-file transfers and the access token.
    /// </summary>
    internal class HttpEvidenceFileHelper
    {
        private int taskId = 0;
        private string m_token = "";
        private List<HttpEvidenceFileTaskInfo> listTask = null;
        private readonly object listLockHelper = new object();
        public static readonly string downloadTempSuffix;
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
    }
}
