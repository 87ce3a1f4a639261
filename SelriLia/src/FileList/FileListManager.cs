/*
 * Keeps three per-meeting caches of file entries: uploaded, awaiting approval and public. It
 * reports their changes through FileEvent. Init creates empty lists, starts a background thread
 * that fills them from three HTTP requests, and registers for file messages from the message bus.
 * Each message is turned into an entry, applied to the caches, and then passed to subscribers.
 * Uninit clears and drops the lists and removes the listener. Getters and loaders that index the
 * lists directly therefore work only between Init and Uninit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;

using SelriLia.Http;
using SelriLia.JsonParser;
using SelriLia.User;
using SelriLia.MessageBus;
using SelriLia.Log;

namespace SelriLia.FileList
{
    class FileListManager
    {
        public delegate void FileUpdateHandler(FileEventArgs args);

        public event FileUpdateHandler FileEvent = null;

        /// <summary>
        /// Double-checked locking. Volatile ensures a thread that reads a non-null instance sees a
        /// fully built object, and the lock makes only one construction happen.
        /// </summary>
        private static volatile FileListManager _instance = null;
        private static readonly object _lockHelper = new object();

        /// <summary>
        /// Set to true once the background load ends, whether or not it succeeded. Reset by Uninit.
        /// </summary>
        private  bool IsInitList = false;

        private string meetingId = "";
        private string userId = "";

        /// <summary>
        /// Created by Init and set to null by Uninit. The Add and Delete helpers check for null,
        /// but GetApprovingFileList and GetUserPublicFileList do not and throw outside that window.
        /// </summary>
        private List<FileListItemInfo> listUploadFile = null;
        private List<FileListItemInfo> listApprovingFile = null;
        private List<FileListItemInfo> listPublicFile = null;

        private FileListManager()
        {
        }

        public static FileListManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new FileListManager();
                    }
                }
            }
            return _instance;
        }

        //初始化文件列表
        public bool Init(string meetingId, string userId)
        {
            this.meetingId = meetingId;
            this.userId = userId;

            listUploadFile = new List<FileListItemInfo>();
            listApprovingFile = new List<FileListItemInfo>();
            listPublicFile = new List<FileListItemInfo>();

            // The lists must exist before this thread starts because the loaders append into them.
            // Subscribe to FileEvent before calling Init, since the thread may raise the init
            // event at any moment after Start.
            Thread th = new Thread(InitListProc);
            th.Start();

            MessageBus.MessageBus busInstance = MessageBus.MessageBus.GetInstance();
            // From here file messages can arrive and update the lists, even before the initial
            // load has finished.
            busInstance.AddListener(new MessageBus.MessageBus.MessageHandler(OnMessageHandler), MessageListenerType.MSG_LISTENER_FILE);

            return true;
        }

        public bool Uninit()
        {
            IsInitList = false;

            meetingId = "";
            userId = "";

            if (listUploadFile != null)
            {
                listUploadFile.Clear();
                listUploadFile = null;
            }
            if (listApprovingFile != null)
            {
                listApprovingFile.Clear();
                listApprovingFile = null;
            }
            if (listPublicFile != null)
            {
                listPublicFile.Clear();
                listPublicFile = null;
            }

            MessageBus.MessageBus busInstance = MessageBus.MessageBus.GetInstance();
            // A new delegate over the same instance method compares equal to the one added in
            // Init.
            busInstance.DeleteListener(new MessageBus.MessageBus.MessageHandler(OnMessageHandler));

            return true;
        }

        public bool IsInitFileList()
        {
            return IsInitList;
        }

        /// <summary>
        /// Returns the live cached list, not a copy, so a caller's changes alter the manager's
        /// state.
        /// </summary>
        public List<FileListItemInfo> GetUploadFileList()
        {
            return listUploadFile;
        }

        public List<FileListItemInfo> GetApprovingFileList()
        {
            List<FileListItemInfo> tempList = new List<FileListItemInfo>();
            tempList.CopyTo(listApprovingFile.ToArray());

            // Result is a new list holding the same item objects, sorted descending by the
            // uploader name followed by the upload time as one key. For example, "Bob"+"10" gives
            // "Bob10", which sorts before "Ann12", so Bob's files come first.
            tempList = (from p in listApprovingFile orderby p.fileUploaderName + p.fileUploadTime descending select p).ToList(); //倒序

            return tempList;
        }

        public List<FileListItemInfo> GetPublicFileList()
        {
            return listPublicFile;
        }

        /// <summary>
        /// Linear scan that keeps entries whose uploader id equals the argument. Returns a new list
        /// of the shared items, which is empty when nothing matches.
        /// </summary>
        public List<FileListItemInfo> GetUserPublicFileList(string userId)
        {
            List<FileListItemInfo> userList = new List<FileListItemInfo>();

            for (int i = 0; i < listPublicFile.Count; i ++)
            {
                FileListItemInfo info = listPublicFile[i];
                if (string.Compare(userId, info.fileUploaderId) == 0)
                {
                    userList.Add(info);
                }
            }

            return userList;
        }

        /// <summary>
        /// Appends the user's uploaded files to the cache. Returns false when either id is empty,
        /// the response is empty or parsing fails. Only a parse failure is logged, with both the
        /// URL and the response.
        /// </summary>
        private bool LoadUploadFileList()
        {
            if (string.Compare("", meetingId) == 0 || string.Compare("", userId) == 0)
                return false;

            HttpClientWrapper http = new HttpClientWrapper();
            string url = HttpInterface.CreateLoadUploadedFiles(meetingId, userId);

            http.SetServiceUrl(HttpConfig.url);
            string result = http.Post(url, 10000);
            if (string.Compare("", result) == 0)
                return false;

            JsonLoadUploadedFilesObject jsonFiles = new JsonLoadUploadedFilesObject();
            if (!jsonFiles.ParseObject(result))
            {
                GalriRel.WriteLog("LoadUploadFileList:" + url + "\r\n" + result);
                return false;
            }

            SetUploadFileList(jsonFiles.Data.fileList);

            return true;
        }

        /// <summary>
        /// Same flow as the upload load, but on success the raw response is logged. Nothing is
        /// logged on failure.
        /// </summary>
        private bool LoadApprovingFileList()
        {
            if (string.Compare("", meetingId) == 0 || string.Compare("", userId) == 0)
                return false;

            HttpClientWrapper http = new HttpClientWrapper();
            string url = HttpInterface.CreateLoadApprovingFiles(meetingId, userId);

            http.SetServiceUrl(HttpConfig.url);
            string result = http.Post(url, 10000);
            if (string.Compare("", result) == 0)
                return false;

            JsonLoadApprovingFilesObject jsonFiles = new JsonLoadApprovingFilesObject();
            if (!jsonFiles.ParseObject(result))
                return false;

            SetApprovingFileList(jsonFiles.Data.fileList);
            GalriRel.WriteLog(result);
            return true;
        }

        /// <summary>
        /// Same flow for files open to everyone in the meeting, with no logging on either path.
        /// </summary>
        private bool LoadPublicFileList()
        {
            if (string.Compare("", meetingId) == 0 || string.Compare("", userId) == 0)
                return false;

            HttpClientWrapper http = new HttpClientWrapper();
            string url = HttpInterface.CreateLoadPermittedFiles(meetingId, userId);

            http.SetServiceUrl(HttpConfig.url);
            string result = http.Post(url, 10000);
            if (string.Compare("", result) == 0)
                return false;

            JsonLoadPermittedFiles jsonFiles = new JsonLoadPermittedFiles();
            if (!jsonFiles.ParseObject(result))
                return false;

            SetPublicFileList(jsonFiles.Data.fileList);

            return true;
        }

        /// <summary>
        /// A null list or a null item is ignored. There is no check for an existing id, so the
        /// caller decides uniqueness.
        /// </summary>
        public void AddUploadFileListItemInfo(FileListItemInfo info)
        {
            if (listUploadFile != null && info != null)
                listUploadFile.Add(info);
        }

        public void AddApprovingFileListItemInfo(FileListItemInfo info)
        {
            if (listApprovingFile != null && info != null)
                listApprovingFile.Add(info);
        }

        public void AddPublicFileListItemInfo(FileListItemInfo info)
        {
            if (listPublicFile != null && info != null)
                listPublicFile.Add(info);
        }

        /// <summary>
        /// Removes only the first entry with a matching id. The break also avoids skipping an
        /// element after RemoveAt shifts the indices.
        /// </summary>
        public void DeleteUploadFileListItemInfo(string fileId)
        {
            if (listUploadFile == null)
                return;

            for (int i = 0; i < listUploadFile.Count; i++)
            {
                if (string.Compare(fileId, listUploadFile[i].fileId) == 0)
                {
                    listUploadFile.RemoveAt(i);
                    break;
                }
            }
        }

        public void DeleteApprovingFileListItemInfo(string fileId)
        {
            if (listApprovingFile == null)
                return;

            for (int i = 0; i < listApprovingFile.Count; i++)
            {
                if (string.Compare(fileId, listApprovingFile[i].fileId) == 0)
                {
                    listApprovingFile.RemoveAt(i);
                    break;
                }
            }
        }

        public void DeletePublicFileListItemInfo(string fileId)
        {
            if (listPublicFile == null)
                return;

            for (int i = 0; i < listPublicFile.Count; i++)
            {
                if (string.Compare(fileId, listPublicFile[i].fileId) == 0)
                {
                    listPublicFile.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// The server's changed name becomes fileName and the original name becomes fileUsedName.
        /// The suffix is stored as-is and also drives the type info, and status is converted by
        /// SetFileStatus.
        /// </summary>
        private void SetFileListItemInfo(FileListItemInfo info, JsonFileInfo jsonFile)
        {
            info.fileId = jsonFile.fileId;
            info.fileName = jsonFile.changedFileName;
            info.fileUsedName = jsonFile.originalFileName;
            info.fileSuffix = jsonFile.suffix;
            info.fileSize = jsonFile.fileSize;
            info.fileUploaderId = jsonFile.uploaderId;
            info.fileUploaderName = jsonFile.uploaderName;
            info.fileUploadTime = jsonFile.uploadTime;
            info.fileDownloadUrl = jsonFile.downloadUrl;
            info.SetFileStatus(jsonFile.status);
            info.SetFileTypeInfo(jsonFile.suffix);
        }

        /// <summary>
        /// Appends rather than replaces, relying on Init having just created an empty list. A null
        /// input leaves the cache unchanged.
        /// </summary>
        private void SetUploadFileList(List<JsonFileInfo> listFile)
        {
            if (null == listFile)
                return;

            for (int i = 0; i < listFile.Count; i ++)
            {
                JsonFileInfo file = listFile[i];
                FileListItemInfo info = new FileListItemInfo();

                SetFileListItemInfo(info, file);

                AddUploadFileListItemInfo(info);
            }
        }

        private void SetApprovingFileList(List<JsonFileInfo> listFile)
        {
            if (null == listFile)
                return;

            for (int i = 0; i < listFile.Count; i++)
            {
                JsonFileInfo file = listFile[i];
                FileListItemInfo info = new FileListItemInfo();

                SetFileListItemInfo(info, file);

                AddApprovingFileListItemInfo(info);
            }
        }

        private void SetPublicFileList(List<JsonFileInfo> listFile)
        {
            if (null == listFile)
                return;

            for (int i = 0; i < listFile.Count; i++)
            {
                JsonFileInfo file = listFile[i];
                FileListItemInfo info = new FileListItemInfo();

                SetFileListItemInfo(info, file);
                
                AddPublicFileListItemInfo(info);
            }
        }

        /// <summary>
        /// All three lists are loaded; the event reports success only when every load succeeded.
        /// </summary>
        void InitListProc()
        {
            // The &= operator evaluates every load even after a failure, unlike &&. For example,
            // if the upload load fails, the approving and public loads still run, and the final
            // false yields FileListInitError.
            bool success = false;

            success = LoadUploadFileList();

            success &= LoadApprovingFileList();

            success &= LoadPublicFileList();

            // Set even when a load failed; the event carries the outcome.
            IsInitList = true;

            // Raised on the loader thread, not the UI thread, with data left null.
            if (FileEvent != null)
            {
                FileEventArgs args = new FileEventArgs();
                if (success)
                {
                    args.type = FileEventType.FileListInitOk;
                }
                else
                {
                    args.type = FileEventType.FileListInitError;
                }
                FileEvent(args);
            }

        }

        /// <summary>
        /// The event type is chosen before the data check. A message whose data is not a
        /// FilemeetingdInfo is dropped with no event. An unrecognised type still fires, with type
        /// None and the item attached.
        /// </summary>
        public void OnMessageHandler(MessageArgs args)
        {
            FileEventArgs e = new FileEventArgs();
            ConvertEventType(e, args.msgType);

            JsonFileMonitorObject.FilemeetingdInfo info = args.data as JsonFileMonitorObject.FilemeetingdInfo;
            if (null == info)
                return;

            //获取文件列表的数据
            FileListItemInfo item = new FileListItemInfo();
            ConvertFileListItemInfo(item, info);

            //更新本地缓存的文件列表状态
            UpdateFileList(args.msgType, item);

            //更新界面上文件列表
            e.data = item;
            // The caches are updated before subscribers are told, so handlers that read the lists
            // see the change.
            if (FileEvent != null)
                FileEvent(e);
        }

        /// <summary>
        /// Message types not listed here leave the caches unchanged.
        /// </summary>
        private void UpdateFileList(int msgType, FileListItemInfo itemInfo)
        {
            switch ((SocketMessageMonitor)msgType)
            {
                case SocketMessageMonitor.FILE_ADD: //文档添加
                    OnFileUpadate(itemInfo);
                    break;
                case SocketMessageMonitor.FILE_PUBLIC://文档公开
                    OnFilePublic(itemInfo);
                    break;
                case SocketMessageMonitor.FILE_INVALID://文档失效
                    OnFileInvalidate(itemInfo);
                    break;
                case SocketMessageMonitor.FILE_MODIFY://文档修改
                    OnFileRename(itemInfo);
                    break;
                case SocketMessageMonitor.FILE_DEL://文档删除
                    OnFileDelete(itemInfo);
                    break;
            }
        }

        private void OnFileUpadate(FileListItemInfo itemInfo)
        {
            UserManager userManager = UserManager.GetInstance();
            RoomUser user = new RoomUser();
            userManager.GetRoomUser(userManager.GetCurrentUserId(), ref user);
        }

        /// <summary>
        /// The matching upload entry is marked Audited in place and the approving entry is removed.
        /// The incoming item object, not the upload entry, is then appended to the public list.
        /// </summary>
        private void OnFilePublic(FileListItemInfo itemInfo)
        {
            if (listUploadFile != null)
            {
                foreach (FileListItemInfo item in listUploadFile)
                {
                    if (string.Compare(item.fileId, itemInfo.fileId) == 0)
                    {
                        item.fileStatus = FileAuditState.Audited;
                        break;
                    }
                }
            }

            DeleteApprovingFileListItemInfo(itemInfo.fileId);
            AddPublicFileListItemInfo(itemInfo);
        }

        /// <summary>
        /// The upload entry becomes Unaudited and the approving entry is dropped. The public list
        /// is untouched.
        /// </summary>
        private void OnFileInvalidate(FileListItemInfo itemInfo)
        {
            if (listUploadFile != null)
            {
                foreach (FileListItemInfo item in listUploadFile)
                {
                    if (string.Compare(item.fileId, itemInfo.fileId) == 0)
                    {
                        item.fileStatus = FileAuditState.Unaudited;
                        break;
                    }
                }
            }

            DeleteApprovingFileListItemInfo(itemInfo.fileId);
        }

        /// <summary>
        /// Only the upload list's entry gets the new names. Approving and public entries keep the
        /// old ones.
        /// </summary>
        private void OnFileRename(FileListItemInfo itemInfo)
        {
            if (listUploadFile != null)
            {
                foreach (FileListItemInfo item in listUploadFile)
                {
                    if (string.Compare(item.fileId, itemInfo.fileId) == 0)
                    {
                        item.fileName = itemInfo.fileName;
                        item.fileUsedName = itemInfo.fileUsedName;
                        break;
                    }
                }
            }

            UserManager userManager = UserManager.GetInstance();
            RoomUser user = new RoomUser();
            userManager.GetRoomUser(userManager.GetCurrentUserId(), ref user);
        }

        /// <summary>
        /// Removes the entry from the upload list only. The approving and public lists keep theirs.
        /// </summary>
        private void OnFileDelete(FileListItemInfo itemInfo)
        {
            DeleteUploadFileListItemInfo(itemInfo.fileId);
            UserManager userManager = UserManager.GetInstance();
            RoomUser user = new RoomUser();
            userManager.GetRoomUser(userManager.GetCurrentUserId(), ref user);
        }

        /// <summary>
        /// Cases mirror UpdateFileList. Any other value leaves the type at None.
        /// </summary>
        private void ConvertEventType(FileEventArgs args, int msgType)
        {
            switch ((SocketMessageMonitor)msgType)
            {
                case SocketMessageMonitor.FILE_ADD: //文档添加
                    args.type = FileEventType.FileUpdate;
                    break;
                case SocketMessageMonitor.FILE_PUBLIC://文档公开
                    args.type = FileEventType.FilePublic;
                    break;
                case SocketMessageMonitor.FILE_INVALID://文档失效
                    args.type = FileEventType.FileInvalidate;
                    break;
                case SocketMessageMonitor.FILE_MODIFY://文档修改
                    args.type = FileEventType.FileRename;
                    break;
                case SocketMessageMonitor.FILE_DEL://文档删除
                    args.type = FileEventType.FileDelete;
                    break;
            }
        }

        /// <summary>
        /// Same field mapping as SetFileListItemInfo, but taken from the socket message payload.
        /// </summary>
        private void ConvertFileListItemInfo(FileListItemInfo itemInfo, JsonFileMonitorObject.FilemeetingdInfo meetingdInfo)
        {
            itemInfo.fileId = meetingdInfo.fileId;
            itemInfo.fileSize = meetingdInfo.fileSize;
            itemInfo.fileName = meetingdInfo.changedFileName;
            itemInfo.fileUsedName = meetingdInfo.originalFileName;
            itemInfo.fileUploaderId = meetingdInfo.uploaderId;
            itemInfo.fileUploaderName = meetingdInfo.uploaderName;
            itemInfo.fileUploadTime = meetingdInfo.uploadTime;
            itemInfo.fileSuffix = meetingdInfo.suffix;
            itemInfo.fileDownloadUrl = meetingdInfo.downloadUrl;
            itemInfo.SetFileStatus(meetingdInfo.status);
            itemInfo.SetFileTypeInfo(meetingdInfo.suffix);
        }
    }

    /// <summary>
    /// Data is null for init-result events and a FileListItemInfo for message events.
    /// </summary>
    public class FileEventArgs
    {
        public FileEventType type = FileEventType.None;
        public object data = null;

        public FileEventArgs()
        {
        }
    }
}
