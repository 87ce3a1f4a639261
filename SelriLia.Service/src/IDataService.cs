using SelriLia.Service.Common;
using SelriLia.Service.Enums;
using SelriLia.Service.Model;
using Newtonsoft.Json.Linq;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks; 


namespace SelriLia.Service
{
    /// <summary>
    /// Contract for the cloud meeting back end. Every member is asynchronous. Task&lt;bool&gt;
    /// members report only success or failure, while the others return a model or a Response
    /// wrapper.
    /// </summary>
    public interface IDataService
    {
        /// <summary>
        /// 云会议接口域名
        /// </summary>
        string ApiEndPoint
        {
            // Read-only on the contract, so callers cannot redirect requests through this
            // interface.
            get;
        }

        /// <summary>
        /// 时间戳原点
        /// </summary>
        DateTime TimeOrigin
        {
            // Origin for the long timestamps in the models, such as StartTime, EndTime, Time and
            // serverTime. Adding a value to it gives the DateTime.
            get;
        }

        /// <summary>
        /// 客户端应用的授权信息（token 类型为 client_credential 的情况下， 粒度是客户端）
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        Task<bool> GetClientToken(string clientId, string clientSecret);

        /// <summary>
        /// Same client_credential request as GetClientToken, but it returns the TokenModel itself
        /// instead of only a success flag.
        /// </summary>
        Task<TokenModel> GetClientTokenSynchro(string clientId, string clientSecret);

        /// <summary>
        /// 获取系统版本相关信息
        /// </summary>
        /// <returns></returns>
        Task<Response<JsonVersionInfo>> GetVersionInfo();

        /// <summary>
        /// 获取访问令牌（token 类型为 password 的情况下， 粒度是客户端/用户）
        /// </summary>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        Task<bool> GetPasswordToken(string account, string password, string clientId, string clientSecret);

        /// <summary>
        /// 注册新用户
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="idcard"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        Task<Response<JObject>> RegisterUser(string username, string password, string idcard = "", string phone = "");

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        Task<bool> GetVerificationCode(string phone);

        /// <summary>
        /// 验证码验证
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="verificationCode"></param>
        /// <returns></returns>
        Task<Response<CheckResultModel>> CheckVerificationCode(string phone, string verificationCode);

        /// <summary>
        /// 修改密码  
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        Task<Response<JObject>> ChangeUserpassword(string phone, string password);

        /// <summary>
        /// 检查账号状态
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        Task<Response<CheckStatusModel>> CheckAccount(string account);

        /// <summary>
        /// 账号登录
        /// </summary>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        Task<Response<LoginReturnModel>> Login(string account, string password, string physicalAddress = "");

        /// <summary>
        /// 安全退出
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        Task<bool> Logout(string account);


        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="memberId"></param>
        /// <param name="name"></param>
        /// <param name="suffix"></param>
        /// <param name="ascription"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        Task<FileModel> UploadFile(string groupId, string memberId, string name, string suffix, AscriptionEnum ascription, SourceEnum source);

        /// <summary>
        /// 文件列表
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="ascription"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        Task<List<FileModel>> GetFileList(string groupId, AscriptionEnum ascription, SourceEnum source); 

        /// <summary>
        /// 审核文件 
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="members"></param>
        /// <param name="auditingResult">0：待审核，1：审核通过 ，2：退回</param>
        /// <returns></returns>
        Task<bool> ReviewFile(string storageId, List<string> members, string  auditingResult);

        /// <summary>
        /// 文件指定视图
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="members"></param>
        /// <param name="imageIndex"></param>
        /// <returns></returns>
        Task<bool> FilePreviewLocation(string storageId, List<string> members, int imageIndex);

        /// <summary>
        /// 操作申请
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="memberId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        Task<OperationApplyModel> OperationApply(string groupId, string memberId, string type);

        /// <summary>
        /// 操作回复
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        Task<bool> OperationReply(EmpowermentModel model);

        /// <summary>
        /// 下发批注坐标
        /// </summary>
        /// <param name="storageId"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        Task<bool> IssueAnnotationCoordinates(string storageId, AnnotationCoordinateModel model);

        /// <summary>
        /// Supplies the hosts, port, token and license strings of JsonNemoServerInfo.
        /// </summary>
        Task<JsonNemoServerInfo> LoadNemoServerInfo();

        /// <summary>
        /// 个人中心
        /// </summary>
        /// <returns></returns>
        Task<Response<UserInfo>> GetUserInfo(string account, string physicalAddress = "");

        /// <summary>
        /// R-刷新缓存
        /// </summary>
        /// <param name="account"></param>
        /// <param name="meetingNumber"></param>
        /// <returns></returns>
        Task<bool> RefreshRedis(string account, string meetingNumber);

        /// <summary>
        /// 获取参会信息，会话列表
        /// </summary>
        /// <returns></returns>
        Task<MtgListInfo> GetMeetingInfo(string account);

        /// <summary>
        /// 加载当前页会话列表
        /// </summary>
        /// <returns></returns>
        Task<MeetingsModel> InitMeetingListInfo(string account, String startTimeStr);

        /// <summary>
        /// 加入会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="currentId"></param>
        /// <returns></returns>
        Task<bool> JoinMeeting(string reserveId, string currentId);

        /// <summary>
        /// 获取电子卷宗列表
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="ascription"></param>
        /// <returns></returns>
        Task<List<JsonEvidenceFileInfo>> UpdateEvidenceFileList(string groupId, string ascription);

