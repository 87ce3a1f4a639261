/*
 * JsonParamObject holding meetingId and participantId strings, both empty until assigned.
 */
namespace SelriLia.JsonParam
{
	//邀请参会人加入会议
	public class MakeCallParamObject : JsonParamObject
	{
        public string meetingId = "";
		public string participantId = "";
	}
}
