/*
 * Group id and name; OnlineRecordModel.Group holds one of these.
 */
namespace SelriLia.Service.Model
{
    public class GroupModel
    {
        /// <summary>
        /// 群组ID
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// 群组名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }
    }
}
