using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using WebSocketSharp;

namespace VisualCourt
{
    public class Camera
    {
        /// <summary>
        /// Set only by the connect task once the socket is open, and cleared by stop; volatile
        /// because the task thread writes it while callers read it. start returns while it is still
        /// false.
        /// </summary>
        public volatile bool isStart = false;
        /// <summary>
        /// Settings sent to the service on open; their width and height are also used to read each
        /// binary frame.
        /// </summary>
        public VideoInfo currentVideoInfo = null;

        private event VideoCalllBack OnData;
        public event VideoCalllBack OnDataCome
        {
            add
            {
                OnData += value;
            }
            remove
            {
                OnData -= value;
            }
        }
        /// <summary>
        /// Local WebSocket port the service is expected to listen on; read when start builds the
        /// URL.
        /// </summary>
        public int port;
        /// <summary>
        /// Code of the last text message; it tells WebSocket_OnMessage how to treat the binary
        /// message that follows.
        /// </summary>
        private MsgType currentMsgType;
        private WebSocket webSocket;
        /// <summary>
        /// Last binary payload received, whatever its type; handed to subscribers as the data
        /// argument.
        /// </summary>
        private byte[] previewData;
        public Camera(int port = 8709)
        {
            this.port = port;
        }

        [DllImport("KERNEL32")] private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
        [DllImport("Kernel32.dll")] private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        /// <summary>
        /// Gives each matching process up to a second to exit on its own, then kills them all; any
        /// exception, for example from a process that has already exited, is ignored.
        /// </summary>
        private void killProcess(string name = "VisualBackground")
        {
            try
            {
                var process = System.Diagnostics.Process.GetProcessesByName(name);
                if (process != null)
                {
                    process.ToList().ForEach(a => a.WaitForExit(1000));
                    process.ToList().ForEach(a => a.Kill());
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Same as killProcess, but kills at once without waiting.
        /// </summary>
        private void killProcessWindow(string name = "VisualBackground")
        {
            try
            {
                var process = System.Diagnostics.Process.GetProcessesByName(name);
                if (process != null)
                {
                    process.ToList().ForEach(a => a.Kill());
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Converts the performance counter into milliseconds: a count of 50,000,000 at a frequency
        /// of 10,000,000 ticks per second is 5 s, returned as 5000. The division is done in double
        /// before the cast, so fractions of a millisecond are dropped.
        /// </summary>
        public static ulong getTimeStampQPC()
        {
            long lpPerformanceCount = 0;
            QueryPerformanceCounter(out lpPerformanceCount);
            long lpFrequency = 0;
            QueryPerformanceFrequency(out lpFrequency);
            return (ulong)((double)lpPerformanceCount / lpFrequency * 1000);
        }
        public delegate void OnErrorEventHandler(MsgType code, string msg);
        private event OnErrorEventHandler onError;
        public event OnErrorEventHandler OnError
        {
            add
            {
                onError += value;
            }
            remove
            {
                onError -= value;
            }
        }

        /// <summary>
        /// Returns at once because the connection is made on a background task; success shows later
        /// as isStart turning true, and failure as an OPEN error.
        /// </summary>
        public void start(VideoInfo videoInfo, bool isVisualOpen = true)
        {
            if (this.isStart)
            {
                return;
            }
            this.currentVideoInfo = videoInfo;
            string name = "VisualBackground";
            // Ends any running instance of the service before a new one is started.
            killProcess(name);

            var processStartInfo = new ProcessStartInfo();
            // The executable is taken from a folder next to the application, chosen by the
            // operating system's bitness, for example VisualBackgroundService_x64 on 64-bit
            // Windows.
            processStartInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory + $@"VisualBackgroundService_{(Environment.Is64BitOperatingSystem ? "x64\\" : "x86\\")}";
            processStartInfo.Domain = processStartInfo.WorkingDirectory;
            processStartInfo.FileName = name + ".exe";
            // Debug mode shows the service's window; otherwise it runs hidden.
            processStartInfo.WindowStyle = currentVideoInfo.IsDebug ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden;
            System.Diagnostics.Process.Start(processStartInfo);
            Task.Factory.StartNew(() =>
            {
                // Up to ten attempts one second apart, so failure is reported after roughly ten
                // seconds; each attempt builds a new socket with all four handlers attached.
                for (int i = 0; i < 10; i++)
                {
                    try
                    {
                        webSocket = new WebSocket("ws://127.0.0.1:" + this.port);
                        webSocket.OnMessage += WebSocket_OnMessage;
                        webSocket.OnOpen += WebSocket_OnOpen;
                        webSocket.OnClose += WebSocket_OnClose;
                        webSocket.OnError += WebSocket_OnError;
                        webSocket.Connect();
                        // Connect does not throw while nothing listens yet: only an open socket ends the attempts.
                        if (webSocket.ReadyState != WebSocketState.Open)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                        isStart = true;
                        break;
                    }
                    catch (Exception e)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                }
                // Reached when all ten attempts have failed; subscribers get MsgType.OPEN with the
                // message text.
                if (!isStart)
                {
                    onError?.Invoke(MsgType.OPEN, "连接超时");
                }
            });

        }

        private void WebSocket_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {
        }

        private void WebSocket_OnClose(object sender, CloseEventArgs e)
        {
        }

        /// <summary>
        /// Runs once the socket connects and sends the current settings as the OPEN request,
        /// serialized to JSON with Code and Body.
        /// </summary>
        private void WebSocket_OnOpen(object sender, EventArgs e)
        {
            VideoInfoMsg<VideoInfo> videoInfoMsg = new VideoInfoMsg<VideoInfo>();
            videoInfoMsg.Body = currentVideoInfo;
            videoInfoMsg.Code = MsgType.OPEN;
            webSocket.Send(JsonConvert.SerializeObject(videoInfoMsg));
        }

        /// <summary>
        /// Messages come in pairs: a text message whose Code is stored, then binary data read
        /// according to that code.
        /// </summary>
        private unsafe void WebSocket_OnMessage(object sender, MessageEventArgs e)
        {
            if (e.IsText)
            {
                VideoInfoMsg<string> videoInfoMsg = JsonConvert.DeserializeObject<VideoInfoMsg<string>>(e.Data);
                currentMsgType = videoInfoMsg.Code;
                // Codes above 2000 are the error codes OPEN_ERROR and CLOSE_ERROR; Body carries
                // the service's message text.
                if ((int)videoInfoMsg.Code > 2000)
                {
                    onError?.Invoke(videoInfoMsg.Code, videoInfoMsg.Body);
                }
            }
            else if (e.IsBinary)
            {
                previewData = e.RawData;
                // Only RGB frames with a positive size and enough bytes are passed on: 640 by 480
                // at four bytes per pixel needs 1,228,800 bytes. The long cast keeps the product
                // from overflowing int for large sizes. YUV data is stored in previewData but
                // raises no event.
                if (currentMsgType == MsgType.RGBData && e.RawData != null
                    && currentVideoInfo.Width > 0 && currentVideoInfo.Height > 0
                    && (long)currentVideoInfo.Width * 4 * currentVideoInfo.Height <= e.RawData.Length)
                {
                    // The bitmap wraps the pinned message array without copying it. It is valid
                    // only inside the callback (it is disposed after it), so subscribers must copy
                    // it before returning.
                    fixed (byte* val = e.RawData)
                    {
                        using (Bitmap bitmap = new Bitmap(currentVideoInfo.Width, currentVideoInfo.Height,
                    currentVideoInfo.Width * 4,
                    PixelFormat.Format32bppArgb,
                    (IntPtr)val))
                        {
                            OnData?.Invoke(this, currentVideoInfo, previewData, bitmap);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies the pixels into a new WPF BitmapSource while the bitmap is locked, so the result
        /// stays valid after the source bitmap is disposed. Bgra32 matches the in-memory byte order
        /// of Format32bppArgb, the format WebSocket_OnMessage produces.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapSource Convert(Bitmap bitmap)
        {
            var data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                          System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);

            var myBitmap = System.Windows.Media.Imaging.BitmapSource.Create(
                data.Width, data.Height,
                bitmap.HorizontalResolution, bitmap.VerticalResolution,
                System.Windows.Media.PixelFormats.Bgra32, null,
                data.Scan0, data.Stride * data.Height,
                data.Stride);
            bitmap.UnlockBits(data);
            return myBitmap;
        }
        private void WebSocket_Opened(object sender, EventArgs e)
        {
            VideoInfoMsg<VideoInfo> videoInfoMsg = new VideoInfoMsg<VideoInfo>();
            videoInfoMsg.Body = currentVideoInfo;
            videoInfoMsg.Code = MsgType.OPEN;
            webSocket.Send(JsonConvert.SerializeObject(videoInfoMsg));

        }
        /// <summary>
        /// data is the frame's bytes; the bitmap shares that buffer.
        /// </summary>
        public delegate void VideoCalllBack(Camera camera, VideoInfo videoInfo, byte[] data, Bitmap bitmap);
        /// <summary>
        /// Does nothing unless the connection was made. The CLOSE message carries no body, and the
        /// process gets up to a second to exit before it is killed.
        /// </summary>
        public void stop()
        {
            if (isStart)
            {
                VideoInfoMsg<object> videoInfoMsg = new VideoInfoMsg<object>();
                videoInfoMsg.Code = MsgType.CLOSE;
                // A socket the service already closed cannot send; the service is still ended below.
                if (webSocket.ReadyState == WebSocketState.Open)
                {
                    webSocket.Send(JsonConvert.SerializeObject(videoInfoMsg));
                }
                webSocket.Close();
                killProcess("VisualBackground");
                isStart = false;
            }
        }
        /// <summary>
        /// Console demo: starts a 640 by 480 YUY2 capture with CameraUrl "0", stops on a key press,
        /// then starts and stops again to exercise a restart.
        /// </summary>
        public static void Main(string[] args)
        {
            var camera = new Camera(8709);
            var info = new VideoInfo();
            camera.OnDataCome += Camera_OnDataCome;
            camera.OnError += Camera_OnError;
            info.CameraUrl = "0";
            info.BackImg = "beijing.jpg";
            info.Format = VIDEO_FORMAT.YUY2;
            info.Width = 640;
            info.Height = 480;
            info.IsDebug = true;
            info.ThreadSize = 4;

            camera.start(info);
            Console.Read();
            camera.stop();
            Console.Read();
            camera.start(info);
            Console.Read();
            camera.stop();

        }

        private static void Camera_OnError(MsgType code, string msg)
        {
            Console.WriteLine(code + msg);
        }

        private static void Camera_OnDataCome(Camera camera, VideoInfo info, byte[] data, Bitmap bitmap)
        {
            Console.WriteLine("Data comming");
        }
    }
}
