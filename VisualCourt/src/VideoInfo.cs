/*
 * Settings sent to the background service in the OPEN message, plus the message codes and pixel
 * formats that both sides share.
 */
namespace VisualCourt
{
    public class VideoInfo
    {
        public VideoInfo()
        {
            
        }
        public string CameraUrl { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public VIDEO_FORMAT Format { get; set; }

        public string BackImg { get; set; }
        /// <summary>
        /// 预览队列数
        /// </summary>
        public int ThreadSize { get; set; } = 2;

        public bool IsDebug { get; set; }
    }    
    public enum MsgType
    {
        RGBData = 1,
        YUVData = 2,
        /// <summary>
        /// Codes above 2000 are errors, which WebSocket_OnMessage passes to OnError.
        /// </summary>
        OPEN = 1000,
        CLOSE =1100,
        OPEN_ERROR = 2001,
        CLOSE_ERROR = 2101
    }
    public enum VIDEO_FORMAT
    {
        DEFAULT = 0,
        NV12 = 1,
        YUY2 = 2
    }
}
