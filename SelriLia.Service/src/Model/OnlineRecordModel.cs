/*
 * Group context for online signing: the group, the current member id, the manager ids and the
 * member list. All four are null until set; ManagerIds holds ids only, while Members carries full
 * MemberModel entries.
 */
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    public class OnlineRecordModel
    {
        /// <summary>
        /// 群组信息
        /// </summary>
        public GroupModel Group
        {
            get;
            set;
        }


        /// <summary>
        /// 当前登录成员ID
        /// </summary>
        public string CurrentMemberId
        {
            get;
            set;
        }

        /// <summary>
        /// 管理员成员ID数组
        /// </summary>
        public List<string> ManagerIds
        {
            get;
            set;
        }

        /// <summary>
        /// 群组成员列表
        /// </summary>
        public List<MemberModel> Members
        {
            get;
            set;
        }
    }
}
