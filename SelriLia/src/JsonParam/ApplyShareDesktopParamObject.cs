/*
 * JsonParamObject body carrying a meeting ID and a participant ID, both empty strings by default.
 */
namespace SelriLia.JsonParam
{
	public class ApplyShareDesktopParamObject : JsonParamObject
	{
		//会议ID
        public string meetingId = "";

        //参会人ID
        public string participantId = "";
	}
}
