/*
 * Wraps a CefSharp WPF WebView in a user control: the constructor creates the view for the given
 * URL, registers this control as its request handler and places it in MainGrid. Script calls pass
 * straight to the view, and Dispose takes it out of the grid and releases it. The request-handler
 * callbacks return fixed values and do not look at their arguments.
 */
using CefSharp;
using NemoSDK;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;

using log4net;

namespace SelriLia.Browser
{
    /// <summary>
    /// WebBrowser.xaml 的交互逻辑
    /// </summary>
    public partial class WebBrowser : System.Windows.Controls.UserControl, IRequestHandler
    {
        /// <summary>
        /// Created in the constructor and used by every other member until Dispose.
        /// </summary>
        private CefSharp.Wpf.WebView _view;

        public WebBrowser(string url)
        {
            InitializeComponent();
            _view = new CefSharp.Wpf.WebView(url);
            // The handler is attached before the view enters the grid, so the callbacks below are
            // in place before any loading.
            _view.RequestHandler = this;
            MainGrid.Children.Add(_view);
        }

        /// <summary>
        /// 释放浏览器控件
        /// </summary>
        public void Dispose()
        {
            MainGrid.Children.Remove(_view);
            _view.Dispose();
        }

        public void ExecuteJS(string Js)
        {
            _view.ExecuteScript(Js);

        }
        public object EvaluateJS(string Js)
        {
           return _view.EvaluateScript(Js);

        }
        /// <summary>
        /// Leaves username and password unset and returns false for every host and realm.
        /// </summary>
        public bool GetAuthCredentials(IWebBrowser browser, bool isProxy, string host, int port, string realm, string scheme, ref string username, ref string password)
        {
            
            
            return false;
        }

        /// <summary>
        /// Returns true without assigning a handler, for any MIME type or size.
        /// </summary>
        public bool GetDownloadHandler(IWebBrowser browser, string mimeType, string fileName, long contentLength, ref IDownloadHandler handler)
        {
            return true;
        }

        /// <summary>
        /// Returns false for every navigation, including redirects.
        /// </summary>
        public bool OnBeforeBrowse(IWebBrowser browser, IRequest request, NavigationType naigationvType, bool isRedirect)
        {
            return false;
        }

        public bool OnBeforeResourceLoad(IWebBrowser browser, IRequestResponse requestResponse)
        {
            return false;
        }

        /// <summary>
        /// Empty body, so every response is ignored.
        /// </summary>
        public void OnResourceResponse(IWebBrowser browser, string url, int status, string statusText, string mimeType, WebHeaderCollection headers)
        {
        }
    }
}