        /// <summary>
        /// 退出开庭
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="currentId"></param>
        /// <returns></returns>
        Task<bool> QuitMeeting(string reserveId, string currentId);

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="senderId"></param>
        /// <param name="sender"></param>
        /// <param name="receiverId"></param>
        /// <param name="receiver"></param>
        /// <param name="content"></param>
        /// <param name="time"></param>
        /// <param name="groupChat"></param>
        /// <param name="participantId"></param>
        /// <param name="participantName"></param>
        /// <returns></returns>
        Task<bool> SendMessage(String reserveId, String senderId, String sender, String receiverId, String receiver, String content, Int64 time, String groupChat, String participantId, String participantName);


        /// <summary>
        /// 聊天记录
        /// </summary>
        /// <returns></returns>
        Task<ChatRecordInfoData> GetChatRecord(string reserveId, string senderId, string receiverId,string groupChat);

        /// <summary>
        /// 获取开庭计时起始值
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<int> GetStartMeetingTime(String reserveId);

        /// <summary>
        /// 获取暂停开庭计时暂停值
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<MeetingPauseTimeModel> GetPauseMeetingTime(String reserveId);

        /// <summary>
        /// 获取批量签名状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<SignatureStatusModel> GetSignatureStatus(String reserveId);

        /// <summary>
        /// 当事人骑缝签页
        /// </summary>
        /// <param name="dataUrl"></param>
        /// <param name="managerIds"></param>
        /// <param name="currentMember"></param>
        /// <param name="groupId"></param>
        /// <param name="type"></param>
        /// <param name="guaranteeId"></param>
        /// <returns></returns>
        Task<bool> Signature(string dataUrl, List<string> managerIds, JToken currentMember, string groupId, string type, string guaranteeId);

        /// <summary>
        /// startEn chooses the direction of translation. TranslateModel describes the from, to, src
        /// and dst fields of the reply.
        /// </summary>
        Task<string> Translate(string txt, bool startEn);

        /// <summary>
        /// This method and the next both take ainemoNumber and then nemoNumber as plain strings.
        /// Keep that order, because the compiler will not catch a swap.
        /// </summary>
        Task<bool> PullDevices(String ainemoNumber, String nemoNumber);
        Task<bool> HangUpDevices(String ainemoNumber, String nemoNumber);

        /// <summary>
        /// 开始会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<bool> StartMeeting(String reserveId);

        /// <summary>
        /// 结束会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<MeetingEndParam> EndMeeting(String reserveId);

        /// <summary>
        /// 预结束会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<bool> PreEndMeeting(String reserveId);


        /// <summary>
        /// 暂停会议
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<bool> PauseMeeting(int isSetPauseDuration, int duration, String reserveId);

        /// <summary>
        ///  恢复开庭
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<bool> ResumeMeeting(String reserveId);

        /// <summary>
        /// 获取会议状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<JsonMtgListInfo> GetMeetingState(String reserveId);

        /// <summary>
        /// 设置会议状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        Task<bool> SetMeetingState(String reserveId, String key, String value);

        /// <summary>
        /// 获取直播状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<LiveStatusParam> GetLiveStatus(String reserveId);

        /// <summary>
        /// 暂停直播
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<bool> PauseLive(String reserveId);

        /// <summary>
        /// 启动直播
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<bool> StartLive(String reserveId);

        /// <summary>
        /// 设置批量签字状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        Task<bool> SetSignatureStatus(String reserveId, int status);

        /// <summary>
        /// 云会议服务器连接异常 获取保单信息
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns></returns>
        Task<Response<ReturnSignatureRecord>> GetIFlyYsjbInfo(string reserveId);

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns></returns>
        Task<ServerTimeInfo> GetServerTime();
        /// <summary>
        /// Returns the same ServerTimeInfo shape as GetServerTime. A serverTime of 0 may mean the
        /// key was absent.
        /// </summary>
        Task<ServerTimeInfo> GetServerDate();

        /// <summary>
        /// Each item carries participantId, recordType, order and the image for one signature.
        /// </summary>
        Task<List<SignatureImage>> GetSignatureList(String groupId);

        /// <summary>
        /// Deletes by group and record type. Both are plain strings, so keep the argument order.
        /// </summary>
        Task<bool> DeleteSignatureList(String groupId, String recordType);


        /// <summary>
        /// 统计客户端登录日志
        /// </summary>
        /// <param name="xfCourtid"></param>
        /// <param name="audioCard"></param>
        /// <param name="message"></param>
        /// <param name="reserveid"></param>
        /// <returns></returns>
        Task<bool> ClientAccountLog(String xfCourtid, String audioCard, String message, String reserveid);

        /// <summary>
        /// 我的文件
        /// </summary>
        /// <param name="reserveid"></param>
        /// <returns></returns>
        Task<List<XzwsModel>> GetXzwsList(String reserveid);

        /// <summary>
        /// Takes a single record id, unlike GetXzwsList, which takes a reserve id.
        /// </summary>
        Task<bool> XzwsDelNewWrit(string recordId);


		/// <summary>
		/// Returns object, so the caller must cast or convert the value stored under key.
		/// </summary>
		Task<object> GetRedis(string key);

		/// <summary>
		/// Stores a JToken under key. GetRedis hands the value back untyped.
		/// </summary>
		Task<bool> Redis(string key, JToken value);


        /// <summary>
        /// 获取数据连接列表
        /// </summary>
        /// <param name="reserveId"></param>
        /// <param name="participantId"></param>
        /// <returns></returns>
        Task<List<DataLinkResultModel>> GetDataLinkData(string reserveId, String participantId);


        /// <summary>
        /// 设置数据连接已读
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Task<bool> SetDataLinkReadState(String itemId);
    }
}
