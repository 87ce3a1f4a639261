/*
 * Turns the Nemo server settings loaded through the registered IDataService into a JsonServerInfo,
 * or returns null when no settings come back.
 */
using SelriLia.JsonParser;
using System.Threading.Tasks;
using System.Windows;
using SelriLia.Login;
using SelriLia.Service;
using SelriLia.Utils;

namespace SelriLia.SystemInfo
{
    //服务器配置辅助类
    internal class ServerConfigurationsHelper
    {
        //加载服务器配置信息
        /// <summary>
        /// 法院服务器的配置（客户端 token）；取不到时为 null。在后台线程等待，界面线程不阻塞在 await 上
        /// </summary>
        public static JsonServerInfo LoadServerInfo()
        {
            IDataService dataService = IoContainer.Get<IDataService>();
            // Result blocks the calling thread until the load finishes, and a failure inside the
            // load is rethrown here wrapped in an AggregateException.
            Service.Model.JsonNemoServerInfo config = Task.Run(() => dataService.LoadNemoServerInfo()).Result;
            if (config == null)
            {
                return null;
            }
            // The fields are copied one for one, and nemo gets its own copy of host, enterprise id
            // and token but none of the voice server settings.
            JsonServerInfo serverInfo = new JsonServerInfo
            {
                AinemoServerHost = config.AinemoServerHost,
                AinemoServerPublicHost = config.AinemoServerPublicHost,
                enterpriseId = config.EnterpriseId,
                token = config.Token,
                voiceServerUrl = config.VoiceServerUrl,
                voiceServerPort = config.VoiceServerPort,
                // 视频服务器的地址即 AinemoServerHost
                nemo = new JsonNemoServerInfo { AinemoServerHost = config.AinemoServerHost, enterpriseId = config.EnterpriseId, token = config.Token, ip = config.AinemoServerHost }
            };
            return serverInfo;
        }

        //加载400热线服务器配置信息
        public static JsonServerInfo LoadHotlineInfo()
        {
            // This always returns null.
            return null;
        }
    }
}
