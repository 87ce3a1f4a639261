using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AsrProvider;
using AsrServer;
using Newtonsoft.Json;
using SelriLia.Notes.AsrServer;
using SelriLia.src.Common;
using SelriLia.src.Managers.AsrWebSocket;
using SelriLia.src.Models.WebSocket;
using Xunit;

namespace SelriLia.Tests
{
    /// <summary>
    /// Speech text both ways the program gets it: from the AI proxy (stubs/AsrServer) through
    /// AsrWebsocketImp, and from the pipe engine (stubs/AsrProvider) through AsrServerManager.
    /// AsrWebSocketService's message handler hands the text to PageLogicManager, whose WPF-typed
    /// members do not load under Mono, so the proxy tests take AsrWebSocketService's steps on
    /// AsrWebsocketImp themselves; that hand-over is checked by reading.
    /// </summary>
    public class AsrTests
    {
        private const string Licence = "licence-13";
        private const string App = "app-13";

        [Fact]
        public void ProxyTurnsAudioIntoText()
        {
            using (AsrProxyServer server = StartServer())
            {
                AsrWebsocketImp asr = AsrWebsocketImp.GetInstance();
                AIActivateRequest author = Author(Licence);
                var authorised = new ManualResetEventSlim();
                var texts = new BlockingCollection<string>();
                // asrProxyCheck: the licence check stays in force (the stand-in refuses every licence), so
                // the test begins behind it, with webSocketListener's OnWebSocketOpen and OnWebSocketMessage.
                Assert.Equal("license " + Licence + " is not activated for app " + App, asr.setParam(Param(author, server)));
                asr.setOnOpenBack((sender, e) =>
                {
                    asr.sendData(CommonCore.getIgnoreJson(new WebSocketRequestHeader(VoiceVerifyRequestType.start)));
                    asr.sendData(CommonCore.getIgnoreJson(new WebSocketRequestData { appkey = App, bit = 16, channels = 1, samplerate = 16000, author = author }));
                });
                asr.setOnMessageBack((sender, e) =>
                {
                    WebSocketResponse model = JsonConvert.DeserializeObject<WebSocketResponse>(e.Data);
                    if (model.code == 2100)
                        authorised.Set();
                    if ((model.code == 2300 || model.code == 2400) && model.status_code == 0)
                        texts.Add(model.text);
                });
                asr.build();
                try
                {
                    Assert.True(authorised.Wait(10000));
                    Assert.True(asr.sendData(Encoding.UTF8.GetBytes("现在开庭"), null));
                    Assert.True(texts.TryTake(out string text, 10000));
                    Assert.Equal("现在开庭", text);
                }
                finally
                {
                    asr.stop();
                }
            }
        }

        [Fact]
        public void EngineTextReachesTheHandler()
        {
            var texts = new List<string>();
            AsrServerManager asr = StartManager(texts);

            Assert.Equal(Licence, AsrNamePipe.CurrentAuthor.license_id);
            Assert.True(AsrNamePipe.Receive("{\"msgType\":\"success\",\"text\":\"现在开庭\",\"status_code\":0}"));
            asr.Stop();

            Assert.Equal(new[] { "现在开庭" }, texts);
        }

        [Fact]
        public void EngineErrorRestartsRecognition()
        {
            var texts = new List<string>();
            AsrServerManager asr = StartManager(texts);
            var session = AsrNamePipe.CurrentAuthor;

            AsrNamePipe.Receive("{\"msgType\":\"error\",\"errorCode\":\"10001\",\"errorMsg\":\"engine lost\"}");

            Assert.NotSame(session, AsrNamePipe.CurrentAuthor);
            Assert.True(AsrNamePipe.Receive("{\"msgType\":\"success\",\"text\":\"继续\",\"status_code\":0}"));
            asr.Stop();
            Assert.Equal(new[] { "继续" }, texts);
        }

        private static AsrServerManager StartManager(List<string> texts)
        {
            // AsrWebSocketService.readConfig fills these from ip.ini [AIConfiguration] at start.
            AIActivateRequest param = AsrWebSocketService.GetInstance().AiParam;
            param.license_id = Licence;
            param.app_id = App;
            param.pub_key = "pub";
            param.pri_key = "pri";
            // As the hearing window does before SetDefaultConfigStart (winmm, asr.cfg: read only).
            AsrServerManager asr = AsrServerManager.GetInstance();
            asr.textEventHandler = e => texts.Add(e.text);
            asr.Start();
            return asr;
        }

        private static AIActivateRequest Author(string licence)
        {
            return new AIActivateRequest { license_id = licence, app_id = App, pub_key = "pub", pri_key = "pri", version = 2 };
        }

        /// <summary>The array asrProxyCheck hands to setParam.</summary>
        private static string[] Param(AIActivateRequest a, AsrProxyServer server)
        {
            return new[] { a.license_id, a.app_id, a.pri_key, a.pub_key, a.nic_ip, a.nic_mac, a.bios_sn, a.cpu_id, a.disk_sn, a.disk_vol_id, a.timestamp, a.sign, server.CheckActivateUrl, server.WebSocketUrl };
        }

        private static AsrProxyServer StartServer()
        {
            var server = new AsrProxyServer();
            server.Start(FreePort(), FreePort());
            return server;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
