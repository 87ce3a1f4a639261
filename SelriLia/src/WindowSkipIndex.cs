namespace SelriLia
{
    /// <summary>
    /// 跳转的目标窗口
    /// </summary>
    public enum WindowSkipIndex
    {
        PictureWindow,
        GuideWindow
    }
}
