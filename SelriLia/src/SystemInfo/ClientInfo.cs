/*
 * Holds the client version as one static string shared by the whole process, null until something
 * assigns it.
 */
namespace SelriLia.SystemInfo
{
    //客户端信息
    internal class ClientInfo
    {
        public static string ClientVersion;                                 //客户端版本
    }
}
