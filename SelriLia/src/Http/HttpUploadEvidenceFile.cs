/*
 * Declares one evidence-file upload's state: public completion flags and response text, plus its
 * request, form values, file data and async result.
 */
namespace SelriLia.Http
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Threading;

    public class HttpUploadEvidenceFile
    {
        public bool IsDone;
        public bool IsSuccess;
        public string RspString;
        private HttpWebRequest _request;
        /// <summary>
        /// Static, so every instance shares this one event, which starts unsignaled.
        /// </summary>
        private static ManualResetEvent _are = new ManualResetEvent(false);
        private Dictionary<string, string> _mKeyValues;
        private string _mFileName;
        private byte[] _mPostData;
        private string _path;
        private string _mBoundary;
        private IAsyncResult _mResult;
        private bool _uploadRes;
    }
}
