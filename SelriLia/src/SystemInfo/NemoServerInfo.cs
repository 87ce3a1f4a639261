namespace SelriLia.SystemInfo
{
    //nemo服务器端信息
    internal class NemoServerInfo
    {
        public string ip = "";
        public string port = "";
    }
}
