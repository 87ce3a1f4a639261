/*
 * Request body for adding participants to a meeting. Each UserAddInfo starts with role
 * "participant" and isJoin 1, so callers set only the fields that differ.
 */
using System.Collections.Generic;

namespace SelriLia.JsonParam
{
	public class AddParticipantsParamObject : JsonParamObject
	{
		//会议ID
        public string meetingId = "";

		//添加参会人列表
		public List<UserAddInfo> participants = new List<UserAddInfo>();

        public class UserAddInfo
        {
            /// <summary>
            /// The constructor body runs after the field initializers, so role and isJoin end up as
            /// "participant" and 1, not as empty and 0.
            /// </summary>
            public UserAddInfo()
            {
                role = "participant";
                isJoin = 1;
            }

            //参会人ID
            public string participantId = "";

            //title
            public string title = "";

            //姓名
            public string name = "";

            //角色
            public string role = ""; //host-主持人, participant-参会人(默认)

            //手机号
            public string phone = "";

            //身份证号
            public string identityNumber = "";

            //序号
            public int order = 0;

            //是否立即加入会议
            public int isJoin = 0;	//1-立即加入(默认),2-暂不加入
        }
	}
}
