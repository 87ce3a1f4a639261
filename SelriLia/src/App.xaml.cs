/*
 * Keeps one running instance per name through a named mutex. The first process keeps the mutex,
 * logs startup, sends unhandled UI-thread exceptions to the error log and shows the login window.
 * A later process finds the earlier instance's window, restores it and brings it to the front,
 * then shuts down. The mutex is released on exit only by the process that owns it.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using SelriLia.Log;

namespace SelriLia;

public partial class App : Application {
    /// <summary>
    /// Static flag readable from anywhere in the application.
    /// </summary>
    public static bool IsManaralQuit;

    private Mutex mutex;

    [DllImport("User32.dll")]
    private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

    [DllImport("User32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    /// <summary>
    /// Win32 check for a debugger attached to this process.
    /// </summary>
    [DllImport("Kernel32.dll", SetLastError = true)]
    public static extern bool IsDebuggerPresent();

    /// <summary>
    /// 单实例：已有实例时把它的窗口还原到前台后退出；否则配置日志并显示登录窗口
    /// </summary>
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        mutex = new Mutex(true, "SelriLia", out bool created);
        if (!created)
        {
            // Cleared so OnExit does not release a mutex this process never acquired, which would
            // throw.
            mutex = null;
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                // Skips this process and any instance without a main window; only the first match
                // is restored.
                if (process.Id != current.Id && process.MainWindowHandle != IntPtr.Zero)
                {
                    ShowWindowAsync(process.MainWindowHandle, 9);  // SW_RESTORE
                    SetForegroundWindow(process.MainWindowHandle);
                    break;
                }
            }
            IsManaralQuit = true;
            Shutdown();
            return;
        }
        // The first log line runs LogHelper's static constructor, which configures log4net.
        GalriRel.WriteLog("程序启动" + (IsDebuggerPresent() ? "（调试器已附加）" : ""));
        // The handler logs but leaves Handled false, so WPF still treats the exception as
        // unhandled.
        DispatcherUnhandledException += (sender, args) => LogHelper.logerror.Error("未处理的异常", args.Exception);
        new MainLoginWindow().Show();
    }

    protected override void OnExit(ExitEventArgs e)
    {
        mutex?.ReleaseMutex();
        base.OnExit(e);
    }
}
