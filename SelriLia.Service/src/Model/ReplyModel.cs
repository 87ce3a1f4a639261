/*
 * Reply envelope: group and member ids with the EmpowermentModel that holds the request id and
 * decision.
 */
namespace SelriLia.Service.Model
{
    public class ReplyModel
    {
        /// <summary>
        /// 群组ID
        /// </summary>
        public string GroupId
        {
            get;
            set;
        }

        /// <summary>
        /// 成员ID
        /// </summary>
        public string MemberId
        {
            get;
            set;
        }   

        /// <summary>
        /// 申请主体
        /// </summary>
        public EmpowermentModel Empowerment
        {
            get;
            set;
        }
    }
}
