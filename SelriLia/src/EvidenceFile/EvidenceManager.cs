/*
 * Keeps a case's plaintiff and defendant evidence lists, plus a table of cache states for each
 * file and for each page image. UpdateEvidenceFileList fetches both sides from IDataService for
 * every reserve id, converts the records, and rebuilds the state table; any entry already present
 * for the same storageId and index is carried over. Callers then record download progress with
 * SetFileState or SetEvidenceState, and look up suffixes and download URLs. Evidence pushed during
 * a meeting is merged in by AddEvidenceInfoListData. The state table is swapped and searched under
 * _stateLock, but the two evidence lists are replaced and changed without any lock.
 */
namespace SelriLia.EvidenceFile
{
    using System;
		using System.ComponentModel;
		using System.Collections.Generic;
		using System.IO;
		using System.Linq;
		using System.Threading.Tasks;
		using SelriLia.JsonParser;
		using SelriLia.Enum;
		using SelriLia.Login;
		using SelriLia.Service;
		using SelriLia.Service.Enums;
		using Meeting;
		using System.Windows.Media;//颜色

		public class EvidenceColorLine : INotifyPropertyChanged
		{
			/// <summary>
			/// BgColor
			/// </summary>  
			private string _BgColor;
			public string BgColor
			{
				get
				{
					return _BgColor;
				}
				set
				{
					this._BgColor = value;
				}
			}
			/// <summary>
			/// RoleText
			/// </summary>  
			private string _RoleText;
			public string RoleText
			{
				get
				{
					return _RoleText;
				}
				set
				{
					this._RoleText = value;
				}
			}
			/// <summary>
			/// UserType
			/// </summary>
			public SelriLia.Enum.UserType UserType;

			public string ParticipantId;
			 
			public string User;
			 
			public Color Color;//颜色

			public virtual event PropertyChangedEventHandler PropertyChanged;

			public EvidenceColorLine()
			{ }
		}

		/// <summary>
		/// Cache entry for one download target: index 0 is the whole file and any other index is
		/// one page image. hasChild is set on a file entry that has images, isChild is set on page
		/// entries, and page entries carry an empty suffix.
		/// </summary>
		public class FileState
		{
			public string uploadFileId { get; set; }

			public string storageId;

			public string groupId;

			public string path;

			public bool isCache;

			public FileOperationState state = FileOperationState.None;

			public bool hasChild;

			public bool isChild;

			public int index;

			public string suffix;

			public string CaseName;

			public string Content;
		}
		

		class EvidenceManager
		{
			public class EvidenceChildInfo
			{
				public string url;
				public int index;
			}
			private string m_empowermentId = "";
			// 原告
			private List<JsonEvidenceFileInfo> YGEvidenceList = new List<JsonEvidenceFileInfo>();
			// 被告
			private List<JsonEvidenceFileInfo> BGEvidenceList = new List<JsonEvidenceFileInfo>();
			private MeetingInfoManager meetingInfoManager = null;

            /// <summary>
            /// Both the list reference swap and the lookups go through _stateLock, so a refresh
            /// never exposes a half-built table.
            /// </summary>
            private List<FileState> FileStateList = new List<FileState>();
            private readonly object _stateLock = new object();

            public EvidenceManager()
            {
            }

            private static volatile EvidenceManager _instance;
            private static readonly object _lockHelper = new object();

		   /// <summary>
		   /// 按案件（groupId）取原告、被告证据列表；002 的归属编号按名称对应到 AscriptionType，
		   /// 并重建文件缓存状态表（已有的状态保留）。任一请求失败返回 false
		   /// </summary>
		   public bool UpdateEvidenceFileList(int fileStage, List<string> reserveIdList, string source)
		   {
			   IDataService dataService = IoContainer.Get<IDataService>();
			   List<JsonEvidenceFileInfo> yg = new List<JsonEvidenceFileInfo>();
			   List<JsonEvidenceFileInfo> bg = new List<JsonEvidenceFileInfo>();
			   // If source does not parse, sourceValue stays 0 and every converted record gets
			   // source 0.
			   uint.TryParse(source, out uint sourceValue);
			   foreach (string reserveId in reserveIdList)
			   {
				   // Each call blocks on Task.Run(...).Result, so this method is synchronous and
				   // waits for two requests per reserve id.
				   List<Service.Model.JsonEvidenceFileInfo> ygData = Task.Run(() => dataService.UpdateEvidenceFileList(reserveId, ((int)AscriptionEnum.Plaintiff).ToString())).Result;
				   List<Service.Model.JsonEvidenceFileInfo> bgData = Task.Run(() => dataService.UpdateEvidenceFileList(reserveId, ((int)AscriptionEnum.Defendant).ToString())).Result;
				   // A failure returns before any field is assigned, so the previous lists and
				   // state table stay in place.
				   if (ygData == null || bgData == null)
					   return false;
				   yg.AddRange(ygData.Select(d => ToEvidenceFileInfo(d, AscriptionType.Plaintiff, sourceValue)));
				   bg.AddRange(bgData.Select(d => ToEvidenceFileInfo(d, AscriptionType.Defendant, sourceValue)));
			   }
			   // The new table is built before the swap on purpose: NewFileState looks up old
			   // entries in the current FileStateList, which is how download progress survives a
			   // refresh.
			   List<FileState> states = new List<FileState>();
			   foreach (JsonEvidenceFileInfo info in yg.Concat(bg))
			   {
				   AddFileStates(states, info);
			   }
			   lock (_stateLock)
			   {
				   FileStateList = states;
			   }
			   // The lists are replaced rather than cleared, so references handed out earlier by
			   // GetYGEvidenceListData keep the old contents.
			   YGEvidenceList = yg;
			   BGEvidenceList = bg;
			   return true;
		   }

