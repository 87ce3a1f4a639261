/*
 * Keeps the signed-in account's meeting list in memory, fetched from the data service with the
 * account and the timestamp of today's local midnight. On success, InitMeetingList rebuilds the
 * list without cancelled meetings and sorts it by start time. It then mirrors the list into
 * LocalManager's myMeetings on the UI dispatcher and raises ListChangedEvent. A token failure
 * raises TokeninvalidEvent instead. GetList, GetMeetingInfoById and BunchScheduleMeeting read the
 * stored list, which stays null until the first successful load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using SelriLia.Log;                         // 日志

using SelriLia.Http;
using SelriLia.User;
using SelriLia.Meeting;
using SelriLia.Login;
using SelriLia.Service;
using SelriLia.Service.Exception;
using SelriLia.Service.Model;
using SelriLia.src.Models.User;

using SelriLia.MessageBus;

using Newtonsoft.Json;

using SelriLia.JsonParser;

namespace SelriLia.MeetingList
{
   internal class MeetingListManager
    {
        #region 事件和回调
        public delegate void MeetingListChanged(MeetingListEventArgs e);
        public event MeetingListChanged ListChangedEvent;

        public delegate void TokenInvalidEvent();
        public event TokenInvalidEvent TokeninvalidEvent;
        #endregion 事件和回调
        #region 单例
        /// <summary>
        /// Gets the single instance of the MeetingListManager.
        /// </summary>
        public static MeetingListManager GetInstance()
        {
            return _instance;
        }
        private static volatile MeetingListManager _instance;
        private static readonly object _lockHelper;
        /// <summary>
        /// The single instance is built eagerly in the static constructor, so GetInstance needs no
        /// locking and does not return null.
        /// </summary>
        static MeetingListManager()
        {
            _instance = new MeetingListManager();
            _lockHelper = new object();
        }
        #endregion

        private delegate void MessageHandler(MessageArgs e);
        private Dictionary<int, MessageHandler> MsgHandlers;

        private int listCount;
        /// <summary>
        /// Each successful load assigns a new list rather than clearing this one, so a list taken
        /// earlier from GetList keeps the old contents. listCount counts the meetings added.
        /// </summary>
        private List<MeetingInfo> listMtgInfo;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            InitMeetingListInfo();
        }

        /// <summary>
        /// 当会议列表变化时，通知其它监听器进行相应处理
        /// </summary>
        /// <param name="e"></param>
        private void ListChanged(MeetingListEventArgs e)
        {
            // 通知事件处理
            if (ListChangedEvent != null)
            {
                ListChangedEvent(e);
            }
        }

        /// <summary>
        /// Orders meetings by ascending startTimeGMT and returns 0 for equal times. List.Sort is
        /// not stable, so meetings that start at the same moment may end up in either order.
        /// </summary>
        private static int compare(MeetingInfo infoA, MeetingInfo infoB)
        {
            int result = 0;
            if(infoA.startTimeGMT < infoB.startTimeGMT)
            {
                result = -1;
            }else if(infoA.startTimeGMT > infoB.startTimeGMT)
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// 获取今日零点时刻的时间字符串
        /// </summary>
        /// <returns></returns>
        public static string GetTodayStartTimeStamp()
        {
            TimeSpan ts = DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1);
            // Convert.ToInt64 rounds the fractional seconds to the nearest whole number instead of
            // truncating them.
            long timeNow = Convert.ToInt64(ts.TotalSeconds);
            // Seconds since the Unix epoch minus the seconds already elapsed in the user's local
            // day, with timeZone (the local UTC offset) taken as a second offset added to UTC. Example: timeNow 90000 and
            // timeZone 0 give 90000 % 86400 = 3600, so 86400 is returned. A negative sum would
            // make the remainder negative in C#.
            long timeZone = (long)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalSeconds;
            // Example for UTC+8: timeZone 28800 and timeNow 100000 give 128800 % 86400 = 42400, so
            // 57600 is returned, which is local midnight expressed in UTC seconds.
            return Convert.ToString(timeNow - ((timeNow + timeZone) % 86400));
        }

        #region 初始化会议列表

        /// <summary>
        /// 初始化登陆用户的会议列表
        /// </summary>
        public bool InitMeetingListInfo()
        {
            try
            {
                IDataService dataService = IoContainer.Get<IDataService>();
                // Reading Result waits here for the service call to finish, so this method is
                // synchronous for its caller.
                MeetingsModel model = dataService.InitMeetingListInfo(LoginManager.GetInstance().GetAccount(), GetTodayStartTimeStamp()).Result;
                // The list is replaced and listeners are told only on success. On every failure
                // the previous list and its listeners stay untouched.
                if (model == null)
                {
                    GalriRel.WriteLog("Init Mtg List from HTTP Interface failed!");
                    return false;
                }
                InitMeetingList(model);
                return true;
            }
            catch (Exception ex)
            {
                // The token error is checked both on the exception itself and on its inner
                // exception, since the asynchronous call can return it wrapped. TokeninvalidEvent
                // is raised only in that case, and false is returned either way.
                if (ex.InnerException is TokenException || ex is TokenException)
                {
                    TokeninvalidEvent?.Invoke();
                }
                GalriRel.WriteLog("Init Mtg List from HTTP Interface failed!---" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 处理初始化会议列表数据
        /// </summary>
        /// <param name="listInfo"></param>
        private void InitMeetingList(MeetingsModel listInfo)
        {
            // 初始化会议信息链表
            listMtgInfo = new List<MeetingInfo>();
            listCount = 0;
            // A missing ReserveList counts as empty, which still produces an empty list and an
            // InitList event.
            foreach (var mtg in listInfo.ReserveList ?? new List<MtgInfoData>())
            {
                MeetingInfo mtgInfo = new MeetingInfo();
                mtgInfo.ReserveId = mtg.ReserveId;
                mtgInfo.MtgName = mtg.Name;
                mtgInfo.MtgContent = mtg.Content;
                mtgInfo.startTimeGMT = mtg.StartTime;
                mtgInfo.endTimeGMT = mtg.EndTime;
                mtgInfo.status = mtg.Status;
                // PlatInfo is always created. When AinemoMeta is null, both its number and its
                // password are null.
                mtgInfo.PlatInfo = new MeetingInfo.PlatformInfo
                {
                    ainemoNumber = mtg.AinemoMeta?.AinemoNumber,
                    ainemoPassword = mtg.AinemoMeta?.AinemoPassword
                };
                mtgInfo.Clerks = MeetingInitializer.ToClerks(mtg.Clerk);
                mtgInfo.SeriesCases = new List<SeriesCase>();
                // Cancelled meetings (status -2) are kept out of the list that GetList and
                // GetMeetingInfoById search.
                if (mtgInfo.status != -2) // 非取消的会议才显示
                {
                    listMtgInfo.Add(mtgInfo);
                    listCount++;
                }
            }
            // 对会议列表按会议开始时间排序
            listMtgInfo.Sort(compare);
            // 用户的案件供“添加证据”按案号/案名检索；列表回调在界面线程之外，集合在界面线程更新
            System.Windows.Application.Current?.Dispatcher.Invoke(() =>
            {
                LocalManager.Instance.myMeetings.Clear();
                foreach (MeetingInfo info in listMtgInfo)
                {
                    // The reserve id fills both ReserveId and CaseNumber. CaseNameAndContent joins
                    // the name and content with no separator, and a null part adds nothing.
                    LocalManager.Instance.myMeetings.Add(new SonMeetingItem { ReserveId = info.ReserveId, CaseNumber = info.ReserveId, CaseName = info.MtgName, CaseNameAndContent = info.MtgName + info.MtgContent });
                }
            });
            ListChanged(new MeetingListEventArgs { eventType = MeetingListEvent.InitList });
        }

        /// <summary>
        /// 批量进入：当前列表中有未结束（庭审状态 2 为已结束）的系列案件时返回 true
        /// </summary>
        public bool BunchScheduleMeeting()
        {
            // A list exists only after a successful load, so before that the answer is false.
            if (listMtgInfo == null)
            {
                return false;
            }
            // Only series cases (IsSerialCase 1) whose status is not 2 count, and one such meeting
            // is enough.
            return listMtgInfo.Any(x => x.IsSerialCase == 1 && x.status != 2);
        }
        #endregion 初始化会议列表

        /// <summary>
        /// 获取会议列表信息
        /// </summary>
        /// <returns></returns>
        public List<MeetingInfo> GetList()
        {
            // Returns the stored list itself, not a copy, and null before the first successful
            // load.
            return listMtgInfo;
        }

        /// <summary>
        /// 通过Id获取对应会议通知的信息
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        public MeetingInfo GetMeetingInfoById(string reserveId)
        {
            // Needs a loaded list, because listMtgInfo is dereferenced directly. An unknown or
            // cancelled reserve id gives null from Find.
            return listMtgInfo.Find(x => x.ReserveId == reserveId);
        }
    }
}
