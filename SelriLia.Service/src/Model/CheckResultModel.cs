namespace SelriLia.Service.Model
{
    /// <summary>
    /// Result of CheckVerificationCode. Only CheckResult 0 means the code was accepted.
    /// </summary>
    public class CheckResultModel
    {
        /// <summary>
        /// 验证结果(0成功 1异常 2不正确)
        /// </summary>
        public int CheckResult
        {
            get;
            set;
        }

        /// <summary>
        /// 说明
        /// </summary>
        public string Description
        {
            get;
            set;
        }
    }
}
