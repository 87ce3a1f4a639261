/*
 * Holds process-wide meeting flags in static fields. Some fields are public, and others are
 * wrapped by properties that read and write the same field, so every caller shares one state with
 * no locking.
 */
namespace SelriLia.VideoMeeting
{
    class VideoMeetingStatus
    {
        /// 通知上层要共享屏幕
        public static bool isScreenShare = false;

         /// <summary>
         /// Private, and read and written only through IsScreenShareEnable.
         /// </summary>
         static bool isScreenShareEnable=false;

         /// 是否禁止屏幕共享
         public static bool isMeetingShield = false;

         /// 收到主持人邀请共享屏幕的标志
         public static bool isInvite = false;

         /// “申请共享屏幕”的标志
         public static bool isScreenShareApply = false;

         /// 是否有新聊天消息的标志
         static bool isHaveNewChatMsg;
         public static bool IsHaveNewChatMsg
         {
             get { return VideoMeetingStatus.isHaveNewChatMsg; }
             set { VideoMeetingStatus.isHaveNewChatMsg = value; }
         }

         /// 是否有新文件上传的标志
         static bool isHaveNewFileUpload;
         public static bool IsHaveNewFileUpload
         {
             get { return VideoMeetingStatus.isHaveNewFileUpload; }
             set { VideoMeetingStatus.isHaveNewFileUpload = value; }
         }

         public static bool IsScreenShareEnable
         {
             get { return VideoMeetingStatus.isScreenShareEnable; }
             set { VideoMeetingStatus.isScreenShareEnable = value; }
         }

         /// 麦克风静音标志
         static bool isMicMute;
         public static bool IsMicMute
         {
             get { return VideoMeetingStatus.isMicMute; }
             set { VideoMeetingStatus.isMicMute = value; }
         }

         /// 摄像头静音标志
         static bool isCameraMute;
         public static bool IsCameraMute
         {
             get { return VideoMeetingStatus.isCameraMute; }
             set { VideoMeetingStatus.isCameraMute = value; }
         }

         /// 重新开始摄像头标志
         public static bool isVideoMute = false;

         /// <summary>
         /// Backs IsReloadmeetingInfo, and InitStatus does not clear it.
         /// </summary>
         static bool isReloadMeetingInfo;
         public static bool IsReloadmeetingInfo
         {
             get { return VideoMeetingStatus.isReloadMeetingInfo; }
             set { VideoMeetingStatus.isReloadMeetingInfo = value; }
         }

         /// <summary>
         /// Backs IsNeedGetCamera4Element. It defaults to false, and InitStatus resets it.
         /// </summary>
         static bool isNeedGetCamera4Element;
         public static bool IsNeedGetCamera4Element
         {
             get { return VideoMeetingStatus.isNeedGetCamera4Element; }
             set { VideoMeetingStatus.isNeedGetCamera4Element = value; }
         }
         /// <summary>
         /// Clears only the new-chat-message and camera flags. The screen-share, mute, file-upload
         /// and reload flags keep their current values, so callers must reset those separately if
         /// needed.
         /// </summary>
         public static void InitStatus()
         {
             isHaveNewChatMsg = false;
             isNeedGetCamera4Element = false;
         }
    }
}
