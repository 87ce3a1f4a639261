/*
 * Wraps a Refit-generated REST client in public methods that each call one REST operation: each
 * builds a form string or JObject body, adds an HTTP Authorization header, awaits the call and
 * reduces the response to a bool, a payload, 0 or null. Authentication comes first and leaves its
 * results in static properties shared by every instance: GetClientToken fills ClientToken, which
 * the account, verification, logout, server-info, version and data-link calls send, and
 * GetPasswordToken fills PasswordToken and RefreshingToken, which most other calls send. The
 * constructor also sets process-wide TLS and certificate-validation settings on
 * ServicePointManager before any request is made. Most methods log exceptions through
 * Debug.WriteLine and return false, null or 0, but a few rethrow or let exceptions escape, as
 * noted at each one.
 */
namespace SelriLia.Service
{
    using SelriLia.Service.Common;
    using SelriLia.Service.Enums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Management;
    using System.Net;
    using System.Net.Http;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading.Tasks;
    using Model;
    using Newtonsoft.Json.Linq;
    using Refit;
    using Exception;
    using System.Security;

    /// <summary>
    /// Registered with MEF as the IDataService export, so composition creates it through the
    /// parameterless constructor below, and every instance built that way runs the
    /// ServicePointManager setup again.
    /// </summary>
    [Export(typeof(IDataService))]
    public class DataService : IDataService
    {
        public string TokenUri { get; set; }

        /// <summary>
        /// Copied from ServiceConfig in the constructor and used there to build RestApi. Assigning
        /// a new value afterwards does not re-point RestApi, which keeps the address it was created
        /// with.
        /// </summary>
        public string ApiEndPoint { get; set; }

        /// <summary>
        /// Read once from ServiceConfig at construction and has no setter, so it stays fixed for
        /// the life of the instance even if the configuration changes later.
        /// </summary>
        public DateTime TimeOrigin { get; }

        private const Int32 ErrorCode = 0;

        /// <summary>
        /// Refit client that sends every request in this class. It is built once in the constructor
        /// from ApiEndPoint and ServiceConfig's RefitSettings, so serialisation and handler
        /// settings come from that configuration.
        /// </summary>
        private IRestApi RestApi { get; }

        private IRestApi TokenRestApi { get; }

        /// <summary>
        /// Static, so one value is shared by all DataService instances. Within this class only
        /// GetClientToken sets it, and the calls that need a client token rather than a user token
        /// send it. Until it is set, those calls send the header "Bearer " with nothing after it,
        /// because concatenating a null string yields an empty string.
        /// </summary>
        public static String ClientToken { get; set; }

        /// <summary>
        /// Static user token taken from the password-grant response in GetPasswordToken and sent by
        /// most meeting, file, signature and redis calls. A later successful GetPasswordToken
        /// overwrites it for every instance at once.
        /// </summary>
        public static String PasswordToken { get; set; }

        /// <summary>
        /// Refresh token taken from the same response as PasswordToken and overwritten together
        /// with it on each successful password grant.
        /// </summary>
        public static String RefreshingToken { get; set; }

        #region private client 信息
        private String ClientId = "your-client-id";
        private String ClientSecret = "your-client-secret";
        #endregion

        /// <summary>
        /// Order matters here: ApiEndPoint must be read before RestApi is created from it. The TLS
        /// and certificate settings go on ServicePointManager, which holds process-wide state, so
        /// they reach other connections that use it as well, and each new instance sets them again.
        /// </summary>
        public DataService()
        {
            ApiEndPoint = ServiceConfig.Current.ApiEndPoint;
            TimeOrigin = ServiceConfig.Current.TimeOrigin;
            // ForGenerated picks the Refit-generated implementation of IRestApi, so the attributes
            // on that interface decide each request's route, HTTP method and body encoding.
            RestApi = RestService.ForGenerated<IRestApi>(ApiEndPoint, ServiceConfig.Current.RefitSettings);

            // 初始化协议
            InitialSecurityProtocol();

            // 服务器证书验证
            ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
        }

