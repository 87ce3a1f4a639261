/*
 * JsonParamObject body with meetingId and participantId strings, both empty until set.
 */
namespace SelriLia.JsonParam
{
	//参会人退出会议
	public class HangupParamObject : JsonParamObject
	{
        public string meetingId = "";
        public string participantId = "";
	}
}
