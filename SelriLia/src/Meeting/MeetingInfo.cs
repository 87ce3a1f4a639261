using System;
using System.Collections.Generic;
using SelriLia.Enum;
using SelriLia.User;
using SelriLia.src.Models.User;
using SelriLia.JsonParser;
using System.Windows;
using SelriLia.Notes.AsrServer;

namespace SelriLia.Meeting
{
    /// <summary>
    /// Fields are public and have no checks, so any caller can change the session state directly.
    /// </summary>
    public class MeetingInfo
    {
        /// <summary>存取案件暗号</summary>
        public string ReserveId;
        /// <summary>存取案件名称</summary>
        public String MtgName;
        /// <summary>存取案件内容</summary>
        public string MtgContent;
        /// <summary>存取案件开始时间</summary>
        public long startTimeGMT;
        /// <summary>存取案件结束时间</summary>
        public long endTimeGMT;
        /// <summary> 庭审状态 </summary>
        public int status;
        /// <summary> 案件阶段 </summary>
        public int caseStage;
        /// <summary> 当前操作用户的顺序号 </summary>
        public int currentparticipantOrder;

        /// <summary> 登录的用户编号</summary>
        public string currentId;
        /// <summary> 显示的用户名</summary>
        public string currentUserDisName;
        /// <summary> 登录的用户 Mark</summary>
        public string currentMark;
        /// <summary> 登录的用户 登录名</summary>
        public string currentName;
        /// <summary> 登录的用户 职位</summary>
        public string currentTitle;
        /// <summary> 登录的用户 群组</summary>
        public int currentGroup;
        /// <summary> 会议界面工作组顺序号 </summary>
        public int currentTitleNumber;

        /// <summary> 管理员Mark </summary>
        public string managerMark;

        /// <summary> 是否为主案件，数字 </summary>
        public int IsMainCase;

        /// <summary> 是否被录像 </summary>
        public bool IsRecord;

        /// <summary> 是否签名 </summary>
        public bool IsSignature;

        /// <summary> 案件类型 </summary>
        public int IsSerialCase;

        /// <summary> 会议状态封装类 </summary>
        public MeetingState MtgState;

        public PlatformInfo PlatInfo;

        public AsrServerInfo AsrInfo;

        /// <summary> 参会人列表 </summary>
        public List<RoomUser> ListRoomUser;

        /// <summary> 会议设备列表 </summary>
        public List<Device> devices;

        /// <summary> 关联案件列表 </summary>
        public List<SeriesCase> SeriesCases;

        /// <summary> 房间内的用户账号 </summary>
        public List<string> accountNumber;

        /// <summary>判决标题 </summary>
        public string JudgeTitle { get; set; }

        /// <summary> 案件类型 </summary>
        public string CourtUse { get; set; }

        /// <summary> 案件来源 </summary>
        public int Source { get; set; }

        /// <summary>是否显示3D书记员</summary>
        public bool JudgeAssistant { get; set; }

        /// <summary>是否允许公示庭审协议 </summary>
        public bool AgreementPublish { get; set; }

        /// <summary>是否允许签名庭审协议 </summary>
        public bool AgreementSignature { get; set; }

        /// <summary>案件书记员列表 </summary>
        public List<ClerkInfo> Clerks { get; set; }

        /// <summary>是否有验证官连线 </summary>
        public bool AttestorConnect { get; set; }

        /// <summary>
        /// Returns the display name as stored, which may be null if it was never set.
        /// </summary>
        public string GetCurrentUserDisName()
        {
            return this.currentUserDisName;
        }

        /// <summary>
        /// Login data for the video platform; both values are kept as plain strings.
        /// </summary>
        public class PlatformInfo
        {
            public string ainemoNumber;
            public string ainemoPassword;
        }

        public class AsrServerInfo
        {
            /// <summary>
            /// Starts as null, meaning there is no speech recognition state until one is assigned.
            /// </summary>
            public VoiceRecognitionState? voiceRecognition = null;
        }
    }

    /// <summary>
    /// Holds the one current session's details and an event that subscribers use to hear about
    /// meeting changes.
    /// </summary>
    internal class MeetingInfoManager
    {
        public MeetingInfo mtgInfo;

        public string meetingTime;

        public delegate void meetingEventHandler(MeetingEventArgs args);

        /// <summary>
        /// Raising this with no subscribers would throw, so callers need a null check first.
        /// </summary>
        public event meetingEventHandler eventHandler;
        /// <summary>
        /// Declared volatile so that a write to the shared holder made under the lock is seen by
        /// other threads without stale caching.
        /// </summary>
        private static volatile MeetingInfoManager _instance;
        /// <summary>
        /// Lock object for creating the shared instance; it is static and readonly so every thread
        /// locks on the same object.
        /// </summary>
        private static readonly object _lockHelper = new object();

        public static MeetingInfoManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new MeetingInfoManager();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Replaces the whole reference instead of copying fields, so later changes to the passed
        /// object are visible through this holder; passing null clears it.
        /// </summary>
        public void SetMeetingInfo(MeetingInfo info)
        {
            mtgInfo = info;
        }


        /// <summary>
        /// Returns the stored reference itself, which may be null before SetMeetingInfo has been
        /// called.
        /// </summary>
        public MeetingInfo GetMeetingInfo()
        {
            return mtgInfo;
        }
    }
}
