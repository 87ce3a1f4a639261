// Stand-in for VisualBackground.exe, the camera service that 007's Camera starts and reads frames from
// over ws://127.0.0.1:8709. It has one camera, "0", whose picture is a pattern drawn per frame.
using System;
using System.Net;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace VisualBackground
{
    class Program
    {
        static void Main(string[] args)
        {
            var server = new WebSocketServer(IPAddress.Loopback, 8709);
            server.AddWebSocketService<CameraSession>("/");
            server.Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// One client: OPEN (1000) starts the camera and its frames, CLOSE (1100) stops them.
    /// </summary>
    class CameraSession : WebSocketBehavior
    {
        private volatile bool capturing;

        protected override void OnMessage(MessageEventArgs e)
        {
            var msg = JObject.Parse(e.Data);
            if ((int)msg["Code"] == 1000)
            {
                Open((JObject)msg["Body"]);
            }
            else if ((int)msg["Code"] == 1100)
            {
                capturing = false;
            }
        }

        protected override void OnClose(CloseEventArgs e)
        {
            capturing = false;
        }

        private void Open(JObject info)
        {
            string url = (string)info["CameraUrl"];
            int width = (int)info["Width"], height = (int)info["Height"];
            if (url != "0" || width <= 0 || height <= 0)
            {
                Send(JsonConvert.SerializeObject(new { Code = 2001, Body = "cannot open camera " + url }));
                return;
            }
            capturing = true;
            Send(JsonConvert.SerializeObject(new { Code = 1, Body = "" }));
            new Thread(() =>
            {
                try
                {
                    for (int n = 0; capturing && State == WebSocketState.Open; n++)
                    {
                        Send(Frame(n, width, height));
                        Thread.Sleep(40);
                    }
                }
                catch (InvalidOperationException)
                {
                    // the client went away between two frames
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// B,G,R,A pixels, top-down rows: blue grows along x, green along y, red with the frame number.
        /// </summary>
        private static byte[] Frame(int n, int width, int height)
        {
            var data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int i = (y * width + x) * 4;
                    data[i] = (byte)(x * 255 / width);
                    data[i + 1] = (byte)(y * 255 / height);
                    data[i + 2] = (byte)(n * 8);
                    data[i + 3] = 255;
                }
            }
            return data;
        }
    }
}