		   private static JsonEvidenceFileInfo ToEvidenceFileInfo(Service.Model.JsonEvidenceFileInfo d, AscriptionType ascription, uint source)
		   {
			   // uploadName becomes fileName, and a null images list becomes an empty one, so
			   // AddFileStates can read images.Count safely.
			   return new JsonEvidenceFileInfo
			   {
				   groupId = d.groupId, memberId = d.memberId, name = d.name, fileName = d.uploadName, suffix = d.suffix,
				   ascription = (uint)ascription, process = d.process, status = d.status, time = d.time, source = source,
				   uploadFileId = d.uploadFileId, originalFileUrl = d.originalFileUrl, basicFileUrl = d.basicFileUrl, storageId = d.storageId,
				   images = (d.images ?? new List<Service.Model.JsonEvidenceImageInfo>()).Select(i => new JsonEvidenceImageInfo { index = i.index, url = i.url }).ToList()
			   };
		   }

		   /// <summary>
		   /// 文件（index 0）及其每页图片的缓存状态
		   /// </summary>
		   private void AddFileStates(List<FileState> states, JsonEvidenceFileInfo info)
		   {
			   // Example: a file with images indexed 1, 2 and 3 yields four entries, one at index
			   // 0 with hasChild true and three page entries with isChild true.
			   states.Add(NewFileState(info, 0, info.suffix, info.images.Count > 0, false));
			   foreach (JsonEvidenceImageInfo image in info.images)
			   {
				   states.Add(NewFileState(info, (int)image.index, "", false, true));
			   }
		   }

		   /// <summary>
		   /// 一个文件（index 0）或其中一页图片（index 为图片序号）的缓存状态；刷新前已有的状态沿用
		   /// </summary>
		   private FileState NewFileState(JsonEvidenceFileInfo info, int index, string suffix, bool hasChild, bool isChild)
		   {
			   FileState old = GetFileState(info.storageId, index);
			   // The old object is returned as it is, so its path, isCache and state are kept, and
			   // so are its earlier suffix and flags, even if the fresh record differs.
			   if (old != null)
				   return old;
			   return new FileState
			   {
				   storageId = info.storageId, index = index, suffix = suffix, hasChild = hasChild, isChild = isChild,
				   uploadFileId = info.uploadFileId, groupId = info.groupId, CaseName = info.CaseName, Content = info.Content
			   };
		   }

		   /// <summary>
		   /// 按 storageId 与 index 取缓存状态，没有时为 null
		   /// </summary>
		   public FileState GetFileState(string storageId, int index)
		   {
			   lock (_stateLock)
			   {
				   // Matching is ordinal and case-sensitive, and only the first match is returned
				   // when duplicates exist.
				   return FileStateList.FirstOrDefault(f => f != null && string.CompareOrdinal(f.storageId, storageId) == 0 && f.index == index);
			   }
		   }

		   /// <summary>
		   /// 记录缓存路径：isCache 为 true 表示下载完成，否则为下载中
		   /// </summary>
		   public void SetFileState(string storageId, int index, bool isCache, string path)
		   {
			   // An unknown storageId and index pair is silently ignored. The found entry is
			   // changed outside the lock.
			   FileState fileState = GetFileState(storageId, index);
			   if (fileState == null)
				   return;
			   fileState.isCache = isCache;
			   fileState.path = path;
			   fileState.state = isCache ? FileOperationState.FileState_DownloadOK : FileOperationState.FileState_Downloading;
		   }

            public List<JsonEvidenceFileInfo> GetYGEvidenceListData()
            {
                return YGEvidenceList;
            }

            public List<JsonEvidenceFileInfo> GetBGEvidenceListData()
            {
                return BGEvidenceList;
            }

