/*
 * Holds one process-wide NemoServerInfo and fills it from a parsed JsonNemoServerInfo.
 * SetNemoServerInfo rejects null input, then copies ip and port into the shared instance. It takes
 * a separate branch when SystemInfo.isNeedSecurity is set, but both branches copy the values as
 * they are. GetNemoServerInfo returns that same instance, so references handed out earlier see
 * later updates.
 */
using System;
using SelriLia.Utils;
using SelriLia.src.Utils;
using SelriLia.Security;
using SelriLia.JsonParser;

namespace SelriLia.SystemInfo
{
    //nemo服务器管理辅助类
    internal class NemoServerInfoHelper
    {
        private static NemoServerInfo nemoServerInfo = new NemoServerInfo();        //全局的nemoServerInfo实例

        //获取nemoServerInfo的实例
        public static NemoServerInfo GetNemoServerInfo()
        {
            return nemoServerInfo;
        }
        
        //设置nemoServerInfo
        public static bool SetNemoServerInfo(JsonNemoServerInfo jsonNemoInfo)
        {
            if (null == jsonNemoInfo)
            {
                // Returns false and leaves the stored ip and port unchanged.
                return false;
            }

            // The shared instance is updated in place, so anything that already holds the result
            // of GetNemoServerInfo sees the new ip and port.
            NemoInfoDecyptProcess(jsonNemoInfo, ref nemoServerInfo);

            return true;
        }

        //对nemo服务器信息进行解密
        // 把nemo的数据复制到info里
        private static void NemoInfoDecyptProcess(JsonNemoServerInfo jsonNemoInfo, ref NemoServerInfo info)
        {
            //根据是否需要安全连接进行处理
            if (SystemInfo.isNeedSecurity == false)
            {
                //本地模式不需加密和解密
                info.ip = jsonNemoInfo.ip;
                info.port = jsonNemoInfo.port;

            }
            else
            {
                //网络模式
                try
                {
                    // Port is assigned before ip, so if an exception is raised between them, the
                    // instance can hold a new port with the old ip.
                    info.port = jsonNemoInfo.port;
                    info.ip = jsonNemoInfo.ip;
                }
                catch (Exception ex)
                {
                    // Logs the target object together with the encrypt type cast to its numeric
                    // value.
                    CRLog.LogMessage("decypt {0}  with encrypt: {1}", info, (int)jsonNemoInfo.encryptType);
                    CRLog.LogMessage("decypt exception: {0}", ex);
                }
            }
        }

    }
}
