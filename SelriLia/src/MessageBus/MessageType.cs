/*
 * Defines the integer codes that identify message-bus messages, grouped by feature. Eight groups
 * have MSGSTART and MSGEND bounds, and each of their member codes lies strictly between its two
 * bounds, so a code's group can be found by range. The court codes 400 to 408 have no bounds and
 * sit between the voice range, which ends at 399, and the meeting-list range at 512. The socket
 * codes from 0x2001 upward lie beyond all ranges, as does MsgNone, -1.
 */
namespace SelriLia.MessageBus
{
    public class MessageType
    {
        public const int MsgNone = -1;
        //文件消息
        public const int MSG_FILE_MSGSTART = 0x100;    //0x100-0x1ff file message
        public const int MSG_FILE_UPDATE = 257;          //上传文件成功后，更新
        public const int MSG_FILE_INVALIDATE = 258;
        public const int MSG_FILE_PUBLIC = 259;
        public const int MSG_FILE_RENAME = 260;
        public const int MSG_FILE_DELETE = 261;
        /// <summary>
        /// 0x10f is 271, so the file codes 257 to 261 lie between 256 and this bound.
        /// </summary>
        public const int MSG_FILE_MSGEND = 0x10f;
        //屏幕共享消息
        public const int MSG_SCREENSHARE_MSGSTART = 0x120;    //0x120-0x12f screen share message
        public const int MSG_SCREENSHARE_APPLY = 289;         //申请共享屏幕
        public const int MSG_SCREENSHARE_REPLY = 290;         //回复共享屏幕
        public const int MSG_SCREENSHARE_STOP = 291;          //停止共享屏幕
        /// <summary>
        /// 0x12f is 303, leaving 304 for the meeting-control start.
        /// </summary>
        public const int MSG_SCREENSHARE_MSGEND = 0x12f;
        //会议消息
        public const int MSG_meetingCONTROL_MSGSTART = 0x130;    //0x130-0x13f meeting control message
        public const int MSG_meetingCONTROL_ONLINE = 305;
        public const int MSG_meetingCONTROL_OFFLINE = 306;
        public const int MSG_meetingCONTROL_AUDIOMUTE = 307;
        public const int MSG_meetingCONTROL_AUDIODEMUTE = 308;
        public const int MSG_meetingCONTROL_VIDEOMUTE = 309;
        public const int MSG_meetingCONTROL_VIDEODEMUTE = 310;
        public const int MSG_meetingCONTROL_INVITE = 311;
        public const int MSG_meetingCONTROL_REMOVE = 312;
        /// <summary>
        /// 334 sits well past 312 but stays inside this range, because the end bound below is
        /// 0x14f, 335.
        /// </summary>
        public const int MSG_meetingCONTROL_NOTICE = 334;
        /// <summary>
        /// Ending at 335 makes this range touch the mediation start at 336 without overlapping it.
        /// </summary>
        public const int MSG_meetingCONTROL_MSGEND = 0x14f;

        //协商
        public const int MSG_MEDIATION_MSGSTART = 336;
        public const int MSG_MEDIATION_START = 337;
        public const int MSG_MEDIATION_FINISH = 338;
        public const int MSG_MEDIATION_USER_CONFIRM = 339;
        public const int MSG_MEDIATION_MSGEND = 351;
        //聊天文件
        public const int MSG_CHAT_MSGSTART = 352;    //0x160-0x16f chat message
        public const int MSG_CHAT_NEW = 353;
        public const int MSG_CHAT_MSGEND = 0x16f;
        //用户信息变更
        public const int MSG_USERINFO_CHANGE_MSGSTART = 368;
        public const int MSG_USERINFO_CHANGE_USERADD = 369;
        public const int MSG_USERINFO_CHANGE_MSGEND = 383;
        //会议列表
        public const int MSG_meetingLIST_MSGSTART = 512;   //meeting list
        public const int MSG_meetingLIST_meeting_ADD = 513;
        public const int MSG_meetingLIST_meeting_MODIFY = 514;
        public const int MSG_meetingLIST_meeting_DELETE = 515;
        public const int MSG_meetingLIST_MSGEND = 0x20F;
        //语音识别
        public const int MSG_VOICERECOGNITION_MSGSTART = 384;    //0x180-0x18f  voice message
        public const int MSG_VOICERECOGNITION_RECEIVED = 385;
        public const int MSG_VOICERECOGNITION_ACTION = 386;
        public const int MSG_VOICERECOGNITION_MSGEND = 0x18f;

