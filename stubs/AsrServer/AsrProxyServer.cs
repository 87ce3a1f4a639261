// Stand-in for the speech-recognition AI proxy: the activation check and hotword HTTP posts, then the recognition WebSocket.
// As a licence server it always refuses: the activation check answers "not activated" for every licence. It recognises
// no speech: each binary audio frame is read as
// the UTF-8 text of one sentence, timed from its length at the sample rate, bit depth and channels the client asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace AsrServer
{
    public class AsrProxyServer : IDisposable
    {
        public const string CheckActivatePath = "/check_activate";
        public const string HotwordPath = "/hotword/addOrUpdate";
        public const string SocketPath = "/asr";

        private HttpListener http;
        private WebSocketServer socket;

        /// <summary>Hotword lists received, by list name.</summary>
        public Dictionary<string, List<string>> Hotwords { get; } = new Dictionary<string, List<string>>();
        /// <summary>Header types the clients sent, in order.</summary>
        public List<int> HeadTypes { get; } = new List<int>();

        public string CheckActivateUrl { get; private set; }
        public string HotwordUrl { get; private set; }
        public string WebSocketUrl { get; private set; }

        /// <summary>Listens on 127.0.0.1: HTTP on httpPort, the WebSocket on socketPort.</summary>
        public void Start(int httpPort, int socketPort)
        {
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            http.Start();
            new Thread(ServeHttp) { IsBackground = true }.Start();
            CheckActivateUrl = "http://127.0.0.1:" + httpPort + CheckActivatePath;
            HotwordUrl = "http://127.0.0.1:" + httpPort + HotwordPath;

            socket = new WebSocketServer(IPAddress.Loopback, socketPort, false);
            socket.AddWebSocketService<AsrSession>(SocketPath, () => new AsrSession(this));
            socket.Start();
            WebSocketUrl = "ws://127.0.0.1:" + socketPort + SocketPath;
        }

        public void Dispose()
        {
            socket?.Stop();
            http?.Close();
        }

        private void ServeHttp()
        {
            while (http.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string reply;
                int status = 200;
                try
                {
                    reply = Answer(context.Request.HttpMethod, context.Request.Url.AbsolutePath, JObject.Parse(body));
                }
                catch (Exception e)
                {
                    reply = new JObject { ["code"] = "400", ["success"] = false, ["msg"] = e.Message }.ToString();
                    status = 400;
                }
                if (reply == null)
                {
                    status = 404;
                    reply = "";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json;charset=UTF-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(string method, string path, JObject request)
        {
            if (method != "POST")
            {
                return null;
            }
            if (path == CheckActivatePath)
            {
                return new JObject
                {
                    ["code"] = "401",
                    ["success"] = true,
                    ["active"] = false,
                    ["msg"] = "license " + (string)request["license_id"] + " is not activated for app " + (string)request["app_id"],
                    ["license_info"] = new JObject { ["license_id"] = (string)request["license_id"] },
                    ["app_info"] = new JObject { ["app_id"] = (string)request["app_id"] }
                }.ToString();
            }
            if (path == HotwordPath)
            {
                var words = new List<string>();
                foreach (JToken word in (JArray)request["words"] ?? new JArray())
                {
                    words.Add((string)word);
                }
                lock (Hotwords)
                {
                    Hotwords[(string)request["name"] ?? ""] = words;
                }
                return new JObject { ["status"] = "200", ["data"] = "", ["result"] = words.Count.ToString(), ["message"] = "" }.ToString();
            }
            return null;
        }
    }

    /// <summary>
    /// One recognition connection: the client sends a header frame ({"headtype":N}) and the request data (with its author);
    /// the request is answered with code 2100, then every binary frame with one final result (code 2400).
    /// </summary>
    internal class AsrSession : WebSocketBehavior
    {
        private readonly AsrProxyServer server;
        private bool authorised;
        private int bytesPerMs;
        private long receivedMs;
        private int sentenceId;

        public AsrSession(AsrProxyServer server)
        {
            this.server = server;
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            if (e.IsBinary)
            {
                OnAudio(e.RawData);
                return;
            }
            JObject frame = JObject.Parse(e.Data);
            if (frame["headtype"] != null)
            {
                lock (server.HeadTypes)
                {
                    server.HeadTypes.Add((int)frame["headtype"]);
                }
                return;
            }
            int samplerate = (int?)frame["samplerate"] ?? 16000;
            int bit = (int?)frame["bit"] ?? 16;
            int channels = (int?)frame["channels"] ?? 1;
            bytesPerMs = Math.Max(1, samplerate / 1000 * bit / 8 * channels);
            authorised = true;
            Send(new JObject { ["code"] = 2100, ["msg"] = "" }.ToString());
        }

        private void OnAudio(byte[] data)
        {
            if (!authorised)
            {
                return;
            }
            long begin = receivedMs;
            receivedMs += data.Length / bytesPerMs;
            string text = Encoding.UTF8.GetString(data).Trim('\0', ' ');
            if (text.Length == 0)
            {
                return;
            }
            Send(new JObject
            {
                ["code"] = 2400,
                ["status_code"] = 0,
                ["id"] = ++sentenceId,
                ["begintime"] = begin,
                ["endtime"] = receivedMs,
                ["text"] = text,
                ["msg"] = ""
            }.ToString());
        }
    }
}
