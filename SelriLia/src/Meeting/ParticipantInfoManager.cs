/*
 * Holds a meeting's participant data in public fields: a count, an account-number list,
 * ParticipantInfo records and RoomUser entries. The lists start empty, and callers read and fill
 * them directly. Nothing here ties participantCount to any list's size, so a caller changing one
 * has to update the other itself.
 */
using SelriLia.Common;
using SelriLia.JsonParser;
using SelriLia.User;
using System.Collections.Generic;

namespace SelriLia.Meeting
{
    class ParticipantInfoManager
    {
        /// <summary>
        /// 会控人数
        /// </summary>
        public int participantCount;
        /// <summary>
        /// 参会成员账号列表
        /// </summary>
        public List<string> accountNumber = new List<string>();
        /// <summary>
        /// 参会成员信息
        /// </summary>
        public List<ParticipantInfo> listParInfo = new List<ParticipantInfo>();
        public List<RoomUser> ListRoomUser = new List<RoomUser>();
        private static volatile ParticipantInfoManager _instance;
        private static readonly object _lockHelper = new object();

        /// <summary>
        /// 参会成员列表
        /// </summary>
        /// <param name="listParticipantt"></param>
        public void SetParticipantInfo(List<JsonMeetingInfo.Participant> listParticipantt)
        {

        }

        static ParticipantInfoManager()
        {
        }
    }
}
