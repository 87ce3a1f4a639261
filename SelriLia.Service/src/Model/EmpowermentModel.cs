/*
 * Reply to an operation request: the id from OperationApplyModel plus the yes/no decision, passed
 * to OperationReply.
 */
namespace SelriLia.Service.Model
{
    public class EmpowermentModel
    {
        /// <summary>
        /// 授权编号
        /// </summary>
        public string EmpowermentId
        {
            get;
            set;
        }

        /// <summary>
        /// 授权结果
        /// </summary>
        public bool Agree
        {
            get;
            set;
        }
    }
}
