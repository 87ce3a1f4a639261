using SelriLia.JsonParser;
using System.Windows;
using SelriLia.Utils;

namespace SelriLia.SystemInfo
{
    //服务器配置辅助类
    internal class ServerConfigurationsHelper
    {
        //加载服务器配置信息
        public static JsonServerInfo LoadServerInfo()
        {
            // This always returns null, so InitServerInfo always skips its setup block and returns
            // false.
            JsonServerInfo serverInfo = null;
            return serverInfo;
        }

        //加载400热线服务器配置信息
        public static JsonServerInfo LoadHotlineInfo()
        {
            // This always returns null.
            JsonServerInfo hotlineInfo = null;
            return hotlineInfo;
        }
    }
}