        //庭审消息类型
        public const int MSG_Socket_START_COURT = 400;      //0x190
        public const int MSG_Socket_END_COURT = 401;
        public const int MSG_Socket_NEW_FILE_UPLOAD = 402;
        public const int MSG_Socket_APPLY_MARK = 403;      // 申请书写笔
        public const int MSG_Socket_REPLY_MARK_APPLY = 404;
        public const int MSG_Socket_ORIENTATE_FILE = 405;
        public const int MSG_Socket_POST_MARK = 406;
        public const int MSG_Socket_POST_CLEAR_MARK = 407;
        public const int MSG_Socket_ACCOUNT_REPEATED_LOGIN = 408;
        /// <summary>
        /// 0x2001 is 8193; the hex values from here run in steps of one until a hex digit rolls
        /// over.
        /// </summary>
        public const int MSG_Socket_VOICE_MUTE = 0x2001;    //8193 麦克风闭麦
        public const int MSG_Socket_VIDEO_MUTE = 0x2002;    //8194 摄像头关
        public const int MSG_Socket_VOICE_DEMUTE = 0x2003;  //8195 麦克风开
        public const int MSG_Socket_VIDEO_DEMUTE = 0x2004;  //8196 摄像头开
        public const int MSG_Socket_VOICE_RECOGNIZE = 0x2006; //8198 语音识别
        public const int MSG_Socket_PAUSE_COURT = 0x2007;     //8199 
        public const int MSG_Socket_RESUME_COURT = 0x2008;    //8200
        public const int MSG_Socket_NetworkDisconnected = 0x2009;    //8201
        /// <summary>
        /// After 0x2009, which is 8201, the literal 0x2010 is 8208, so 8202 to 8207 are not
        /// assigned.
        /// </summary>
        public const int MSG_Socket_JUDGE_DISCONNECT = 0x2010;   //8208
        public const int MSG_Socket_JUDGE_FACE_VERIFIED = 0x2011; //8209
        public const int MSG_Socket_JUDGE_SIGNATURE_SIGN = 0x2012; //8210
        public const int MSG_Socket_QUIT_COURT = 0x2013; //8211 
        public const int MSG_Socket_ATTESTOR_QUIT = 0x2014;//8212
        public const int MSG_Socket_SHARE_NOTE = 0x2015; // 8213
        public const int MSG_Socket_REPLY_SHARE_APPLY = 0x2016;// 8214
        public const int MSG_Socket_JUDGE_CALL_ATTESTOR = 0x2017;// 8215  法官呼叫当事人
        public const int MSG_Socket_END_SCREEN_SHARE = 0x2018;//8216
        public const int MSG_Socket_All_VOICE_MUTE = 0x2019;  //8217 麦克风全体闭麦
        /// <summary>
        /// Likewise 0x2019 is 8217 and 0x2020 is 8224, leaving 8218 to 8223 unassigned.
        /// </summary>
        public const int MSG_Socket_All_VIDEO_MUTE = 0x2020;  //8224 摄像头全体关
        public const int MSG_Socket_All_VOICE_DEMUTE = 0x2021; //8225 麦克风全体开
        public const int MSG_Socket_All_VIDEO_DEMUTE = 0x2022; //8226 摄像头全体开
        /// <summary>
        /// 8227 is 0x2023, between the 0x2022 all-camera code and the meeting-info code.
        /// </summary>
        public const int MsgSocketJudgeOnline = 8227;

        /// <summary>
        /// 8228 is 0x2024, one above the judge-online code 8227.
        /// </summary>
        public const int MsgSocketMeetingInfoChange = 8228;//8228
    }
}
