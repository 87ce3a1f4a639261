using SelriLia.JsonParser;
using Newtonsoft.Json;

namespace SelriLia.Meeting
{
    public class ParticipantInfo
    {
        public string id;//终端ID
        public string name;//参会人姓名
        public string phone;
        public string idNumber;
        public string title;// 职务
        /// <summary>
        /// Order of the participant within the list.
        /// </summary>
        public int participantOrder;
        public int muteStatus;// 音频静音状态
        public int connectStatus;// 是否入会
        /// <summary>
        /// Values -1 to 6 follow the states listed in this comment.
        /// </summary>
        public int screenStatus; // -1 无请求 0 取消共享请求，1 拒绝共享请求，2 同意共享请求，3 发起共享请求，4 收回共享请求，5 共享者，6 观看共享

        /// <summary>
        /// 参会用户信息
        /// </summary>
        /// <param name="parInfoData"></param>
        /// <returns></returns>
        public bool SetParticipantInfo(JsonMeetingInfo.Participant parInfoData)
        {
            string parInfo = JsonConvert.SerializeObject(parInfoData);

            return true;
        }
    }
}
