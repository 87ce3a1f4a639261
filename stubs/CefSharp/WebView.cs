// Stand-in for CefSharp.Wpf.WebView, the embedded browser control: it renders no page; it shows the address it was
// opened on, asks its request handler before browsing there, and keeps the scripts it is given.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class WebView : ContentControl, IWebBrowser, IDisposable
    {
        private class Request : IRequest
        {
            public string Url { get; set; }
        }

        public string Address { get; private set; }
        public IRequestHandler RequestHandler { get; set; }
        public List<string> ExecutedScripts { get; } = new List<string>();

        public WebView(string address)
        {
            Load(address);
        }

        public void Load(string address)
        {
            if (RequestHandler != null && RequestHandler.OnBeforeBrowse(this, new Request { Url = address }, NavigationType.Other, false))
            {
                return;
            }
            Address = address;
            Content = address;
        }

        public void ExecuteScript(string script)
        {
            ExecutedScripts.Add(script);
        }

        /// <summary>
        /// No script engine runs here: the script is kept and no value comes back.
        /// </summary>
        public object EvaluateScript(string script)
        {
            ExecutedScripts.Add(script);
            return null;
        }

        public void Dispose()
        {
            RequestHandler = null;
            Content = null;
        }
    }
}
