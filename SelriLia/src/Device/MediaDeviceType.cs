namespace SelriLia.Enum
{
    /// <summary>
    /// Kind of media device; None means no device.
    /// </summary>
    public enum MediaDeviceType
    {
        None,
        /// <summary>
        /// 摄像头
        /// </summary>
        Camera,
        /// <summary>
        /// 麦克
        /// </summary>
        Microphone,
        /// <summary>
        /// 扬声器
        /// </summary>
        Speaker
    }
}
