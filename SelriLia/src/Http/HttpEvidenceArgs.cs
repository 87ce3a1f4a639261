using SelriLia.Enum;

namespace SelriLia.Http
{
    /// <summary>
    /// 证据下载任务的附加数据（HttpEvidenceFileTaskInfo.Tag）
    /// </summary>
    internal class HttpEvidenceArgs
    {
        public AscriptionType Type;
        public string FilePath;
        public string ID;
        public object Data;
    }
}
