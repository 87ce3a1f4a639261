using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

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
}
