namespace SelriLia.JsonParam
{
	//操作确认通知
	public class OperationStatusNoticeParamObject : JsonParamObject
	{
		//会议ID
        public string meetingId = "";

        //参会人ID
        public string participantId = "";

		//操作行为，1=请求桌面共享，2=请求电子白板涂鸦
		public int operationType = 0;  

		//true同意, false拒绝
		public bool success = false; 
	}
}
