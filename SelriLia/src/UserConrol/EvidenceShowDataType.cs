namespace SelriLia.src.Evidence
{
    /// <summary>
    /// 证据查看器（MultipleFilePlayer）的显示面板
    /// </summary>
    public enum EvidenceShowDataType
    {
        Pdf,
        Xps,
        Music,
        Video,
        Image
    }
}
