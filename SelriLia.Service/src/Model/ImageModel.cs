using System;

namespace SelriLia.Service.Model
{
    /// <summary>
    /// One page image of a file: an index and a URL, collected in FileModel.Images.
    /// </summary>
    public class ImageModel
    {
        /// <summary>
        /// 图片索引
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// 文件地址
        /// </summary>
        public string Url
        {
            get;
            set;
        }
    }
}
