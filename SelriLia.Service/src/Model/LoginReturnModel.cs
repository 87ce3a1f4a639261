/*
 * Login payload inside Response: the account's ReturnUser and a token string.
 */
namespace SelriLia.Service.Model
{
    public class LoginReturnModel
    {
        /// <summary>
        /// 账号信息
        /// </summary>
        public ReturnUser User
        {
            get;
            set;
        }

        /// <summary>
        /// 登录令牌
        /// </summary>
        public string Token
        {
            get;
            set;
        }
    }
}
