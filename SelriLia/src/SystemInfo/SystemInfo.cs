/*
 * Global configuration kept in static fields shared across the process. The server-info fields
 * stay null until code assigns them; InitServerInfo sets nemoServerInfo and mqInfo. isNeedSecurity
 * selects the branch NemoServerInfoHelper takes when it copies server data.
 */
using SelriLia.Security;
using SelriLia.src.Models.SystemInfo;
using SelriLia.Utils;


namespace SelriLia.SystemInfo
{
    //全局系统配置数据结构
    internal class SystemInfo
    {
        public static EncryptType encyyptType = EncryptType.Opt_Zlib;           //信令数据加密方式
        public static MQServerInfo mqInfo = null;                               //信令服务器配置
        public static NemoServerInfo nemoServerInfo = null;                     //nemo服务器配置
        /// <summary>
        /// InitServerInfo does not assign this field; its log lines use ?. so a null here prints
        /// nothing after the label.
        /// </summary>
        public static VoiceServerInfo voiceServerInfo = null;                   //VOICE服务器配置
        public static HotlineInfo hotlineInfo = null;                           //400热线信息
        public static bool isNeedSecurity = false;                              //是否需要加密数据包
        public static string voiceDslServerUrl = "";                            //DSL服务器URL
    }
}
