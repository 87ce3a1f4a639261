/*
 * Defines integer message type codes. OperationNoticeType holds two user notice codes, while
 * OperationType gives each message category START and END bounds; as declared, these category
 * ranges do not overlap and run from 101 up to 900.
 */
namespace SelriLia.OperationMonitor
{
    /// <summary>
    /// Define the JS Operation type.
    /// OperationNotice operation notice.
    /// </summary>
    /// 8100-900 为群发消息
    /// 8100-901 会议消息  
    /// 8100-902 小客户端消息推送
    /// 8100-903 portal端消息推送
    /// 8100-904 大客户端消息推送
    public class OperationNoticeType
    {        
        /// <summary>
        /// 120 lies inside the meeting control range of 101 to 121 declared below.
        /// </summary>
        public const int TYPE_USER_REMOVE = 120;         
        
        /// <summary>
        /// 121 equals TYPE_meetingCONTROL_END, the top of that same range.
        /// </summary>
        public const int TYPE_USER_INVITE = 121;         
     
    }    
  
    /// <summary>
    /// Define the JS Operation type.
    /// </summary>
    public class OperationType
    {
        public const int TYPE_FILE_START = 150;

        public const int TYPE_FILE_END = 154;

        public const int TYPE_meetingCONTROL_START = 101;

        public const int TYPE_meetingCONTROL_END = 121;

        public const int TYPE_SCREENSHARE_START = 140;

        public const int TYPE_SCREENSHARE_END = 142;

        public const int TYPE_CHAT_START = 170;

        public const int TYPE_CHAT_END = 179;

        public const int TYPE_MEDIATION_START = 160;

        public const int TYPE_MEDIATION_END = 169;

        public const int TYPE_USERINFO_CHANGE_START = 130;

        public const int TYPE_USERINFO_CHANGER_END = 139;

        public const int TYPE_meetingLIST_START = 200;

        public const int TYPE_meetingLIST_END = 210;

        public const int TYPE_OPERATION_NOTICE_START = 900;

        /// <summary>
        /// Start and end are both 900, so this category covers one value.
        /// </summary>
        public const int TYPE_OPERATION_NOTICE_END = 900;

        public const int TYPE_VOICERECOGNITION_START = 180;

        public const int TYPE_VOICERECOGNITION_END = 189;

        /// <summary>
        /// 143 to 144 sits directly after the screen share range that ends at 142.
        /// </summary>
        public const int TYPE_VOICERECOGNUTIONSWITCH_START = 143;

        public const int TYPE_VOICERECOGNUTIONSWITCH_END = 144;
    }
}
