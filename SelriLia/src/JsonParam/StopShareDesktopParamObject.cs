/*
 * JsonParamObject holding meetingId and participantId strings, each empty by default.
 */
namespace SelriLia.JsonParam
{
	//请求停止桌面共享
	public class StopShareDesktopParamObject : JsonParamObject
	{
		//会议ID
        public string meetingId = "";

        public string participantId = "";
	}
}
