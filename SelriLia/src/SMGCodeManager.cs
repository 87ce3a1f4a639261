using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;

namespace SelriLia
{
    /// <summary>
    /// Holds the last error text for a caller to read with GetErrorMsg.
    /// </summary>
    class SMGCodeManager
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        string errorMsg = "";

        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <returns></returns>
        public string GetErrorMsg() { return errorMsg; }

        /// <summary>
        /// 远程服务器返回为空
        /// </summary>
        private readonly string STR_ERROR_WEB = "远程服务器返回为空";
        /// <summary>
        /// 远程参数解析错误
        /// </summary>
        private readonly string STR_ERROR_PARSER = "远程参数解析错误";
    }
}
