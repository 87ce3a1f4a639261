using System.Collections.Generic;

namespace SelriLia.JsonParam
{
	//全员/指定人静音
	public class AudioMuteParamObject : JsonParamObject
	{
		//会议ID
        public string meetingId = "";

		//不为空,则设置为指定参会人静音,否则为全员静音
		public List<string> participants = null;
	}
}
