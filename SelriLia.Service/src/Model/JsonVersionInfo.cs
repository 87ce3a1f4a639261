namespace SelriLia.Service.Model
{
    /// <summary>
    /// Returned by GetVersionInfo. Version and time are strings, so parse them before comparing.
    /// </summary>
    public class JsonVersionInfo
    {

        /// <summary>
        /// 最新更新树立
        /// </summary>
        public string latestVersion { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新地址
        /// </summary>
        public string updateURL { get; set; }


    }
}
