namespace BelsaRia
{
    /// <summary>
    /// 更新状态
    /// </summary>
    public enum UpdateStatusType
    {
        Ready,
        Running,
        End
    }
}
