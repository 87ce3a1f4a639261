namespace SelriLia.EvidenceFile
{
    using System;
		using System.ComponentModel;
		using System.Collections.Generic;
		using System.IO;
		using SelriLia.Model;
		using SelriLia.JsonParser;
		using Conversation;
		using SelriLia.Enum;
		using Meeting;
		using System.Windows.Media;//颜色

		/// <summary>
		/// PropertyChanged is declared but never raised by these setters, so bindings to BgColor or
		/// RoleText do not see later changes.
		/// </summary>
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

		public class FileState
		{
			public string uploadFileId { get; set; }

			public string storageId;

			public string groupId;

			public string path;

			public bool isCache;

			/// <summary>
			/// A new entry starts as None until SetEvidenceState finds it.
			/// </summary>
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

            private List<FileState> FileStateList = new List<FileState>();

            public EvidenceManager()
            {
            }

            private static volatile EvidenceManager _instance;
            private static readonly object _lockHelper = new object();

		   public bool UpdateEvidenceFileList(int fileStage, List<string> reserveIdList, string source)
		   {
			   return true;
		   }

            /// <summary>
            /// Returns the live list, not a copy; callers that change it change the manager's data.
            /// </summary>
            public List<JsonEvidenceFileInfo> GetYGEvidenceListData()
            {
                return YGEvidenceList;
            }

            public List<JsonEvidenceFileInfo> GetBGEvidenceListData()
            {
                return BGEvidenceList;
            }

            public string FindEvidenceSuffix(string storageId, int index)
            {
                return "";
            }

            bool FindEvidencePicSuffix(string storageId, int index, List<JsonEvidenceFileInfo> EvidenceList, ref string Suffix)
            {
                return false;
            }

            /// <summary>
            /// Sharing only happens once a MeetingInfoManager is present; with none, the request
            /// returns false and nothing is sent.
            /// </summary>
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
		bool FindEvidencePicUrl(string storageId, int index, List<JsonEvidenceFileInfo> EvidenceList, ref string Url)
		{
			return false;
		}
		bool FindEvidencePicName(string storageId, int index, List<JsonEvidenceFileInfo> EvidenceList, ref string Name)
		{
			return false;
		}
		public bool FindYGEvidencePicUrl(string storageId, int index, ref string Url)
		{
			return FindEvidencePicUrl(storageId, index, YGEvidenceList, ref Url);
		}
            public bool AddEvidenceInfoListData(AscriptionType ascriptionType, JsonEvidenceFileInfo data)
            {
                return false;
            }

            /// <summary>
            /// Empties both the plaintiff and defendant lists but leaves FileStateList untouched,
            /// so transfer states outlive a clear.
            /// </summary>
            public void Clear()
            {
                YGEvidenceList.Clear();
                BGEvidenceList.Clear();
            }

		/// <summary>
		/// Marks the first FileState whose storageId matches and whose index equals the given
		/// index; later duplicates keep their state. If nothing matches, the call changes nothing
		/// and adds no entry.
		/// </summary>
		public void SetEvidenceState(string StorageId, FileOperationState State, int index = 0)
		{
			for (int i = 0; i < FileStateList.Count; i++)
			{
				FileState FileInfo = FileStateList[i];
				// Null entries in FileStateList are skipped, so the list may hold nulls without
				// breaking the loop.
				if (FileInfo == null)
				{
					continue;
				}
				// string.Compare treats two nulls as equal, so a null StorageId matches an entry
				// whose storageId is null. The comparison is case-sensitive under the current
				// culture.
				if (string.Compare(StorageId, FileInfo.storageId) == 0)
				{
					// An index mismatch continues rather than breaks, so several entries can share
					// one storageId and differ only by index, as children of one file do.
					if (index != FileInfo.index)
					{
						continue;
					}
					FileInfo.state = State;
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
