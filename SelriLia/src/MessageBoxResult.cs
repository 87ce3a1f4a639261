namespace SelriLia
{
    /// <summary>
    /// 提示框结果（在 SelriLia 命名空间内优先于 System.Windows.MessageBoxResult）
    /// </summary>
    public enum MessageBoxResult
    {
        None = 0,
        IDOK = 1,
        IDCANCEL = 2,
        IDYES = 6,
        IDNO = 7,
        No = IDNO
    }
}
