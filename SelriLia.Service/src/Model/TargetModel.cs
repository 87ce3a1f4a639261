/*
 * File storage id and page index that an annotation targets.
 */
namespace SelriLia.Service.Model
{
    public class TargetModel
    {
        /// <summary>
        /// 文件存储ID
        /// </summary>
        public string StorageId
        {
            get;
            set;
        }

        /// <summary>
        /// 图片第几页
        /// </summary>
        public int ImageIndex
        {
            get;
            set;
        }
    }
}
