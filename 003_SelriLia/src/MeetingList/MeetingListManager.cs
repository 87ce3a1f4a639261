using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using log4net;                              // 日志Log库
using log4net.Repository.Hierarchy;

using SelriLia.ViewModel;
using SelriLia.Data;
using SelriLia.GlobalVariables;
using SelriLia.Configs;
using SelriLia.Http;
using SelriLia.User;
using SelriLia.Meeting;

using SelriLia.MessageBus;

using SelriLia.HttpClientAsynchronous;
using HttpClientAsynchronousProxy;

using Newtonsoft.Json;

using BasicCommon;
using SelriLia.JsonParser;
using NemoSDK;

using System.Windows.Forms;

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
        static MeetingListManager()
        {
            _instance = new MeetingListManager();
            _lockHelper = new object();
        }
        #endregion

        private delegate void MessageHandler(MessageArgs e);
        private Dictionary<int, MessageHandler> MsgHandlers;

        private int listCount;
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
            long timeNow = Convert.ToInt64(ts.TotalSeconds);
            // Seconds since the Unix epoch minus the seconds already elapsed in the user's local
            // day, with timeZone taken as a second offset added to UTC. Example: timeNow 90000 and
            // timeZone 0 give 90000 % 86400 = 3600, so 86400 is returned. A negative sum would
            // make the remainder negative in C#.
            return Convert.ToString(timeNow - ((timeNow + LoginedInfos.myUserDetail.timeZone) % 86400));
        }

        #region 初始化会议列表

        /// <summary>
        /// 初始化登陆用户的会议列表
        /// </summary>
        public bool InitMeetingListInfo()
        {
            bool result = false;
            int beginTime = 0; // 查询起始时间
            int endTime = 0; // 查询截止时间

            HttpCmdProxy httpProxy = new HttpCmdProxy();
            httpProxy.AddCommonArgs(HttpCmdProxy.CommonArg.token);
            httpProxy.AddCommonArgs(HttpCmdProxy.CommonArg.time);
            httpProxy.AddCommonArgs(HttpCmdProxy.CommonArg.version);
            httpProxy.AddCommonArgs(HttpCmdProxy.CommonArg.appId);

            // 设置时间戳
            long timeNow = (long)TimeHelper.ConvertDateTimeToInt(DateTime.Now);
            // The query window runs three cache intervals before now to three after, in the same
            // seconds unit. The (int) casts stay in range only while epoch seconds fit in Int32.
            beginTime = (int)timeNow - 3 * CacheKey.MEETING_LIST_CACHE_INTERVAL;
            endTime = (int)timeNow + 3 * CacheKey.MEETING_LIST_CACHE_INTERVAL;

            // 构建请求命令，获取此用户的会议列表
            MList mList = new MList(LoginedInfos.token, 0, 0);           
            httpProxy.AddPostData("OrgId", LoginedInfos.myUserDetail.orgId);
            httpProxy.AddPostData("M_Id", mList.Name);
            httpProxy.AddPostData("token", mList.Token);
            httpProxy.AddPostData("offset", mList.Offset);
            httpProxy.AddPostData("length", mList.Length);
            httpProxy.AddPostData("BeginTime", beginTime);
            httpProxy.AddPostData("EndTime", endTime);
            string body = httpProxy.GenRequestJsonInfo(RequestFuncType.GET_MTG_LIST);
            // An empty request body skips the call entirely, so the result stays false and nothing
            // is logged.
            if (!string.IsNullOrEmpty(body))
            {
                //获取用户会议列表信息
                HttpClientHelper http = new HttpClientHelper();
                string retStr = http.Execute(CommonVariables.urlBase, body);
                if(!string.IsNullOrEmpty(retStr))
                {
                    // Only the result field is checked before listInfo is used. An empty JSON body
                    // deserializes to null and would throw here.
                    JsonMtgListInfoObjct listInfo = JsonConvert.DeserializeObject<JsonMtgListInfoObjct>(retStr);
                    if (0 == listInfo.result)
                    {
                        // The list is replaced and listeners are told only when result is 0. On
                        // every failure the previous list and its listeners stay untouched.
                        InitMeetingList(listInfo);
                        result = true;
                    }
                    else
                    {
                        LogManager.GetLogger(typeof(MeetingListManager)).Error("Init Mtg List from HTTP Interface failed!");
                    }
                }
                else
                {
                    LogManager.GetLogger(typeof(MeetingListManager)).Error("Init Mtg List from HTTP Interface failed!---No Response!");
                }    
            }

            return result;           
        }

        /// <summary>
        /// 处理初始化会议列表数据
        /// </summary>
        /// <param name="listInfo"></param>
        private void InitMeetingList(JsonMtgListInfoObjct listInfo)
        {
            // 初始化会议信息链表
            listMtgInfo = new List<MeetingInfo>();   //动态申请;
            // listCount counts only the entries kept after cancelled meetings are dropped, so it
            // matches listMtgInfo.Count.
            listMtgInfo.Clear();
            listCount = 0; 
            foreach (var mtg in listInfo.list)
            {
                // 由于时区问题，每次都要转换成本地时间
                MeetingInfo mtgInfo = new MeetingInfo();
                mtgInfo.bNoticeUser = mtg.noticeUser;
                mtgInfo.categoryBm = mtg.category;
                mtgInfo.creator = mtg.creator;
                mtgInfo.duration = mtg.duration;
                mtgInfo.endTimeGMT = mtg.endTimeGMT;
                mtgInfo.hasNewMsg = mtg.hasNewMsg;
                mtgInfo.hdConf = mtg.hdConfFlag;
                mtgInfo.autoMute = mtg.autoMute;
                mtgInfo.hostId = mtg.host;
                mtgInfo.hostName = mtg.hostName;
                mtgInfo.mStreamType = mtg.mstreamType;
                mtgInfo.meetingId = mtg.meetingId;
                mtgInfo.pmi = mtg.PMI;
                mtgInfo.reserveId = mtg.reserveId;
                mtgInfo.relatedNoticeId = mtg.relatedNoticeId;
                mtgInfo.startTimeGMT = mtg.startTimeGMT;
                mtgInfo.startTime = TimeHelper.ConvertIntToDateTime(mtg.startTimeGMT);
                mtgInfo.state = mtg.state;
                mtgInfo.subject = mtg.subject;
                mtgInfo.sipDialId = mtg.sipDialId;
                mtgInfo.sipDialPwd = mtg.sipDialPwd;
                mtgInfo.sipDialUrl = mtg.sipDialUrl;
                mtgInfo.joinUrl = mtg.joinUrl;
                mtgInfo.geturl = mtg.geturl;
                mtgInfo.customType = mtg.customType;

                //会议室集成：会议室相关的信息
                mtgInfo.seatNum = mtg.seatNum;
                mtgInfo.accessCode = mtg.accessCode;
                mtgInfo.locationId = mtg.locationId;
                mtgInfo.locationName = mtg.locationName;
                mtgInfo.isRoomTalk = mtg.isRoomTalk;

                mtgInfo.gwCapacityExc = mtg.gwCapacityExc;
                // Any positive stream type collapses to 1 and anything else to 0, so consumers see
                // a two-valued flag.
                if (mtgInfo.mStreamType > 0)
                {
                    mtgInfo.mStreamType = 1;
                }
                else
                {
                    mtgInfo.mStreamType = 0;
                }

                // Cancelled meetings are kept out of the list that GetList and GetMeetingInfoById
                // search.
                if (mtgInfo.state != MeetingState.CLOUD_MEETING_CANCELLED) // 非取消的会议才显示
                {
                    listMtgInfo.Add(mtgInfo);
                    listCount++;
                }
            }
            // 对会议列表按会议开始时间排序
            listMtgInfo.Sort((x, y) => x.startTimeGMT.CompareTo(y.startTimeGMT));
            MeetingListEventArgs e1 = new MeetingListEventArgs(LoginedInfos.myZoomId, listInfo.pagesCount, listInfo.currentPage,
                MeetingListEventArgs.MtgListChangeType.InitList);
            // The event payload is built again from the raw server list. It holds separate
            // MeetingInfo objects in server order and includes cancelled meetings, unlike
            // listMtgInfo.
            foreach (var mtg in listInfo.list)
            {
                MeetingInfo mtgInfo = new MeetingInfo();
                mtgInfo.bNoticeUser = mtg.noticeUser;
                mtgInfo.categoryBm = mtg.category;
                mtgInfo.creator = mtg.creator;
                mtgInfo.duration = mtg.duration;
                mtgInfo.endTimeGMT = mtg.endTimeGMT;
                mtgInfo.hasNewMsg = mtg.hasNewMsg;
                mtgInfo.hdConf = mtg.hdConfFlag;
                mtgInfo.autoMute = mtg.autoMute;
                mtgInfo.hostId = mtg.host;
                mtgInfo.hostName = mtg.hostName;
                mtgInfo.mStreamType = mtg.mstreamType;
                mtgInfo.meetingId = mtg.meetingId;
                mtgInfo.pmi = mtg.PMI;
                mtgInfo.reserveId = mtg.reserveId;
                mtgInfo.relatedNoticeId = mtg.relatedNoticeId;
                mtgInfo.startTimeGMT = mtg.startTimeGMT;
                mtgInfo.startTime = TimeHelper.ConvertIntToDateTime(mtg.startTimeGMT);
                mtgInfo.state = mtg.state;
                mtgInfo.subject = mtg.subject;
                mtgInfo.sipDialId = mtg.sipDialId;
                mtgInfo.sipDialPwd = mtg.sipDialPwd;
                mtgInfo.sipDialUrl = mtg.sipDialUrl;
                mtgInfo.joinUrl = mtg.joinUrl;
                mtgInfo.geturl = mtg.geturl;
                mtgInfo.customType = mtg.customType;

                //会议室集成：会议室相关的信息
                mtgInfo.seatNum = mtg.seatNum;
                mtgInfo.accessCode = mtg.accessCode;
                mtgInfo.locationId = mtg.locationId;
                mtgInfo.locationName = mtg.locationName;
                mtgInfo.isRoomTalk = mtg.isRoomTalk;

                mtgInfo.gwCapacityExc = mtg.gwCapacityExc;
                if (mtgInfo.mStreamType > 0)
                {
                    mtgInfo.mStreamType = 1;
                }
                else
                {
                    mtgInfo.mStreamType = 0;
                }
                // The duplicated copy block here must stay in step with the one above when fields
                // are added.
                e1.item.Add(mtgInfo);
            }

            // Handlers run synchronously on the calling thread, before InitMeetingListInfo returns
            // true.
            ListChanged(e1);
        }
        #endregion 初始化会议列表

        /// <summary>
        /// 获取会议列表信息
        /// </summary>
        /// <returns></returns>
        public List<MeetingInfo> GetList()
        {
            // The live list is returned, so callers share it with this manager. It is null until
            // the first successful refresh.
            return listMtgInfo;
        }

        /// <summary>
        /// 通过Id获取对应会议通知的信息
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        public MeetingInfo GetMeetingInfoById(string reserveId)
        {
            // Throws before any successful refresh, since listMtgInfo is still null. Returns the
            // first match, or null when no meeting has this reserveId.
            return listMtgInfo.Find(x => x.reserveId == reserveId);
        }
    }
}
