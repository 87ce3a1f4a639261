using System;

namespace SelriLia.LoginPage
{
    /// <summary>
    /// 关闭界面事件参数
    /// </summary>
    public class PageCloseEvnetArgs : EventArgs
    {

    }

    /// <summary>
    /// 标题栏鼠标移动事件参数
    /// </summary>
    public class PageTitleBarMouseMoveEventArgs : EventArgs
    {

    }
}
