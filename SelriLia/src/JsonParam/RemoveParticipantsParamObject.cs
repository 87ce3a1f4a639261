/*
 * Holds a meeting ID and a participants list that starts null, not as an empty list.
 */
using System.Collections.Generic;

namespace SelriLia.JsonParam
{
	public class RemoveParticipantsParamObject : JsonParamObject
	{
		//会议ID
        public string meetingId = "";

		public List<string> participants = null;
	}
}
