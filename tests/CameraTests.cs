using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using VisualCourt;
using Xunit;

namespace SelriLia.Tests
{
    /// <summary>
    /// Camera starts the camera service stand-in (stubs/VisualBackground), built into the folder Camera starts it from.
    /// </summary>
    public class CameraTests : IDisposable
    {
        static CameraTests()
        {
            // Camera starts VisualBackground.exe from BaseDirectory + "VisualBackgroundService_x64\", a Windows path.
            // Under Mono the backslash stays in the folder name (and this test domain's base has no trailing slash),
            // and the program is looked up on PATH rather than in the working directory: a link of that name points
            // at the built stand-in and goes on PATH.
            string folder = AppDomain.CurrentDomain.BaseDirectory + @"VisualBackgroundService_x64\";
            if (Path.DirectorySeparatorChar == '/')
            {
                symlink(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VisualBackgroundService_x64"), folder);
                Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            }
        }

        [DllImport("libc")]
        private static extern int symlink(string target, string link);

        [Fact]
        public void StartDeliversFramesOfTheAskedSizeAndStopEndsTheService()
        {
            var camera = new Camera();
            var frame = new ManualResetEventSlim();
            int width = 0, height = 0;
            bool ownBytes = false;
            camera.OnDataCome += (c, info, data, bitmap) =>
            {
                if (frame.IsSet)
                {
                    return;
                }
                width = bitmap.Width;
                height = bitmap.Height;
                // The pattern's red channel counts frames: the bytes must be this frame's.
                ownBytes = data != null && data[2] == bitmap.GetPixel(0, 0).R;
                frame.Set();
            };

            camera.start(new VideoInfo { CameraUrl = "0", Width = 64, Height = 48 });

            Assert.True(frame.Wait(15000));
            Assert.Equal(64, width);
            Assert.Equal(48, height);
            Assert.True(ownBytes);
            Assert.NotEmpty(Process.GetProcessesByName("VisualBackground"));
            camera.stop();
            Assert.False(camera.isStart);
            Assert.True(SpinWait.SpinUntil(() => Process.GetProcessesByName("VisualBackground").Length == 0, 3000));
        }

        [Fact]
        public void StopAfterTheServiceDiedDoesNotThrow()
        {
            var camera = new Camera();
            var frame = new ManualResetEventSlim();
            camera.OnDataCome += (c, info, data, bitmap) => frame.Set();
            camera.start(new VideoInfo { CameraUrl = "0", Width = 16, Height = 16 });
            Assert.True(frame.Wait(15000));

            foreach (Process service in Process.GetProcessesByName("VisualBackground"))
            {
                service.Kill();
                service.WaitForExit();
            }
            Thread.Sleep(500);

            camera.stop();
            Assert.False(camera.isStart);
        }

        [Fact]
        public void StartReportsTimeoutAndOpenError()
        {
            // Nothing listens on a port just freed: every attempt fails.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var lost = new Camera(port);
            MsgType lostCode = 0;
            var timeout = new ManualResetEventSlim();
            lost.OnError += (code, msg) => { lostCode = code; timeout.Set(); };
            lost.start(new VideoInfo { CameraUrl = "0", Width = 16, Height = 16 });
            Assert.True(timeout.Wait(20000));
            Assert.Equal(MsgType.OPEN, lostCode);
            Assert.False(lost.isStart);

            // The service has one camera, "0".
            var camera = new Camera();
            MsgType code = 0;
            var error = new ManualResetEventSlim();
            camera.OnError += (c, msg) => { code = c; error.Set(); };
            camera.start(new VideoInfo { CameraUrl = "1", Width = 16, Height = 16 });
            Assert.True(error.Wait(15000));
            Assert.Equal(MsgType.OPEN_ERROR, code);
            camera.stop();
        }

        public void Dispose()
        {
            foreach (Process service in Process.GetProcessesByName("VisualBackground"))
            {
                service.Kill();
            }
        }
    }
}
