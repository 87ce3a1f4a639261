using System.Collections.Generic;

namespace SelriLia.JsonParam
{
	//全员/指定人取消静音
	public class AudioDemuteParamObject : JsonParamObject
	{
		//会议ID
        public string meetingId = "";

		//不为空,则设置为指定参会人解除静音,否则为全员解除静音
		public List<string> participants = null;
	}
}
