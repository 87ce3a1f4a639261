/*
 * Device state of a participant. Unset values are 0, which reads as unmuted and disconnected, and
 * matches neither screen code.
 */
namespace SelriLia.Service.Model
{
    public class MetaList
    {
        /// <summary>
        /// 语音静音(0：取消静音、1：静音)
        /// </summary>
        public int MuteStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 人员连接状态(0：断线、1：连接、2：登录)
        /// </summary>
        public int ConnectStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 大厅投影(1：开启 -1：未开启)
        /// </summary>
        public int ScreenStatus
        {
            get;
            set;
        }
    }
}
