// Stand-in for the CefSharp browser's handler interfaces that 003's Browser/ implements (called members only).
using System.Net;

namespace CefSharp
{
    /// <summary>
    /// This interface is empty in this stub, unlike CefSharp's IWebBrowser and IRequest, which
    /// declare members such as Address and Url.
    /// </summary>
    public interface IWebBrowser
    {
    }

    public interface IRequest
    {
    }

    public interface IRequestResponse
    {
    }

    public enum NavigationType
    {
        LinkClick,
        FormSubmit,
        BackForward,
        Reload,
        FormResubmit,
        Other
    }

    public interface IDownloadHandler
    {
        bool ReceivedData(byte[] data);
        void Complete();
    }

    public interface IRequestHandler
    {
        bool OnBeforeBrowse(IWebBrowser browser, IRequest request, NavigationType naigationvType, bool isRedirect);
        bool OnBeforeResourceLoad(IWebBrowser browser, IRequestResponse requestResponse);
        void OnResourceResponse(IWebBrowser browser, string url, int status, string statusText, string mimeType, WebHeaderCollection headers);
        bool GetDownloadHandler(IWebBrowser browser, string mimeType, string fileName, long contentLength, ref IDownloadHandler handler);
        bool GetAuthCredentials(IWebBrowser browser, bool isProxy, string host, int port, string realm, string scheme, ref string username, ref string password);
    }
}
