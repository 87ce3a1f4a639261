using System;
using System.Text;
using SelriLia.JsonParser;
using SelriLia.Platform.Nemo;
using SelriLia.Security;
using SelriLia.src.Utils;
using SelriLia.Utils;


namespace SelriLia.SystemInfo
{
    //系统配置数据结构
    internal class SystemInfoHelper
    {
        //初始化可用的服务器信息到系统信息中
        public static bool InitServerInfo()
        {
            bool ret = false;

            // A null result skips every assignment below and leaves ret false, but the address
            // logs after the block still run.
            JsonServerInfo serverInfo = ServerConfigurationsHelper.LoadServerInfo();
            if (null != serverInfo)
            {
                //解密
                NemoServerInfoHelper.SetNemoServerInfo(serverInfo.nemo);
                // This must follow SetNemoServerInfo so that SetConfig on the next line receives
                // the freshly copied ip rather than the previous one.
                SystemInfo.nemoServerInfo = NemoServerInfoHelper.GetNemoServerInfo();
                // 视频服务器与企业标识，进入会议时由 NemoSdkManager.Init 交给 SDK
                NemoSdkManager.GetInstance().SetConfig(new NemoSdkConfig { ProductionID = serverInfo.enterpriseId, LoginServer = SystemInfo.nemoServerInfo.ip });
                // This is the helper's shared instance; this method never fills its fields, so
                // host holds whatever was set elsewhere.
                SystemInfo.mqInfo = MQServerInfoHelper.GetMQServerInfo();

                #region 信令服务器
                //获取MQ服务器IP
                string mqHost = SystemInfo.mqInfo.host;

                byte[] mqHostBytes= Encoding.UTF8.GetBytes(mqHost);
                string mqHosthttp = Convert.ToBase64String(mqHostBytes);
                string mqHosthttpDecrypt = "http://" + Encoding.UTF8.GetString(Convert.FromBase64String(mqHosthttp));
                CRLog.LogInfoMessage("mqHosthttpDecrypt: " + mqHosthttpDecrypt);

                #endregion

                ret = true;
            }


            // The null-conditional operator keeps these logs from throwing when loading failed or
            // a server field was never set; concatenating a null prints nothing after the label.
            CRLog.LogInfoMessage("DevUser voiceserver address:" + SystemInfo.voiceServerInfo?.mediaIp);
            CRLog.LogInfoMessage("DevUser voiceserverPort address:" + SystemInfo.voiceServerInfo?.port);
            CRLog.LogInfoMessage("DevUser mqserver address:" + SystemInfo.mqInfo?.host);
            CRLog.LogInfoMessage("DevUser mqserverPort address:" + SystemInfo.mqInfo?.port);
            CRLog.LogInfoMessage("DevUser nemoserver address:" + SystemInfo.nemoServerInfo?.ip);
            CRLog.LogInfoMessage("DevUser nemoserverPort address:" + SystemInfo.nemoServerInfo?.port);


            return ret;
        }


    }
}
