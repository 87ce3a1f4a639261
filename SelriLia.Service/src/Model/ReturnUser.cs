/*
 * Name and id card of the logged-in account.
 */
namespace SelriLia.Service.Model
{
    public class ReturnUser
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 证件编号
        /// </summary>
        public string Idcard
        {
            get;
            set;
        }
    }
}
