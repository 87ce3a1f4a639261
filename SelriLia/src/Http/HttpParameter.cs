using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using SelriLia.Enum;


namespace SelriLia.Http
{
    /// <summary>
    /// 文件上传请求过程中上传的状态
    /// </summary>
    public enum HttpEvidenceFileEventType
    {
        /// <summary>
        /// The order and meaning of these values are shared with the event handlers. Appending at
        /// the end keeps the existing integer values stable.
        /// </summary>
        STARTTransfer,//开始传输数据                        
        FINISHTransfer,//上传或下载完成                      
        BEGIN,//开始上传
        FILE,//文件上传成功
        ALLFILE,//所有文件上传成功
        END,//上传结束
        ERROR,//上传失败
        ERRORFILE,//文件保存服务器操作失败
        CANCELFILE,//文件取消上传或下载失败
        FINISHFILE,//文件完整上传失败
        ERRORUPLOAD,//上传请求失败
        ERRORDOWNLOAD,//下载请求失败
        TODAYLIMIT,  // 文件上传服务器时，判断客户端当中有效文件上传数量已达到上限。
        FILECANCEL,   // 客户端手动取消文件上传
    }

    /// <summary>
    /// 文件上传回调事件参数
    /// </summary>
    public class HttpEvidenceFileEventArgs
    {
        public HttpEvidenceFileEventType type;
        /// <summary>
        /// Both counts are longs, so files over 2 GB are reported correctly. nowBytes runs from 0
        /// up to totalBytes.
        /// </summary>
        public long totalBytes;
        public long nowBytes;
        /// <summary>
        /// A caller-defined object passed back unchanged with each event.
        /// </summary>
        public Object Tag;
    }

    public class UploadParameter
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 统计选项 
        /// </summary>
        public AscriptionType AscriptionType;

        /// <summary>
        /// 扩展参数 key value
        /// </summary>
        public Dictionary<string, string> DictionaryParameters ;

        /// <summary>
        /// Stays null unless the caller sets it.
        /// </summary>
        public List<string> RandomList; 

    }

}
