namespace SelriLia.Service.Model
{
    /// <summary>
    /// Settings from LoadNemoServerInfo. Every member is a string, including VoiceServerPort, so
    /// parse before numeric use. Absent keys stay null.
    /// </summary>
    public class JsonNemoServerInfo
    {
        /// <summary>
        /// 内网
        /// </summary>
        public string AinemoServerHost { get; set; }
        /// <summary>
        /// 公网
        /// </summary>
        public string AinemoServerPublicHost { get; set; }
        /// <summary>
        /// 讯飞声卡地址
        /// </summary>
        public string IflySoundCardUrl { get; set; }
        /// <summary>
        ///  所属部门的标识
        /// </summary>
        public string EnterpriseId { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public string VoiceServerPort { get; set; }
        /// <summary>
        /// 内网
        /// </summary>
        public string VoiceServerUrl { get; set; }

        /// <summary>
        ///  获取证书
        /// </summary>
        public string license { get; set; }

        /// <summary>
        /// Lowercase names such as this and license still bind, because Json.NET matches keys
        /// case-insensitively.
        /// </summary>
        public string judgeClientUrl {get;set;}

        
    }
}
