/*
 * Central store of ASR settings: static paths that other code fills in or reads, plus constants
 * naming pipes, limits, and the sections, keys and values of the asr.cfg file. Everything is
 * static, so every caller shares one copy.
 */
using System.Windows;
using System.Windows.Resources;

namespace SelriLia.Notes.AsrServer
{
    public class AsrConfig
    {
        /// <summary>
        /// Unlike ConfigPath, these paths have no initializer, so they stay null until some caller
        /// assigns them.
        /// </summary>
        public static string AsrServerPath;
        /// <summary>
        /// Built once when the class is first used, by plain string concatenation with no separator
        /// inserted, so it depends on BaseDirectory ending in a path separator.
        /// </summary>
        public static string ConfigPath = System.AppDomain.CurrentDomain.BaseDirectory + "asr.cfg";
        public static string AsrPath;
        public static string AudioConfigPath;

        public const int INT_PIPE_MAX_COUNT = 100;
        public const int INT_MAX_LENGTH = 255;
        public const string STR_PIPE_CONTENT = "ASR_PIPE";
        public const string STR_PIPE_MSG = "ASR_PIPEMsg";

        public const string STR_START_BY = "AddIn";

        /// <summary>
        /// asr.cfg的section为Ip地址和端口下Asr的IP和端口
        /// </summary>
        public const string STR_IP_SECTION = "Ip地址和端口";
        public const string STR_IP_KEY = "阿里Ip";
        public const string STR_PORT_KEY = "阿里端口";

        public const string STR_USERNAME_SIGNLE_KEY = "单声道角色";
        public const string STR_USERNAME_LEFT_KEY = "左声道角色";
        public const string STR_USERNAME_RIGHT_KEY = "右声道角色";

        /// <summary>
        /// asr.cfg的section为Ip地址和端口下Asr的声道类型，0：关闭， 1：单声道， 2：双声道
        /// </summary>
        public const string STR_CHANNELTYPE_KEY = "声道类型";
        /// <summary>
        /// The three channel type values are strings, not numbers, so checks must be string
        /// comparisons against these exact constants.
        /// </summary>
        public const string STR_CHANNELTYPE_CLOSE = "0";
        public const string STR_CHANNELTYPE_SINGLE = "1";
        public const string STR_CHANNELTYPE_MULTI = "2";


        public const string STR_ANTICROSSTALK_NAME = "号麦角色";
        public const string STR_ANTICROSSTALK_SETTINGS = "防串音设置";
        public const string STR_ANTICROSSTALK_MICNUM = "麦克风数量";
        public const string STR_ANTICROSSTALK_OPTION = "开启";
        /// <summary>
        /// The anti-crosstalk switch likewise uses the strings "1" for on and "0" for off.
        /// </summary>
        public const string STR_ANTICROSSTALK_OPEN = "1";
        public const string STR_ANTICROSSTALK_CLOSE = "0";
        public const string STR_ANTICROSSTALK_EMPTYUSER = "无";

        /// <summary>
        /// asr.cfg的section为代理Ip地址和端口下Asr的IP和端口
        /// </summary>
        public const string STR_ProxyIP_SECTION = "代理服务设置";
        public const string STR_Proxy_KEY = "代理Ip和端口";
        public const string STR_SETTING_CLIENTYPE = "当前客户端设置";
        public const string STR_CLIEN_TYPE = "当前客户端种类";
        public const string STR_CLIEN_TYPE_SWITCH1 = "1";
        public const string STR_CLIEN_TYPE_SWITCH2 = "2";
        public const string STR_CLIEN_TYPE_SWITCH3 = "3";
    }
}
