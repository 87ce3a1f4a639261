using System.Collections.Generic;

namespace SelriLia.JsonParam
{
	//邀请指定人入会
	public class InviteParticipantsParamObject : JsonParamObject
	{
		//会议ID
        public string meetingId = "";

		//不为空,则邀请指定的参会人
		public List<string> participants = null;
	}
}
