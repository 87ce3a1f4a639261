// Stand-in for CefSharp.Wpf.WebView, the embedded browser control: it renders no page and runs no script; it shows
// the address it was opened on.
using System;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class WebView : ContentControl, IDisposable
    {
        public IRequestHandler RequestHandler { get; set; }

        public WebView(string address)
        {
            Content = address;
        }

        public void ExecuteScript(string script)
        {
        }

        /// <summary>
        /// No script engine runs here: no value comes back.
        /// </summary>
        public object EvaluateScript(string script)
        {
            return null;
        }

        public void Dispose()
        {
            RequestHandler = null;
            Content = null;
        }
    }
}
