/*
 * GetMeetingInfo result: page total and reserve list, both pre-created so never null by default.
 */
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    public class ListPageInfo
    {
         public int totalCount = 0;
    }

    public class MtgListInfo
    {
        public ListPageInfo page = new ListPageInfo();
        public List<ReserveListInfo> reserveList = new List<ReserveListInfo>();
    }

}
