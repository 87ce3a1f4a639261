/*
 * Declares the file-event callback delegate, plus a task list with its own lock object, an id
 * counter, and a volatile static instance with a static lock.
 */
using System.Collections.Generic;

namespace SelriLia.Http
{
    internal class HttpFileHelper
    {
        private int taskId = 0;
        private List<HttpFileTaskInfo> listTask = null;
        private readonly object listLockHelper = new object();
        private static volatile HttpFileHelper _instance = null;
        private static readonly object _lockHelper = new object();

        public delegate void HttpFileEventHandler(HttpFileEventArgs args);

    }

}
