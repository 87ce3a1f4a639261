using System;
using System.Text;
using SelriLia.src.Models.WebSocket;

namespace SelriLia.src.Managers.AsrWebSocket
{
    partial class AsrWebSocketService
    {
        public static AsrWebSocketService GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new AsrWebSocketService();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 读取ip.ini：AIConfiguration下的授权参数和AI服务地址
        /// </summary>
        void readConfig(string iniPath)
        {
            aiParam.license_id = readIni(INI_SECTION, INI_KEY_LICENSE, iniPath);
            aiParam.app_id = readIni(INI_SECTION, INI_KEY_APP, iniPath);
            aiParam.pub_key = readIni(INI_SECTION, INI_KEY_PUB, iniPath);
            aiParam.pri_key = readIni(INI_SECTION, INI_KEY_PRI, iniPath);
            aiParam.hardwareinfo = readIni(INI_SECTION, INI_HARDWARE_KEY, iniPath);
            aiParam.nic_mac = SelriLia.src.Common.CommonCore.getLocalMacAddr();

            AIConfigure.AI_KEY_URL_ACITIVATE = readIni(INI_SECTION, INI_URL_ACTIVATE, iniPath);
            AIConfigure.AI_KEY_CHECK_URL_ACITIVATE = readIni(INI_SECTION, INI_URL_CHECK_ACTIVATE, iniPath);
            AIConfigure.AI_HOTWORD_URL_ACTIVATE = readIni(INI_SECTION, INI_URL_HOTWORD, iniPath);
            AIConfigure.AI_WEBSOCKET_URL_ACTIVATE = readIni(INI_SECTION, INI_URL_PROXY_SOCKET, iniPath);
        }

        static string readIni(string section, string key, string iniPath)
        {
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(section, key, "", temp, 1024, iniPath);
            return temp.ToString();
        }

        /// <summary>
        /// 识别请求：16位单声道PCM，16k采样
        /// </summary>
        WebSocketRequestData getWebSocketRequestData()
        {
            WebSocketRequestData data = new WebSocketRequestData();
            data.appkey = aiParam.app_id;
            data.asrmode = 0;
            data.bit = 16;
            data.channels = 1;
            data.samplerate = SampleRate_16;
            data.author = aiParam;
            return data;
        }
    }

    /// <summary>
    /// AI服务地址（ip.ini的AIConfiguration）
    /// </summary>
    static class AIConfigure
    {
        public static string AI_KEY_URL_ACITIVATE;
        public static string AI_KEY_CHECK_URL_ACITIVATE;
        public static string AI_HOTWORD_URL_ACTIVATE;
        public static string AI_WEBSOCKET_URL_ACTIVATE;
    }
}
