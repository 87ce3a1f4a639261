/*
 * Base WPF Page for the login screens. It holds a page index, a main-page flag and public delegate
 * fields for page change, close and title-bar drag, which a hosting window can assign. The
 * protected On hooks have empty bodies, and derived pages override them.
 */
using SelriLia.LoginPage;
using System.Windows;
using System.Windows.Controls;

namespace SelriLia.LoginPage
{
    /// <summary>
    /// 登录窗口的基类，所有登录页面都派生于此类
    /// </summary>
    public class BasePage : Page
    {
        /// <summary>
        /// 页面标识
        /// </summary>
        public readonly PageIndex index;

        /// <summary>
        /// 是否为主页面
        /// </summary>
        public bool IsMain { get; set; }

        /// <summary>
        /// The parameterless constructor leaves index at its default value, and because the field
        /// is readonly it cannot be set later.
        /// </summary>
        public BasePage()
        {
        }

        protected BasePage(PageIndex index)
        {
            this.index = index;
        }

        /// <summary>
        /// 页面切换事件
        /// </summary>
        public PageChangeEventHandler PageChangeEvent;

        public PageCloseEventHandler CloseEvent;

        public PageTitleBarMouseMoveEventHandler TitleBarMouseMoveEvent;

        /// <summary>
        /// 触发页面切换事件
        /// </summary>
        /// <param name="e">页面切换事件参数</param>
        protected virtual void OnPageChange(PageChangeEventArgs e)
        {
        }

        protected virtual void OnPageClose(PageCloseEvnetArgs e)
        {
        }

        protected virtual void OnTitleBarMouseMove(PageTitleBarMouseMoveEventArgs e)
        {
        }
    }
}