            /// <summary>
            /// 文件（页）的后缀名：小写带点（与 Path.GetExtension 比较），未知时为 ""
            /// </summary>
            public string FindEvidenceSuffix(string storageId, int index)
            {
                FileState fileState = GetFileState(storageId, index);
                if (fileState == null || string.IsNullOrEmpty(fileState.suffix))
                    return "";
                // Example: a stored suffix of "PDF" or ".Docx" gives ".pdf" or ".docx"; stripping
                // the dot first prevents a doubled dot.
                return "." + fileState.suffix.TrimStart('.').ToLower();
            }

            bool FindEvidencePicSuffix(string storageId, int index, List<JsonEvidenceFileInfo> EvidenceList, ref string Suffix)
            {
                return false;
            }

            public bool CommentActionReq()
            {
                if (meetingInfoManager != null)
                {
                    return ShareCommentPoint();
                }

                return false;
            }

		bool ShareCommentPoint()
		{
			return true;
		}
		/// <summary>
		/// 下载地址：index 0 为整个文件（Word 文档取转换后的 pdf，其它取上传的原文件），大于 0 为该页图片
		/// </summary>
		bool FindEvidencePicUrl(string storageId, int index, List<JsonEvidenceFileInfo> EvidenceList, ref string Url)
		{
			JsonEvidenceFileInfo info = EvidenceList.FirstOrDefault(e => string.CompareOrdinal(e.storageId, storageId) == 0);
			if (info == null)
				return false;
			// For index 0, a suffix containing "doc" in any case, such as "docx", selects
			// basicFileUrl; every other suffix selects originalFileUrl.
			if (index == 0)
			{
				Url = (info.suffix ?? "").ToLower().Contains("doc") ? info.basicFileUrl : info.originalFileUrl;
				return true;
			}
			JsonEvidenceImageInfo image = info.images.FirstOrDefault(i => i.index == index);
			// Url is left untouched whenever false is returned, so callers should not read it in
			// that case.
			if (image == null)
				return false;
			Url = image.url;
			return true;
		}
		bool FindEvidencePicName(string storageId, int index, List<JsonEvidenceFileInfo> EvidenceList, ref string Name)
		{
			return false;
		}
		public bool FindYGEvidencePicUrl(string storageId, int index, ref string Url)
		{
			return FindEvidencePicUrl(storageId, index, YGEvidenceList, ref Url);
		}
		public bool FindBGEvidencePicUrl(string storageId, int index, ref string Url)
		{
			return FindEvidencePicUrl(storageId, index, BGEvidenceList, ref Url);
		}
            /// <summary>
            /// 会中推送的新证据：加入原告或被告列表（同一 storageId 的旧项被替换），登记它的缓存状态（已有的沿用）
            /// </summary>
            public bool AddEvidenceInfoListData(AscriptionType ascriptionType, JsonEvidenceFileInfo data)
            {
                // Only Plaintiff goes to the plaintiff list; every other AscriptionType value goes
                // to the defendant list.
                List<JsonEvidenceFileInfo> list = ascriptionType == AscriptionType.Plaintiff ? YGEvidenceList : BGEvidenceList;
                // All earlier entries with the same storageId are removed. Their state entries
                // stay in the table and are reused when storageId and index match.
                list.RemoveAll(e => string.CompareOrdinal(e.storageId, data.storageId) == 0);
                list.Add(data);
                // images is defaulted before AddFileStates runs, because that method reads
                // images.Count.
                data.images = data.images ?? new List<JsonEvidenceImageInfo>();
                List<FileState> states = new List<FileState>();
                AddFileStates(states, data);
                lock (_stateLock)
                {
                    // FileState does not override Equals, so Except compares references. Reused
                    // entries are the very objects already in the table and are skipped, and only
                    // new ones are appended.
                    FileStateList.AddRange(states.Except(FileStateList));
                }
                return true;
            }

            /// <summary>
            /// Only the two evidence lists are emptied, in place; the state table is kept, and
            /// callers holding these list references see them emptied too.
            /// </summary>
            public void Clear()
            {
                YGEvidenceList.Clear();
                BGEvidenceList.Clear();
            }

		/// <summary>
		/// Sets the state on the first entry that matches both storageId and index, and does
		/// nothing when none matches. The default index 0 targets the whole-file entry.
		/// </summary>
		public void SetEvidenceState(string StorageId, FileOperationState State, int index = 0)
		{
			for (int i = 0; i < FileStateList.Count; i++)
			{
				FileState fileState = FileStateList[i];
				if (fileState == null)
				{
					continue;
				}
				if (string.Compare(StorageId, fileState.storageId) == 0)
				{
					if (index != fileState.index)
					{
						continue;
					}
					fileState.state = State;
					break;
				}
			}
		}

            public FileOperationState GetEvidenceState(string StorageId, int index)
            {
                return FileOperationState.None;
            }

            public bool CheckChildDownloadState(string storageId, ref List<EvidenceChildInfo> childlist)
            {
                return false;
            }
        }
}
