/*
 * InitMeetingListInfo result: a total count plus one page of MtgInfoData. Neither property is
 * initialized, so both are null when absent.
 */
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    public class MeetingsModel
    {
        /// <summary>
        /// 会话信息统计
        /// </summary>
        public MeetingCount Page
        {
            get;
            set;
        }

        /// <summary>
        /// 会话列表
        /// </summary>
        public List<MtgInfoData> ReserveList
        {
            get;
            set;
        }
    }
}
