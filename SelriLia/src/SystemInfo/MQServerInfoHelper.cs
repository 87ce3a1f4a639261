/*
 * Keeps one process-wide MQServerInfo and always hands out that same instance, so every caller
 * shares it and sees the others' changes.
 */
namespace SelriLia.SystemInfo
{
    //消息队列服务器管理辅助类
    internal class MQServerInfoHelper
    {
        private static MQServerInfo mqServerInfo = new MQServerInfo();      //全局消息队列服务器

        //获取消息队列服务器信息
        public static MQServerInfo GetMQServerInfo()
        {
            return mqServerInfo;
        }
    }
}
