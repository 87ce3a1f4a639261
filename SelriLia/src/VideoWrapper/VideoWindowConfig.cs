/*
 * Fixed captions for video tiles in device mode and closed-camera mode.
 */
namespace SelriLia.VideoWrapper
{
    public class VideoWindowConfig
    {
        public const string STR_CONTENT_NEMO_DEVICE = "小鱼设备";
        public const string STR_CONTENT_VIDEO_MUTE = "摄像头关闭";
    }
}