        /// <summary>
        /// 客户端获取token
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        public async Task<Boolean> GetClientToken(String clientId, String clientSecret)
        {
            // Any exception, including a failed HTTP status that Refit raises as an exception, is
            // logged and turned into false, so a false result does not say whether the server
            // refused the credentials or could not be reached.
            try
            {
                // Form body for the OAuth 2.0 client-credentials grant. In form encoding a '+'
                // stands for a space, so the three scopes reach the server as one space-separated
                // scope list.
                var strPost = "grant_type=client_credentials&scope=scope_core+scope_judge+scope_edge";
                // HTTP Basic credentials: the id and the secret are joined with a colon and passed
                // through ConvertBase64, e.g. id "a" and secret "b" send "Basic " followed by the
                // encoding of "a:b".
                String authorization = "Basic " + CommonMethod.ConvertBase64(clientId + ":" + clientSecret);

                var resp = await RestApi.GetClientToken(strPost, authorization);

                // A null response counts as failure and leaves ClientToken unchanged, so any token
                // from an earlier call stays in use for the following requests.
                if (resp == null)
                {
                    return false;
                }
                // Only the access token is kept. It replaces any previous ClientToken for all
                // instances at once.
                ClientToken = resp.AccessToken;
                return true;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 同步获取ClientToken，解决文件下载无操作导致登录失效问题
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        public Task<TokenModel> GetClientTokenSynchro(String clientId, String clientSecret)
        {
            // Returns the Refit task without awaiting it, so this try only catches exceptions
            // thrown while the request is being set up; a failed HTTP call surfaces as a faulted
            // task when the caller awaits it. Unlike GetClientToken, nothing here stores the
            // result in ClientToken, and the caller receives the TokenModel itself.
            try
            {
                var strPost = "grant_type=client_credentials&scope=scope_core+scope_judge+scope_edge";
                String authorization = "Basic " + CommonMethod.ConvertBase64(clientId + ":" + clientSecret);
                var resp = RestApi.GetClientToken(strPost, authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                // Task.FromResult hands the caller an already completed task holding null, so a
                // setup failure looks the same as a null response from the server.
                return Task.FromResult<TokenModel>(null);
            }
        }

        /// <summary>
        /// 客户端获取用户token
        /// </summary>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        public async Task<Boolean> GetPasswordToken(String account, String password, String clientId, String clientSecret)
        {
            // Unlike most methods here, failures are not swallowed: an ApiException becomes a
            // WebException, and anything else is rethrown to the caller. This includes a WMI
            // failure inside GetLocalMacAddr.
            try
            {
                // The MAC address of the first IP-enabled adapter fills the address field. If no
                // such adapter is found it is the empty string, and that empty string is still
                // encrypted and sent.
                var macAddr = GetLocalMacAddr();
                // Form body for the password grant. username, password and address each go through
                // CommonMethod.Encrypt before being concatenated, while the grant type, scopes,
                // login type and role are fixed text.
                var param = "username=" + CommonMethod.Encrypt(account) + "&password=" + CommonMethod.Encrypt(password) + "&grant_type=password&scope=scope_core+scope_judge&loginType=virtualNumberLogin&role=litigant&address=" + CommonMethod.Encrypt(macAddr);
                var authorization = "Basic " + CommonMethod.ConvertBase64(clientId + ":" + clientSecret);
                var resp = await RestApi.GetPasswordToken(param, authorization);

                // A null response returns false and keeps the previous PasswordToken and
                // RefreshingToken, so requests that follow still use the older pair.
                if (resp == null)
                {
                    return false;
                }
                // Both tokens are replaced one after the other, so after a success the pair comes
                // from the same response.
                PasswordToken = resp.AccessToken;
                RefreshingToken = resp.RefreshToken;
                return true;
            }
            catch (ApiException ex)
            {
                // The error body must parse as TokenErrorModel. Its msg becomes the WebException
                // message; with no body, the ApiException's own message does.
                var error = ex.GetContentAs<TokenErrorModel>();

                // The WebException is raised inside a catch clause, so the catch
                // (System.Exception) below never sees it, and it goes straight to the caller.
                throw new WebException(error?.msg ?? ex.Message);
            }
            catch (System.Exception e)
            {
                // throw; rethrows the original exception with its stack trace intact, so the
                // caller sees where it first occurred.
                throw;
            }
        }

        /// <summary>
        /// 普通用户注册
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="phone">手机号</param>
        /// <returns></returns>
        public async Task<Response<JObject>> RegisterUser(String username, String password, String idcard = "", String phone = "")
        {
            // Uses ClientToken, so GetClientToken must have succeeded first. The whole Response is
            // handed back and the caller reads its code; null means an exception was caught and
            // logged.
            try
            {
                // The name field is filled from username. idcard, phone and password are
                // encrypted; name goes in plain.
                var param = new JObject
                {
                    { "idcard", CommonMethod.Encrypt(idcard) },
                    { "phone", CommonMethod.Encrypt(phone) },
                    { "password", CommonMethod.Encrypt(password) },
                    { "name", username }
                };

                var authorization = "Bearer " + ClientToken;
                var resp = await RestApi.RegisterUser(param, authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public async Task<Boolean> GetVerificationCode(String phone)
        {
            // Authenticates with the client token, and the phone number goes to RestApi as given,
            // not through Encrypt as in the registration and password calls.
            try
            {
                var authorization = "Bearer " + ClientToken;
                var resp = await RestApi.GetVerificationCode(phone, authorization);

                // 请求正常返回200
                if (resp.Code != 200)
                {
                    // Any code other than 200 gives false, the same result as an exception, so
                    // callers cannot tell a refused request from a network error.
                    return false;
                }
                return true;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 验证是否通过
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="verificationCode"></param>
        /// <returns></returns>
        public async Task<Response<CheckResultModel>> CheckVerificationCode(String phone, String verificationCode)
        {
            try
            {
                // The phone number is passed twice: once as its own argument to RestApi and once
                // inside the JSON body next to the code. Neither copy is encrypted.
                var param = new JObject
                {
                    { "phone", phone },
                    { "verificationCode", verificationCode }
                };

                var authorization = "Bearer " + ClientToken;
                // The Response is returned whatever its code, so the caller must check Code and
                // the CheckResultModel. Only an exception turns into null.
                var resp = await RestApi.CheckVerificationCode(phone, param, authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public async Task<Response<JObject>> ChangeUserpassword(String phone, String password)
        {
            try
            {
                // Both the phone number and the new password are encrypted before sending. The
                // request is authorised by ClientToken rather than the user's PasswordToken, so it
                // can run before any user login.
                var param = new JObject
                {
                    { "phone", CommonMethod.Encrypt(phone) },
                    { "password", CommonMethod.Encrypt(password) }
                };

                var authorization = "Bearer " + ClientToken;
                var resp = await RestApi.ChangeUserpassword(param, authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 验证用户是否存在
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public async Task<Response<CheckStatusModel>> CheckAccount(String account)
        {
            try
            {
                var authorization = "Bearer " + ClientToken;
                // The account goes into the request unencrypted, and the raw Response is returned,
                // so the caller reads the status model from Data after checking Code.
                var resp = await RestApi.CheckAccount(account, authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 除控制符用户登录接口
        /// </summary>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <param name="physicalAddress"></param>
        /// <returns></returns>
        public async Task<Response<LoginReturnModel>> Login(String account, String password, String physicalAddress = "")
        {
            try
            {
                // account, password and physicalAddress are each run through Encrypt. With the
                // default physicalAddress, the empty string is encrypted and sent too.
                var param = new JObject
                {
                    { "account", CommonMethod.Encrypt(account) },
                    { "password", CommonMethod.Encrypt(password) },
                    { "physicalAddress", CommonMethod.Encrypt(physicalAddress) }
                };

                // This login is authorised by the client token, and its result does not change
                // PasswordToken; in this class the user token comes only from GetPasswordToken.
                var authorization = "Bearer " + ClientToken;
                var resp = await RestApi.Login(param, authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 客户端验证Token时获取用户信息
        /// </summary>
        /// <param name="account"></param>
        /// <param name="physicalAddress"></param>
        /// <returns></returns>
        public async Task<Response<UserInfo>> GetUserInfo(String account, String physicalAddress = "")
        {
            try
            {
                // Authenticates with the user token, so GetPasswordToken must have succeeded
                // first, otherwise the header carries "Bearer " alone.
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetUserInfo(account, authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 再次构建redis
        /// </summary>
        /// <param name="account"></param>
        /// <param name="meetingNumber"></param>
        /// <returns></returns>
        public async Task<Boolean> RefreshRedis(String account, String meetingNumber)
        {
            try
            {
                // account is encrypted, while meetingNumber goes in plain under the key
                // virtualNumber.
                var param = new JObject
                {
                    { "account", CommonMethod.Encrypt(account) },
                    { "virtualNumber", meetingNumber }
                };

                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.RefreshRedis(param, authorization);

                // A non-200 code gives false, but an exception is logged and then rethrown, unlike
                // most of the boolean calls here, which return false on exceptions.
                if (resp.Code == 200)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                throw;
            }
        }

        /// <summary>
        /// Any code other than 200, or an exception, returns false.
        /// </summary>
        public async Task<Boolean> Logout(String account)
        {
            try
            {
                // exit接口Authorization必须为Client端的token
                var resp = await RestApi.Logout(account, "Bearer " + ClientToken);

                if (resp.Code != 200)
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 文件上传(预请求)
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="memberId"></param>
        /// <param name="name"></param>
        /// <param name="suffix"></param>
        /// <param name="ascription"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public async Task<FileModel> UploadFile(String groupId, String memberId, String name, String suffix, AscriptionEnum ascription, SourceEnum source)
        {
            try
            {
                // The enum values are cast to Int32, so the JSON carries their numbers rather than
                // their names. The body holds only the file's metadata, with no file content.
                var param = new JObject
                {
                    { "groupId", groupId },
                    { "memberId", memberId },
                    { "name", name },
                    { "suffix", suffix },
                    { "ascription", (Int32)ascription },
                    { "source", (Int32)source }
                };

                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.UploadFile(param, authorization);
                // On code 200 the server's FileModel is returned; other codes and exceptions both
                // give null.
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 获取法庭文件列表
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="ascription"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public async Task<List<FileModel>> GetFileList(String groupId, AscriptionEnum ascription, SourceEnum source)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // The enums go as integers here as well, passed as separate arguments rather than
                // in a body.
                var resp = await RestApi.GetFileList(groupId, (Int32)ascription, (Int32)source, authorization);
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// Returns the JsonEvidenceFileInfo list from RestApi.UpdateEvidenceFileList using the user
        /// token. ascription is a string here, whereas GetFileList takes the enum and sends its
        /// integer. Non-200 codes and exceptions give null.
        /// </summary>
        public async Task<List<JsonEvidenceFileInfo>> UpdateEvidenceFileList(String groupId, String ascription)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.UpdateEvidenceFileList(groupId, ascription, authorization);
                return resp.Code == 200 ? resp.Data: null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 文件审核
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="members"></param>
        /// <param name="auditingResult"></param>
        /// <returns></returns>
        public async Task<Boolean> ReviewFile(String storageId, List<String> members, String auditingResult)
        {
            try
            {
                // JToken.FromObject turns the member list into a JSON array. The storage id
                // travels as its own argument, outside the body.
                var param = new JObject
                {
                    { "members", JToken.FromObject(members) },
                    { "auditingResult", auditingResult }
                };

                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.ReviewFile(storageId, param, authorization);

                if (resp.Code != 200)
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 发送文件页码
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="members"></param>
        /// <param name="imageIndex"></param>
        /// <returns></returns>
        public async Task<Boolean> FilePreviewLocation(String storageId, List<String> members, Int32 imageIndex)
        {
            try
            {
                // Same body layout as ReviewFile, with imageIndex sent as a JSON number in place
                // of the review result.
                var param = new JObject
                {
                    { "members", JToken.FromObject(members) },
                    { "imageIndex", imageIndex }
                };

                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.FilePreviewLocation(storageId, param, authorization);

                if (resp.Code == 200)
                {
                    return  true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 请求授权
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="memberId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public async Task<OperationApplyModel> OperationApply(String groupId, String memberId, String type)
        {
            try
            {
                var param = new JObject
                {
                    { "groupId", groupId },
                    { "memberId", memberId },
                    { "type", type }
                };

                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.OperationApply(param, authorization);
                // The server's OperationApplyModel is returned only on code 200; any other code
                // gives null, just as an exception does.
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 回复授权
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<Boolean> OperationReply(EmpowermentModel model)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // The EmpowermentModel is handed to Refit whole, so the Refit serialiser settings
                // decide how it appears in the body.
                var resp = await RestApi.OperationReply(model, authorization);
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 发送批注信息
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<Boolean> IssueAnnotationCoordinates(String storageId, AnnotationCoordinateModel model)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // The AnnotationCoordinateModel is passed whole with the storage id beside it.
                // Only code 200 counts as success.
                var resp = await RestApi.IssueAnnotationCoordinates(storageId, model, authorization);
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// Reads server info with the client token, so it works before a user has logged in. Data
        /// is returned only on code 200.
        /// </summary>
        public async Task<JsonNemoServerInfo> LoadNemoServerInfo()
        {
            try
            {
                var authorization = "Bearer " + ClientToken;
                var resp =  await RestApi.LoadNemoServerInfo(authorization);
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// Hands back the un-awaited Refit task with the full Response. As in
        /// GetClientTokenSynchro, the catch sees only setup exceptions, and HTTP failures reach the
        /// caller through the task.
        /// </summary>
        public Task<Response<JsonNemoServerInfo>> LoadNemoServerInfoSynchro()
        {
            try
            {
                var authorization = "Bearer " + ClientToken;
                var resp = RestApi.LoadNemoServerInfo(authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return Task.FromResult<Response<JsonNemoServerInfo>>(null);
            }
        }

        /// <summary>
        /// Follows the same un-awaited pattern as LoadNemoServerInfoSynchro, using the client token
        /// and returning the whole Response for the caller to check.
        /// </summary>
        public Task<Response<JsonVersionInfo>> GetVersionInfo()
        {
            try
            {
                var authorization = "Bearer " + ClientToken;
                var resp = RestApi.GetVersionInfo(authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return Task.FromResult<Response<JsonVersionInfo>>(null);
            }
        }

        /// <summary>
        /// 初始化列表的数据
        /// </summary>
        /// <param name="account"></param>
        /// <param name="startTimeStr"></param>
        /// <returns></returns>
        public async Task<MeetingsModel> InitMeetingListInfo(String account, String startTimeStr)
        {
            // There is no try block here, so exceptions from RestApi and the TokenException below
            // reach the caller, which can react to a rejected token.
            var authorization = "Bearer " + PasswordToken;
            var resp = await RestApi.InitMeetingListInfo(account, startTimeStr, authorization);

            // HTTP 401 means Unauthorized and is raised as TokenException, so a token failure
            // stays distinct from the null that other non-200 codes produce.
            if (resp.Code == 401)
            {
                throw new TokenException();
            }

            return resp.Code == 200 ? resp.Data : null;
        }

        /// <summary>
        /// 加入会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="currentId"></param>
        /// <returns></returns>
        public async Task<Boolean> JoinMeeting(String reserveId, String currentId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.JoinMeeting(reserveId, currentId, authorization);

                // The TokenException thrown on a 401 is inside the try, so the catch below logs it
                // and returns false. Callers see the same false as for any other failure.
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 退出会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="currentId"></param>
        /// <returns></returns>
        public async Task<Boolean> QuitMeeting(String reserveId, String currentId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.QuitMeeting(reserveId, currentId, authorization);
                // As in JoinMeeting, a 401 is thrown and then caught below, so it ends up as
                // false.
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 发送聊天信息
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="senderId"></param>
        /// <param name="sender"></param>
        /// <param name="receiverId"></param>
        /// <param name="receiver"></param>
        /// <param name="time"></param>
        /// <param name="groupChat"></param>
        /// <param name="participantId"></param>
        /// <param name="participantName"></param>
        /// <returns></returns>
        public async Task<Boolean> SendMessage(String reserveId, String senderId, String sender, String receiverId, String receiver, String content, Int64 time, String groupChat, String participantId, String participantName)
        {
            try
            {
                // Eight fields go in the JSON body, with the sender and the receiver each given as
                // an id plus a name.
                var param = new JObject
                {
                    { "reserveId", reserveId },
                    { "senderId", senderId },
                    { "sender", sender },
                    { "receiverId", receiverId },
                    { "receiver", receiver },
                    { "content", content },
                    { "time", time },
                    { "groupChat", groupChat }
                };

                var authorization = "Bearer " + PasswordToken;
                // participantId and participantName are passed to RestApi apart from the JSON
                // body, the name percent-encoded (a header carries ASCII only). time is sent as the
                // given Int64.
                var resp = await RestApi.SendMessage(param, authorization, participantId, Uri.EscapeDataString(participantName));

                // A 401 is thrown as TokenException and then caught below, so the caller gets
                // false and the token problem is only visible in the debug log.
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 获取聊天记录
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="senderId"></param>
        /// <param name="receiverId"></param>
        /// <param name="groupChat"></param>
        /// <returns></returns>
        public async Task<ChatRecordInfoData> GetChatRecord(String reserveId, String senderId, String receiverId, String groupChat)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // All four identifiers travel as separate arguments, with no request body.
                var resp = await RestApi.GetChatRecord(reserveId, senderId, receiverId, groupChat, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 获取本机mac
        /// </summary>
        /// <returns></returns>
        private String GetLocalMacAddr()
        {
            // Stays empty unless an IP-enabled adapter is found, and GetPasswordToken encrypts and
            // sends whatever this returns.
            String macAddr = "";
            // This WMI class has one instance per network adapter configuration. System.Management
            // ties this lookup to Windows.
            var mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            var moc = mc.GetInstances();
            foreach (var mo in moc)
            {
                // Adapters without IP enabled are skipped. The first enabled one in WMI's
                // enumeration order wins, so with several active adapters the result follows that
                // order.
                if ((Boolean)mo["IPEnabled"])
                {
                    // The loop breaks right after this, so each object is disposed either here or
                    // at the bottom of the loop, never both.
                    macAddr = mo["MacAddress"].ToString();
                    mo.Dispose();
                    break;
                }
                mo.Dispose();
            }
            // An exception from the WMI query or from the casts above propagates to
            // GetPasswordToken, which rethrows it to its caller.
            moc.Dispose();
            mc.Dispose();
            return macAddr;
        }

        /// <summary>
        /// 申请发言时获取继续发言时长
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        public async Task<Int32> GetStartMeetingTime(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetStartMeetingTime(reserveId, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                // On 200, ContinueDuration from Data is returned. A 0 comes back for other codes,
                // for a 401 through the catch, and for exceptions, so it matches a genuine zero
                // duration.
                return resp.Code == 200 ? resp.Data.ContinueDuration : 0;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return 0;
            }
        }

        /// <summary>
        /// Returns the pause-time model on 200. A 401 raises TokenException, which the catch turns
        /// into null like any other failure.
        /// </summary>
        public async Task<MeetingPauseTimeModel> GetPauseMeetingTime(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetPauseMeetingTime(reserveId, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 获取当前签名插件的状态，关闭或打开
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        public async Task<SignatureStatusModel> GetSignatureStatus(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetSignatureStatus(reserveId, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                // The signature status model is returned only on 200; a 401 reaches the catch and
                // also ends as null.
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 发送签名结果
        /// </summary>
        /// <param name="dataUrl"></param>
        /// <param name="managerIds"></param>
        /// <param name="currentMember"></param>
        /// <param name="groupId"></param>
        /// <param name="type"></param>
        /// <param name="guaranteeId"></param>
        /// <returns></returns>
        public async Task<Boolean> Signature(String dataUrl, List<String> managerIds, JToken currentMember, String groupId, String type,  String guaranteeId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;

                // managerIds becomes a JSON array through FromObject, while currentMember is
                // inserted as the JToken the caller built.
                var param = new JObject
                {
                    { "dataUrl", dataUrl },
                    { "managerIds", JToken.FromObject(managerIds) },
                    { "currentMember", currentMember },
                    { "groupId", groupId },
                    { "type", type },
                    { "guaranteeId", guaranteeId }
                };

                var resp = await RestApi.Signature(param, authorization);
                return resp.Code == 200;
            }
            catch (System.Exception e)
            { 
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 调用翻译接口
        /// </summary>
        /// <param name="txt"></param>
        /// <param name="startEn"></param>
        /// <returns></returns>
        public async Task<String> Translate(String txt, Boolean startEn)
        {
            String from = "";
            String to = "";
            // startEn picks the direction: false sends from "cn" to "en", true sends from "en" to
            // "cn". No other language pair can be requested.
            if (!startEn)
            {
                from = "cn";
                to = "en";
            }
            else
            {
                from = "en";
                to = "cn";
            }

            // Not wrapped in a try, so network errors and the TokenException on a 401 go to the
            // caller, while other non-200 codes return null.
            var authorization = "Bearer " + PasswordToken;
            var param = new JObject
            {
                { "text", txt },
                { "from", from },
                { "to", to }
            };

            var resp = await RestApi.Translate(param, authorization);

            if (resp.Code == 401)
            {
                throw new TokenException();
            }
            return resp.Code == 200 ? resp.Data : null;
        }

        public async Task<Boolean> PullDevices(String ainemoNumber, String nemoNumber)
        {
            try
            {
                // ainemoNumber is sent under the key roomNumber, while nemoNumber keeps its own
                // name.
                var param = new JObject
                {
                    { "roomNumber", ainemoNumber },
                    { "nemoNumber", nemoNumber }
                };

                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.PullDevices(param, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        public async Task<Boolean> HangUpDevices(String ainemoNumber, String nemoNumber)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // The same two numbers as in PullDevices are passed here as separate arguments
                // rather than as a JSON body.
                var resp = await RestApi.HangUpDevices(ainemoNumber, nemoNumber, authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 开启会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        public async Task<Boolean> StartMeeting(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // Only code 200 counts as success. A 401 is thrown and caught below, so it returns
                // false like any other failure.
                var resp = await RestApi.StartMeeting(reserveId, authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }
        public async Task<MeetingEndParam> EndMeeting(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.EndMeeting(reserveId, authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                // The MeetingEndParam data is returned only on 200; other codes, a 401 and
                // exceptions all give null.
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        public async Task<Boolean> PreEndMeeting(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // Same pattern as StartMeeting, with a boolean result that is true only on code
                // 200.
                var resp = await RestApi.PreEndMeeting(reserveId, authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        public async Task<Boolean> PauseMeeting(Int32 isSetPauseDuration, Int32 duration, String reserveId)
        {
            try
            {
                // isSetPauseDuration and duration are sent as JSON numbers, and reserveId appears
                // both in the body and as its own argument.
                var param = new JObject
                {
                    { "isSetPauseDuration", isSetPauseDuration },
                    { "duration", duration },
                    { "reserveId", reserveId }
                };

                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.PauseMeeting(reserveId, param, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        public async Task<Boolean> ResumeMeeting(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // A 401 is thrown and caught below, so the caller sees false as for any other
                // failure.
                var resp = await RestApi.ResumeMeeting(reserveId, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        public async Task<JsonMtgListInfo> GetMeetingState(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetMeetingState(reserveId, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                // The meeting state comes back as JsonMtgListInfo on 200; any failure gives null.
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 设置正在进行中的会议状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public async Task<Boolean> SetMeetingState(String reserveId, String key, String value)
        {
            try
            {
                // key and value are both strings, so a structured value must be serialised by the
                // caller before it is passed in.
                var param = new JObject
                {
                    { "key", key },
                    { "value", value }
                };

                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.SetMeetingState(reserveId, param, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        public async Task<LiveStatusParam> GetLiveStatus(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetLiveStatus(reserveId, authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                // The live status comes back only on 200; a 401 is caught below like other
                // exceptions and gives null.
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        public async Task<Boolean> PauseLive(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // Only code 200 counts as success. StartLive below follows the same pattern.
                var resp = await RestApi.PauseLive(reserveId, authorization);

                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        public async Task<Boolean> StartLive(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.StartLive(reserveId, authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 设置签名插件是否可用
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task<Boolean> SetSignatureStatus(String reserveId, Int32 status)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // status is passed to RestApi unchanged as an Int32, as a separate argument beside
                // reserveId.
                var resp = await RestApi.SetSignatureStatus(reserveId, status, authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// Returns the whole Response so the caller checks its code. Only an exception gives null.
        /// </summary>
        public async Task<Response<ReturnSignatureRecord>> GetIFlyYsjbInfo(String reserveId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetIFlyYsjbInfo(reserveId, authorization);
                return resp;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 获取议程信息
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public async Task<MtgListInfo> GetMeetingInfo(String account)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetMeetingInfo(account, authorization);

                // The agenda data is returned on 200. A 401 is thrown and caught below, so it ends
                // as null like other failures.
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// Uses the user token and returns ServerTimeInfo on 200. GetServerDate below has the same
        /// shape and differs only in the RestApi call it makes.
        /// </summary>
        public async Task<ServerTimeInfo> GetServerTime()
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetServerTime(authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        public async Task<ServerTimeInfo> GetServerDate()
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetServerDate(authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 获取签名列表
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public async Task<List<SignatureImage>> GetSignatureList(String groupId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetSignatureList(groupId, authorization);
                // No 401 check here: an unauthorised reply is just a non-200 code and yields null.
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 删除签名
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="recordType"></param>
        /// <returns></returns>
        public async Task<Boolean> DeleteSignatureList(String groupId, String recordType)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;

                // The group id and the record type go as separate arguments. Only code 200 counts
                // as a successful delete.
                var resp = await RestApi.DeleteSignatureList(groupId, recordType, authorization);
                if (resp.Code == 401)
                {
                    throw new TokenException();
                }
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 客户端日志上传
        /// </summary>
        /// <param name="xfCourtid"></param>
        /// <param name="audioCard"></param>
        /// <param name="message"></param>
        /// <param name="reserveid"></param>
        /// <returns></returns>
        public async Task<Boolean> ClientAccountLog(String xfCourtid, String audioCard, String message, String reserveid)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // screenCount is fixed at the string "3" in every log entry, while the other four
                // fields come from the caller as given.
                var param = new JObject
                {
                    { "xfCourtid", xfCourtid },
                    { "audioCard", audioCard },
                    { "message", message },
                    { "reserveid", reserveid },
                    { "screenCount", "3" }
                };

                var resp = await RestApi.ClientAccountLog(param, authorization);
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 获取音视频笔录
        /// </summary>
        /// <param name="reserveid"></param>
        /// <returns></returns>
        public async Task<List<XzwsModel>> GetXzwsList(String reserveid)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;

                // The list from Data is returned on 200, otherwise null. Unlike most meeting
                // calls, there is no 401 check.
                var resp = await RestApi.GetXzwsList(reserveid, authorization);
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 删除语音转写
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public async Task<Boolean> XzwsDelNewWrit(String recordId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // The body holds the record id alone, wrapped in a JSON object.
                var param = new JObject { { "recordId", recordId } };
                var resp = await RestApi.XzwsDelNewWrit(param, authorization);
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 获取redis
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public async Task<Object> GetRedis(String key)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                var resp = await RestApi.GetRedis(key, authorization);
                // On code 200 the Data comes back as a JToken (a string or JSON value). On other
                // codes, and on an exception, the result is null.
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 设置redis
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value">value为String或Json</param>
        /// <returns></returns>
        public async Task<Boolean> Redis(String key, JToken value)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // The value slot takes the JToken directly, so a JSON object is nested as an
                // object rather than as an escaped string.
                var param = new JObject
                {
                    { "key", key },
                    { "value", value }
                };

                var resp = await RestApi.Redis(param, authorization);
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        /// <summary>
        /// 获取数据连接信息
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="participantId"></param>
        /// <returns></returns>
        public async Task<List<DataLinkResultModel>> GetDataLinkData(String reserveId, String participantId)
        {
            try
            {
                // Uses ClientToken, whereas SetDataLinkReadState uses PasswordToken, so this call
                // needs only GetClientToken to have run.
                var authorization = "Bearer " + ClientToken;
                var resp = await RestApi.GetDataLinkData(reserveId, participantId, authorization);
                return resp.Code == 200 ? resp.Data : null;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"UserStatusInfo-fail to get data {e}");
                return null;
            }
        }

        /// <summary>
        /// 已读数据联动
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public async Task<Boolean> SetDataLinkReadState(String itemId)
        {
            try
            {
                var authorization = "Bearer " + PasswordToken;
                // Marks one item with the user token; true only on code 200, and an exception
                // gives false.
                var resp = await RestApi.SetDataLinkReadState(itemId, authorization);
                return resp.Code == 200;
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"fail to get data {e}");
                return false;
            }
        }

        #region 协议设置
        /// <summary>
        /// 初始化协议
        /// </summary>
        [SecurityCritical]
        [SecuritySafeCritical]
        private static void InitialSecurityProtocol()
        {
            try
            {
                // Tls12 is ORed with Tls13. If setting the
                // combination throws, Tls12 alone is tried. If that throws as well, the protocol
                // setting is left as it was.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            }
            catch (System.Exception)
            {
                try
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// 服务器证书验证
        /// </summary>
        private static Boolean ValidateServerCertificate(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a certificate only when the platform's own checks report no policy error, so
            // a name mismatch, an untrusted chain or a missing certificate fails the handshake.
            // Because the constructor installs it on ServicePointManager, it replaces any callback
            // set elsewhere in the process.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        #endregion
    }
}
