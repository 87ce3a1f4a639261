/*
 * Group member with id, title, name and signature order. SignatureOrder is a string, so ordering
 * by it compares text: "10" sorts before "2".
 */
namespace SelriLia.Service.Model
{
    public class MemberModel
    {
        /// <summary>
        /// 成员ID
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// 称谓
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// 成员姓名
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        public string SignatureOrder
        {
            get;
            set;
        }
    }
}
