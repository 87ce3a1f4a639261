using SelriLia.Service.Model;
using Newtonsoft.Json.Linq;
using Refit;
using System.Threading.Tasks;

namespace SelriLia.Service
{
    public interface IRestApi
    {
        /// <summary>
        /// 获取客户端token
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/auth/oauth/token")]
        [Headers("Content-Type: application/x-www-form-urlencoded;")]
        Task<TokenModel> GetClientToken([Body]string param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取password_token
        /// client_credentials
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/auth/oauth/token")]
        [Headers("Content-Type: application/x-www-form-urlencoded;")]
        Task<TokenModel> GetPasswordToken([Body]string param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 注册账户
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>   
        [Post("/user/api/v1/users")]
        Task<Response<JObject>> RegisterUser([Body]JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 刷新Redis元数据
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/user/api/v1/redis/userInfo")]
        Task<Response<JObject>> RefreshRedis([Body]JObject param, [Header("Authorization")]string authorization);

        /// <summary>
        /// 获取验证码校验随机数
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/verification-code/api/v1/verification-codes/{phone}")]
        Task<Response<JObject>> GetVerificationCode([AliasAs("phone")] string phone, [Header("Authorization")] string authorization);

        /// <summary>
        /// 校验验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/verification-code/api/v1/verification-codes/{phone}/actions/check")]
        Task<Response<CheckResultModel>> CheckVerificationCode([AliasAs("phone")] string phone, [Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 修改/找回密码
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Put("/user/api/v1/users")]
        Task<Response<JObject>> ChangeUserpassword([Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 检查用户名
        /// </summary>
        /// <param name="account"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/user/api/v1/users/{account}/actions/check")]
        Task<Response<CheckStatusModel>> CheckAccount([AliasAs("account")] string account, [Header("Authorization")] string authorization);

        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/user/api/v1/users/login")]
        Task<Response<LoginReturnModel>> Login([Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取自己的用户信息
        /// </summary>
        /// <param name="account"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/user/{account}")]
        [Headers("Content-Type: application/json;charset=UTF-8;")]
        Task<Response<UserInfo>> GetUserInfo([AliasAs("account")]string account, [Header("Authorization")] string authorization);

        /// <summary>
        /// 登出
        /// </summary>
        /// <param name="account"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/user/api/v1/users/{account}/actions/logout")]
        Task<Response<JObject>> Logout([AliasAs("account")] string account, [Header("Authorization")] string authorization);


        /// <summary>
        /// 上传材料
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/testimony/api/v1/files")]
        Task<Response<FileModel>> UploadFile([Body]JObject param, [Header("Authorization")] string authorization);

        ///<summary>
        ///获取会议材料列表
        ///</summary>
        [Get("/testimony/api/v1/files?groupId={groupId}&ascription={ascription}&source={source}")]
        Task<Response<System.Collections.Generic.List<FileModel>>> GetFileList([AliasAs("groupId")] string groupId, [AliasAs("ascription")] int ascription, [AliasAs("source")] int source, [Header("Authorization")] string authorization);

        /// <summary>
        /// 审核证据
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/testimony/api/v1/files/{storageId}/actions/auditing")]
        Task<Response<JObject>> ReviewFile([AliasAs("storageId")]string storageId, [Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 查询证据预览（下载）地址
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/testimony/api/v1/files/{storageId}/actions/preview")]
        Task<Response<JObject>> FilePreviewLocation([AliasAs("storageId")] string storageId, [Body]JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 证据列表
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="ascription"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/testimony/api/v1/files?groupId={groupId}&ascription={ascription}")]
        Task<Response<System.Collections.Generic.List<JsonEvidenceFileInfo>>> UpdateEvidenceFileList([AliasAs("groupId")] string groupId, [AliasAs("ascription")] string ascription, [Header("Authorization")] string authorization);

        /// <summary>
        /// 提交申请
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/empowerment/api/v1/empowerments/actions/apply")]
        Task<Response<OperationApplyModel>> OperationApply([Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 回复授权
        /// </summary>
        /// <param name="model"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/empowerment/api/v1/empowerments/actions/reply")]
        Task<Response<JObject>> OperationReply([Body] EmpowermentModel model, [Header("Authorization")] string authorization);

        /// <summary>
        /// 发布批注坐标
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="model"></param>
        /// <param name="authorization"></param>
        [Post("/mark/api/v1/marks?storageId={storageId}")]
        Task<Response<JObject>> IssueAnnotationCoordinates([AliasAs("storageId")]string storageId, [Body] AnnotationCoordinateModel model, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取requireId对应的签名状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/signature/status/{reserveId}")]
        Task<Response<SignatureStatusModel>> GetSignatureStatus([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);

       
        /// <summary>
        /// 设置签名状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="status"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Put("/ots/api/v1/signature/status/{reserveId}?status={status}&version=3.6.8")]
        Task<Response<JObject>> SetSignatureStatus([AliasAs("reserveId")] string reserveId, [AliasAs("status")] int status, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取nemo服务器信息
        /// </summary>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/configuration")]
        Task<Response<JsonNemoServerInfo>> LoadNemoServerInfo([Header("Authorization")] string authorization);

        /// <summary>
        /// 组装会议列表请求数据
        /// </summary>
        /// <param name="account"></param>
        /// <param name="time"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>           
        [Get("/ots/api/v1/meeting/{account}?startTime={time}&endTime= ")]
        Task<Response<MeetingsModel>> InitMeetingListInfo([AliasAs("account")] string account, [AliasAs("time")] string time, [Header("Authorization")] string authorization);

        /// <summary>
        /// 加入会议接口
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="currentId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/participants/{reserveId}/{currentId}/actions/enter?isTempJury=true")]
        Task<Response<JObject>> JoinMeeting([AliasAs("reserveId")] string reserveId, [AliasAs("currentId")] string currentId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 离开会议接口
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="currentId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/participants/{reserveId}/{currentId}/actions/exit?isTempJury=true")]
        Task<Response<JObject>> QuitMeeting([AliasAs("reserveId")] string reserveId, [AliasAs("currentId")] string currentId, [Header("Authorization")] string authorization);


        /// <summary>
        /// 获取开庭时长
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/meeting/detail/duration/{reserveId}")]
        Task<Response<MeetingStartTimeModel>> GetStartMeetingTime([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取休庭时长
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/pause/detail/adjournment/{reserveId}")]
        Task<Response<MeetingPauseTimeModel>> GetPauseMeetingTime([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);


        /// <summary>
        /// 发送聊天信息  
        /// </summary>
        /// <param name="model"></param>
        /// <param name="authorization"></param>
        /// <param name="participantId"></param>
        /// <param name="participantName"></param>
        /// <returns></returns>
        [Post("/chat/api/v1/message")]
        Task<Response<JObject>> SendMessage([Body]JObject model, [Header("Authorization")] string authorization, [Header("participantId")] string participantId, [Header("participantName")] string participantName);

        /// <summary>
        /// 获取历史聊天信息 
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="senderId"></param>
        /// <param name="receiverId"></param>
        /// <param name="groupChat"></param>
        /// <param name="authorization"></param>
        ///  <returns></returns>
        [Get("/chat/api/v1/display?reserveId={reserveId}&senderId={senderId}&receiverId={receiverId}&groupChat={groupChat}")]
        Task<Response<ChatRecordInfoData>> GetChatRecord([AliasAs("reserveId")] string reserveId, [AliasAs("senderId")] string senderId, [AliasAs("receiverId")] string receiverId, [AliasAs("groupChat")] string groupChat, [Header("Authorization")] string authorization);

        /// <summary>
        /// 文泰签名
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param> 
        /// <returns></returns>
        [Post("/signature/wacom/submit")]
        Task<Response<JObject>> Signature([Body]JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 发送翻译信息
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/translate/api/v1/xunfei")]
        Task<Response<string>> Translate([Body]JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取版本最新信息
        /// </summary>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/upgrade/api/v1/version/4")]
        Task<Response<JsonVersionInfo>> GetVersionInfo([Header("Authorization")] string authorization);

        /// <summary>
        /// 拉取设备信息并完成绑定  
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param> 
        [Post("/nemo/api/v1/nemoDevices")]
        Task<Response<JObject>> PullDevices([Body] JObject param, [Header("Authorization")] string authorization);


        /// <summary>
        /// 挂断设备  
        /// </summary>
        /// <param name="ainemoNumber"></param>
        /// <param name="nemoNumber"></param>
        /// <param name="authorization"></param> 
        [Post("/nemo/api/v1/nemoDevices/{ainemoNumber}/{nemoNumber}")]
        Task<Response<JObject>> HangUpDevices([AliasAs("ainemoNumber")] string ainemoNumber, [AliasAs("nemoNumber")] string nemoNumber, [Header("Authorization")] string authorization);

        /// <summary>
        /// 开始会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/trial/{reserveId}/actions/start")]
        Task<Response<JObject>> StartMeeting([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 结束会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/trial/{reserveId}/actions/end")]
        Task<Response<MeetingEndParam>> EndMeeting([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 结束会议 二审三审   
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v2/trial/{reserveId}/actions/judgeEnd")]
        Task<Response<JObject>> PreEndMeeting([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);


        /// <summary>
        /// 暂停会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>             
        [Post("/ots/api/v2/trial/{reserveId}/actions/pause")]
        Task<Response<JObject>> PauseMeeting([AliasAs("reserveId")] string reserveId, [Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 继续会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v2/trial/{reserveId}/actions/resume")]
        Task<Response<JObject>> ResumeMeeting([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);


        /// <summary>
        /// 获取当前开庭书记员状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/reserve-status/{reserveId}")]
        Task<Response<JsonMtgListInfo>> GetMeetingState([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 设置开庭书记员状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/reserve-status/{reserveId}")]
        Task<Response<JObject>> SetMeetingState([AliasAs("reserveId")]string reserveId, [Body] JObject param, [Header("Authorization")] string authorization);


        /// <summary>
        /// 获取新浪直播状态  
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/sina/live/status/{reserveId}")]
        Task<Response<LiveStatusParam>> GetLiveStatus([AliasAs("reserveId")]string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 暂停直播 
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>         
        [Post("/ots/api/v1/live/{reserveId}/actions/pause")]
        Task<Response<JObject>> PauseLive([AliasAs("reserveId")]string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 继续直播 
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/live/{reserveId}/actions/resume")]
        Task<Response<JObject>> StartLive([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取科大讯飞签名记录的id
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/xunfei/{reserveId}")]
        Task<Response<ReturnSignatureRecord>> GetIFlyYsjbInfo([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 组装会议列表信息
        /// </summary>
        /// <param name="account"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/meeting/detail/virtualNumber/{account}?role=judge")]
        [Headers("Content-Type: application/json;charset=UTF-8;")]
        Task<Response<MtgListInfo>> GetMeetingInfo([AliasAs("account")] string account, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/serverTime")]
        Task<Response<ServerTimeInfo>> GetServerTime([Header("Authorization")] string authorization);

        /// <summary>
        /// 获取服务器当前日期
        /// </summary>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/serverZeroTime")]
        Task<Response<ServerTimeInfo>> GetServerDate([Header("Authorization")] string authorization);


        /// <summary>
        /// 获取开庭签名列表
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/record/api/v2/signature-img/{groupId}")]
        Task<Response<System.Collections.Generic.List<SignatureImage>>> GetSignatureList([AliasAs("groupId")] string groupId,[Header("Authorization")] string authorization);

        /// <summary>
        /// 删除开庭签名  
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="recordType"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Delete("/record/api/v2/signature-img/{groupId}?recordType={recordType}")]
        Task<Response<JObject>> DeleteSignatureList([AliasAs("groupId")] string groupId, [AliasAs("recordType")] string recordType, [Header("Authorization")] string authorization);

        /// <summary>
        /// 客户端日志
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/accountlog/client")]
        Task<Response<JObject>> ClientAccountLog([Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 法官助理新文书列表
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/record/api/v2/newwritlists/{reserveId}")]
        Task<Response<System.Collections.Generic.List<XzwsModel>>> GetXzwsList([AliasAs("reserveId")] string reserveId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 法官删除文书
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/record/api/v2/delnewwrit")]
        Task<Response<JObject>> XzwsDelNewWrit([Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取redis数据
        /// </summary>
        /// <param name="key"></param> 
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/redis?key={key}")]
        Task<Response<JToken>> GetRedis([AliasAs("key")]string key, [Header("Authorization")] string authorization);

        /// <summary>
        /// 存储redis数据
        /// </summary>
        /// <param name="param"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/redis")]
        Task<Response<JObject>> Redis([Body] JObject param, [Header("Authorization")] string authorization);

        /// <summary>
        /// 获取数据关联列表
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="participantId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Get("/ots/api/v1/collection/pleadings?reserveId={reserveId}&participantId={participantId}&ifJury=0")]
        Task<Response<System.Collections.Generic.List<DataLinkResultModel>>> GetDataLinkData([AliasAs("reserveId")]string reserveId, [AliasAs("participantId")]string participantId, [Header("Authorization")] string authorization);

        /// <summary>
        /// 阅读数据关联
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        [Post("/ots/api/v1/change/pleadings/checkStatus?id={itemId}")]
        Task<Response<JObject>> SetDataLinkReadState([AliasAs("itemId")]string itemId, [Header("Authorization")] string authorization);
    }
}
