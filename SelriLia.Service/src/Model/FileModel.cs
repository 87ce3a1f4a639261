using SelriLia.Service.Enums;
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    /// <summary>
    /// Upload and listing record. Status and Process hold the codes 0, 1 and 2 as strings, so
    /// compare them as text, for example "1", not as numbers.
    /// </summary>
    public class FileModel
    {
        /// <summary>
        /// 群组ID
        /// </summary>
        public string GroupId
        {
            get;
            set;
        }

        /// <summary>
        /// 文件拥有者成员ID
        /// </summary>
        public string MemberId
        {
            get;
            set;
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 文件后缀
        /// </summary>
        public string Suffix
        {
            get;
            set;
        }

        /// <summary>
        /// 文件归属
        /// </summary>
        public AscriptionEnum Ascription
        {
            // A numeric JSON value binds to the enum member with that number.
            get;
            set;
        }

        /// <summary>
        /// 文件大小（字节）
        /// </summary>
        public long Size
        {
            get;
            set;
        }

        /// <summary>
        /// 文件状态(0：待审核、1：审核通过、2：退回)
        /// </summary>
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// 原文件地址
        /// </summary>
        public string OriginalFileUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 文件存储ID
        /// </summary>
        public string StorageId
        {
            get;
            set;
        }

        /// <summary>
        /// 文件图片集合
        /// </summary>
        public List<ImageModel> Images
        {
            // Images has no initializer, so it is null unless the response fills it. Check before
            // indexing.
            get;
            set;
        }

        /// <summary>
        /// 转换进度(0：处理中、1：处理成功、2：处理失败)
        /// </summary>
        public string Process
        {
            get;
            set;
        }

        /// <summary>
        /// 上传时间
        /// </summary>
        public long Time
        {
            get;
            set;
        }

        /// <summary>
        /// 上传来源(0：参会者 1：电子卷宗 2：开庭书 3：笔录)
        /// </summary>
        public int Source
        {
            // Source is a plain int here, while UploadFile takes SourceEnum. Match the listed
            // codes against it.
            get;
            set;
        }

        /// <summary>
        /// 上传文件ID
        /// </summary>
        public string UploadFileId
        {
            get;
            set;
        }

        /// <summary>
        /// 基础附件文件地址
        /// </summary>
        public string BasicFileUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 上传时文件名
        /// </summary>
        public string UploadName
        {
            get;
            set;
        }
    }
}
