/*
 * Carries an agree flag plus meeting and participant IDs; agree defaults to false.
 */
namespace SelriLia.JsonParam
{
	public class ReplyShareDesktopParamObject : JsonParamObject
	{
		//true同意, false否决
		public bool agree; 

		//会议ID
        public string meetingId = "";

        //参会人ID
        public string participantId = "";
	}
}
