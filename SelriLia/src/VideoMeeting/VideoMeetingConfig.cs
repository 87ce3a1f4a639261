/*
 * Holds the fixed button captions of the meeting window and the WPF pack URIs of the images for
 * those buttons in their normal and disabled looks, plus two layout numbers. A second class holds
 * two more image paths as static fields instead of constants. Captions come in sets for one
 * button's states, such as the start, finish, pause and resume texts. Images come in pairs per
 * button, with an extra "new" image for the file-upload and chat buttons.
 */
namespace SelriLia.VideoMeeting
{
    /// <summary>
    /// 会议界面的相关配置
    /// </summary>
    class VideoMeetingConfig
    {
        //开始会议按钮状态
        public const string STR_START_meeting = "开始会议";  //会议未开始
        public const string STR_FINISH_meeting = "结束会议";  //开始了
        public const string STR_PAUSE_meeting = "暂停会议"; //暂停了
        public const string STR_RESUME_meeting = "继续会议";

        public const string STR_SCREENSHARE = "共享";//当共享文件时在视频上显示的flag
        /// <summary>
        /// Texts for the screen-share button: its idle caption, the caption while a request is
        /// pending, and the caption while sharing.
        /// </summary>
        public const string STR_BTN_SCREENSHARE = "示证";
        public const string STR_BTN_SCREENSHARE_APPLY = "申请中";
        public const string STR_BTN_STOP_SCREENSHARE = "结束示证";

        //静音状态
        public const string STR_MIC_MUTE = "静音";
        public const string STR_MIC_DEMUTE = "取消静音";
        public const string STR_CAMERA_MUTE = "关闭摄像头";
        public const string STR_CAMERA_DEMUTE = "打开摄像头";

        public const string STR_QUIT_COURT = "退出法庭？";

        /// <summary>
        /// Every path below is a WPF pack URI that resolves against resources built into the
        /// application assembly. The image file must be included as a resource at that path, or
        /// loading it will fail.
        /// </summary>
        public const string PIC_USERLIST_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_userlist_normal.png";
        public const string PIC_USERLIST_DISABLE = @"pack://application:,,,/skin/meetingRoom/button_userlist_disable.png";

        public const string PIC_FILEUPLOAD_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_fileupload_normal.png";
        /// <summary>
        /// A second normal image for the same button, kept apart from the plain normal image.
        /// </summary>
        public const string PIC_FILEUPLOAD_NEW_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_fileupload_new_normal.png";
        public const string PIC_FILEUPLOAD_DISABLE = @"pack://application:,,,/skin/meetingRoom/button_fileupload_disable.png";

        public const string PIC_RECORDING_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_recording_normal.png";
        public const string PIC_RECORDING_DISABLE = @"pack://application:,,,/skin/meetingRoom/button_recording_disable.png";

        public const string PIC_SCREENSHARE_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_screenshare_normal.png";
        public const string PIC_SCREENSHARE_DISABLE = @"pack://application:,,,/skin/meetingRoom/button_screenshare_disable.png";
        public const string PIC_VIEWRECORD_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_viewrecord_normal.png";
        public const string PIC_VIEWRECORD_DISABLE = @"pack://application:,,,/skin/meetingRoom/button_viewrecord_disable.png";

        public const string PIC_CHAT_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_chat_normal.png";
        public const string PIC_CHAT_NEW_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_chat_new_normal.png";
        public const string PIC_CHAT_DISABLE = @"pack://application:,,,/skin/meetingRoom/button_chat_disable.png";

        /// <summary>
        /// The mediation button points at the same image files as the chat button.
        /// </summary>
        public const string PIC_MEDIATION_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_chat_normal.png";
        public const string PIC_MEDIATION_DISABLE = @"pack://application:,,,/skin/meetingRoom/button_chat_disable.png";

        public const string PIC_USERADD_NORMAL = @"pack://application:,,,/skin/meetingRoom/button_useradd_normal.png";
        public const string PIC_USERADD_DISABLE = @"pack://application:,,,/skin/meetingRoom/button_useradd_disable.png";

        public const string PIC_MIC_MUTE = @"pack://application:,,,/skin/meetingRoom/button_mic_mute.png";
        public const string PIC_MIC_DEMUTE = @"pack://application:,,,/skin/meetingRoom/button_mic_demute.png";
        public const string PIC_CAMERA_MUTE = @"pack://application:,,,/skin/meetingRoom/button_camera_mute.png";
        public const string PIC_CAMERA_DEMUTE = @"pack://application:,,,/skin/MeetingRoom/button_camera_demute.png";

        public const string PIC_ONLINE = @"pack://application:,,,/skin/MeetingRoom/online.png";
        //视频窗口预留的数量
        public const int COUNT_VIDEO_WINDOW_RESERVED = 10;

        //左右两侧窗口的宽度
        public const int BOTTOM_GRID_WIDTH = 60;
    }

    /// <summary>
    /// These fields are static but not const or readonly, so any code can reassign them at runtime.
    /// The const values above are instead fixed into callers at compile time.
    /// </summary>
    class VideomeetingSource
    {
        /// <summary>
        /// Enable and disable images for the same camera-evidence control.
        /// </summary>
        public static string IMAGE_CAMERA_EVIDENCE_ENABLE = @"pack://application:,,,/skin/MeetingRoom/camera_evidence_enable.png";
        public static string IMAGE_CAMERA_EVIDENCE_DISENABLE = @"pack://application:,,,/skin/MeetingRoom/camera_evidence_disenable.png";
    }
}
