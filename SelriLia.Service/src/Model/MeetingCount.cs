/*
 * Holds the total count in MeetingsModel.Page.
 */
namespace SelriLia.Service.Model
{
    public class MeetingCount
    {
        /// <summary>
        /// 总数
        /// </summary>
        public int TotalCount
        {
            get;
            set;
        }
    }
}
