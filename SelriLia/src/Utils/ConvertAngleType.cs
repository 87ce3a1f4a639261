namespace SelriLia.src.Utils
{
    /// <summary>
    /// 旋转角度；按声明顺序的序号发送
    /// </summary>
    public enum ConvertAngleType
    {
        ANGLE_0,
        ANGLE_90,
        ANGLE_180,
        ANGLE_270
    }
}
