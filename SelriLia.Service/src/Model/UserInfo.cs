/*
 * GetUserInfo payload; differs from ReturnUser by the optional phone.
 */
using System;

namespace SelriLia.Service.Model
{
    public class UserInfo
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// 证件编号
        /// </summary>
        public String Idcard
        {
            get;
            set;
        }

        /// <summary>
        /// 手机号（选填）
        /// </summary>
        public String Phone
        {
            get;
            set;
        }
    }
}
