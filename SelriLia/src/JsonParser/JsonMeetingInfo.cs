using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SelriLia.Meeting;

namespace SelriLia.JsonParser
{
    /// <summary>
    /// This class only groups the nested reply types. It is never populated directly.
    /// </summary>
    public class JsonMeetingInfo
    {
        /// <summary>
        /// 设备信息
        /// </summary>
        public class Devices
        {
            public string name;
            /// <summary>
            /// Integer device type, kept exactly as the server sends it.
            /// </summary>
            public int type;

            public Devices()
            {
                
            }
            
        }

        /// <summary>
        /// 一个与会者扩展信息
        /// </summary>
        public class MetaList
        {
            /// <summary>
            /// 麦克风状态
            /// </summary>
            public int muteStatus;
            /// <summary>
            /// 接入状态
            /// </summary>
            public int connectStatus;
            /// <summary>
            /// 黑白屏状态
            /// </summary>
            public int screenStatus;
        }

        public class JuryInfo
        {
            public string juryReserveId { get; set; }
            public string juryName { get; set; }
            public string juryMark { get; set; }
            public string juryId { get; set; }
            public string juryTitle { get; set; }
            /// <summary>
            /// An int property, so a non-numeric value in the JSON throws during populate, and the
            /// caller's ParseObject then returns false.
            /// </summary>
            public int juryNumber { get; set; }
        }

        /// <summary>
        /// 会议信息
        /// </summary>
        public class MtgInfoData
        {
            public string reserveId;
            public string name;
            public string content;
            /// <summary>
            /// Numeric values kept as sent. The unit is not converted here.
            /// </summary>
            public long startTime;
            public long endTime;
            /// <summary>
            /// 当前庭审状态 0:未开始，1:进行中，2:已结束，3:已暂停
            /// </summary>
            public int status;
            /// <summary>
            /// 当前庭审阶段
            /// </summary>
            public int caseStage;
            /// <summary>
            /// 声享mix音频播放摄像头信息
            /// </summary>
            public Meta ainemoMeta;
            /// <summary>
            /// 是否连续庭审案件  0 -- 不是, 1 -- 是
            /// </summary>
            public int IsSerialCase;
            /// <summary>
            /// 0 -- 可能会改为连续案件的一审, 1 -- 不是一审。此参数只有IsSerialCase为1时才有。
            /// </summary>
            public int isMainCase;
            /// <summary>
            /// 庭审用于，指"开庭审理"、"调查询问"、"谈话调解"、"宣判"、"听证会"五种类型。
            /// </summary>
            public string CourtUse;
            /// <summary>
            /// 标识庭审来源 Web('web'),MainControll('mc'),station('st');
            /// </summary>
            public string Source;
            /// <summary>
            /// Each list below stays null when its key is missing from the reply. When a populate
            /// reuses an instance whose list is already set, Newtonsoft appends the new items to
            /// the existing list instead of replacing it.
            /// </summary>
            public List<Participant> participants;
            public List<Devices> devices;
            /// <summary>
            /// A property, not a field. Newtonsoft fills both kinds the same way.
            /// </summary>
            public List<VideoMeetingControlStatus> statusList { get; set; }
            public List<JuryInfo> jury;
            public List<SeriesCase> SeriesCases;
            public List<src.Models.User.ClerkInfo> clerk {get;set;}
        }

        /// <summary>
        /// 肃静扩展
        /// </summary>
        public class Meta
        {
            /// <summary>
            /// 声享mix音频播放摄像头信息
            /// </summary>
            public string ainemoNumber;
            /// <summary>
            /// 声享mix音频播放摄像头密码
            /// </summary>
            public string ainemoPassword;
        }

        /// <summary>
        /// 与会者
        /// </summary>
        public class Participant
        {
            public string id;
            /// <summary>
            /// 1 -- 法官, 2 -- 当事人, 3 -- 律师, 4 -- 证人, 5 -- 公检法
            /// </summary>
            public int titleGroup;
            /// <summary>
            /// titleNumber and participantOrder are strings even though they hold numbers, so a
            /// numeric JSON value is read into text.
            /// </summary>
            public string title;
            public string titleNumber;
            /// <summary>
            /// 书记员/法警
            /// </summary>
            public string mark;
            public string name;
            public string phone;
            public string idNumber;
            /// <summary>
            /// 1 -- 男, 2 -- 女
            /// </summary>
            public string sex;
            public string faceUrl;
            public string address;
            public string birthday;
            public string company;
            /// <summary>
            /// 与会者返回的顺序位置  1 -- 原告, 2 -- 被告, 3 -- 翻译人员
            /// </summary>
            public string participantOrder;
            /// <summary>
            /// Stays null when the server sends no meta list, so the status values inside must be
            /// null-checked.
            /// </summary>
            public MetaList participantMetaList;

        }
    }
}
