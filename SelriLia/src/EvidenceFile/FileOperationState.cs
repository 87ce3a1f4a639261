namespace SelriLia.EvidenceFile
{
    /// <summary>
    /// 证据文件的缓存（下载）状态
    /// </summary>
    public enum FileOperationState
    {
        None,
        FileState_Downloading,
        FileState_DownloadOK,
        FileState_DownloadFailed
    }
}
