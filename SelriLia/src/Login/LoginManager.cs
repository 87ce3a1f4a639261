/*
 * Holds the signed-in user's account, name, ID card and login method in one process-wide instance,
 * created lazily under a lock. Client credentials come from the [server] section of ip.ini through
 * the Win32 GetPrivateProfileString call. Login chains three service calls in order: client token,
 * login request, then password token. Each call blocks until its task completes. Logout sends the
 * stored account.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using SelriLia.Utils;
using SelriLia.Http;
using SelriLia.Log;
using SelriLia.Service;
using SelriLia.Service.Model;
using SelriLia.src.Common;

namespace SelriLia.Login
{
    /// <summary>
    /// 登录方式
    /// </summary>
    public enum LoginMethod
    {
        Account,
        Face
    }

    /// <summary>
    /// 登录管理器
    /// </summary>

    class LoginManager
    {
        private const string TOKEN_HOST = "https://www.token-service.example";
        private const string TOKEN_SCOPE = "scope_edge";

        /// <summary>
        /// name and idCard are set only by a login response that returns code 200, and stay null
        /// when that response carries no user.
        /// </summary>
        private string name;
        private string idCard;
        private string account;
        public string idType { set; get; }

        /// <summary>
        /// Until a login succeeds this holds Account, the enum's first member, whose value is 0.
        /// </summary>
        private LoginMethod loginMethod;
        public void SetAccount(string strAccount)
        {
            account = strAccount;
        }

        public string GetAccount()
        {
            return account;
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

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string defVal, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// This just calls GetInstance, so both return the same object.
        /// </summary>
        public static LoginManager SharedInstance => GetInstance();

        public static LoginManager GetInstance()
        {
            // The outer check skips the lock once the instance exists. The inner check stops two
            // threads that both passed the outer check from each creating an instance.
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new LoginManager();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 本机网卡地址，登录时作为 physicalAddress 上送
        /// </summary>
        public string GetMacAddress()
        {
            return CommonCore.getLocalMacAddr();
        }

        /// <summary>
        /// 客户端凭据与服务地址同在 ip.ini 的 [server] 段
        /// </summary>
        private static string ReadClientConfig(string key)
        {
            // The API writes at most 255 characters, including the terminator. A missing key or
            // file yields the empty default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString("server", key, "", temp, 255, AppDomain.CurrentDomain.BaseDirectory + "ip.ini");
            return temp.ToString();
        }

        /// <summary>
        /// 客户端 token（登录与版本检查之前）；在后台线程等待，界面线程不阻塞在 await 上
        /// </summary>
        public bool GetClientToken()
        {
            IDataService dataService = IoContainer.Get<IDataService>();
            // Task.Run starts the service call on a pool thread, so .Result does not wait on a
            // continuation queued to the UI thread. A failure reaches the caller wrapped in
            // AggregateException.
            return Task.Run(() => dataService.GetClientToken(ReadClientConfig("ClientId"), ReadClientConfig("ClientSecret"))).Result;
        }

        /// <summary>
        /// 账号登录：客户端 token → 登录接口 → 用户 token。失败时 message 为服务端提示、"登录错误"或"网络错误"
        /// </summary>
        public bool Login(string strAccount, string pwd, string physicalAddress, ref string message)
        {
            IDataService dataService = IoContainer.Get<IDataService>();
            // The credentials are read once here and reused in the password-token step below.
            string clientId = ReadClientConfig("ClientId");
            string clientSecret = ReadClientConfig("ClientSecret");
            try
            {
                if (!GetClientToken())
                {
                    message = "登录错误";
                    return false;
                }
                Response<LoginReturnModel> resp = dataService.Login(strAccount, pwd, physicalAddress).Result;
                if (resp == null)
                {
                    message = "登录错误";
                    return false;
                }
                if (resp.Code != 200)
                {
                    message = resp.Msg;
                    return false;
                }
                // These fields are set before the password-token step, so they keep the new values
                // even when that step returns false.
                name = resp.Data?.User?.Name;
                idCard = resp.Data?.User?.Idcard;
                SetAccount(strAccount);
                loginMethod = LoginMethod.Account;
                if (!dataService.GetPasswordToken(strAccount, pwd, clientId, clientSecret).Result)
                {
                    message = "登录错误";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // For example, a WebException wrapped in AggregateException by .Result has its
                // inner message shown. A bare WebException is used directly, and any other
                // exception gives "网络错误".
                WebException webEx = (ex as AggregateException)?.InnerException as WebException ?? ex as WebException;
                message = webEx != null ? webEx.Message : "网络错误";
                GalriRel.WriteLog("登录失败：" + ex.Message);
                return false;
            }
        }

        public bool Logout()
        {
            // The account is set only through SetAccount or a successful Login. Without one this
            // returns false and calls no service.
            if (string.IsNullOrEmpty(account))
            {
                return false;
            }
            IDataService dataService = IoContainer.Get<IDataService>();
            return Task.Run(() => dataService.Logout(account)).Result;
        }

        /// <summary>
        /// Backing field and lock for the single shared instance. The field is volatile so every
        /// thread reads the latest assigned reference.
        /// </summary>
        private static volatile LoginManager _instance;
        private static readonly object _lockHelper = new object();
    }
}
