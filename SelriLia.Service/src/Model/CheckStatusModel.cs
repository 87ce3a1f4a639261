namespace SelriLia.Service.Model
{
    /// <summary>
    /// Result of CheckAccount. Only Status 1 marks an existing, usable account.
    /// </summary>
    public class CheckStatusModel
    {
        /// <summary>
        /// 说明
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// 账号状态(0账号不存在 1账号存在并且可用 2账号存在并且被禁用 3手机号未验证 4实名账号未验证手机号)
        /// </summary>
        public int Status
        {
            get;
            set;
        }
    }
}
