using System.Drawing;

namespace SelriLia
{
    /// <summary>
    /// 共享桌面所在的显示器区域（共享遮罩窗口 ScreenShareWindow 覆盖此区域）
    /// </summary>
    public static class MonitorInfo
    {
        public static Rectangle monitorRect;
    }
}
