/*
 * OperationApply result; its id is the one EmpowermentModel carries back.
 */
namespace SelriLia.Service.Model
{
    public class OperationApplyModel
    {
        /// <summary>
        /// 授权编号
        /// </summary>
        public string EmpowermentId
        {
            get;
            set;
        }
    }
}
