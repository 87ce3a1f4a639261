using log4net;
using Newtonsoft.Json;
using NS_SELRILIA_UTILITY;
using NS_WELVALIO;
using NS_MESSAGE;
using NS_USER;
using System.Windows;
using System.Windows.Controls;
using NS_HTTPCLIENT;
using SelriLia.Utils;
using SDKDotNet;
using NS_JSSTCP;
using SelriLia.Http;

namespace SelriLia.Login
{
    /// <summary>
    /// 登录管理器
    /// </summary>

    class LoginManager
    {
        private const string TOKEN_HOST = "https://www.token-service.example";
        private const string TOKEN_SCOPE = "scope_edge";

        private string name;
        private string idCard;
        private string account;
        public string idType { set; get; }

        /// <summary>
        /// The account is write-only here: SetAccount stores it, but no getter is shown.
        /// </summary>
        private LoginMethod loginMethod;
        public void SetAccount(string strAccount)
        {
            account = strAccount;
        }

        public string GetIdCard()
        {
            return idCard;
        }

        public string GetName()
        {
            return name;
        }

        public LoginMethod GetLoginMethod()
        {
            return loginMethod;
        }

        /// <summary>
        /// Backing field and lock for the single shared instance. The field is volatile so every
        /// thread reads the latest assigned reference.
        /// </summary>
        private static volatile LoginManager _instance;
        private static readonly object _lockHelper = new object();
    }
}
