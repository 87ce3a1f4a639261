/*
 * Carries the message-queue server connection settings as six public strings, each starting empty,
 * and can copy all six onto another instance field by field.
 */
namespace SelriLia.SystemInfo
{
    //消息队列服务器端信息
    internal class MQServerInfo
    {
        public string host = "";
        public string port = "";
        public string userName = "";
        public string password = "";
        public string virtualHost = "";
        public string exchangeTopic = "";

        //将所有成员变量复制到传递进来的指定实例
        public void Copy(MQServerInfo info)
        {
            // A null target throws NullReferenceException here; because strings are immutable,
            // sharing the references leaves the two instances independent.
            info.host = host;
            info.port = port;
            info.userName = userName;
            info.password = password;
            info.virtualHost = virtualHost;
            info.exchangeTopic = exchangeTopic;
        }

    }
}
