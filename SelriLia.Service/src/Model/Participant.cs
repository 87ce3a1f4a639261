/*
 * Participant entry inside MtgInfoData.Participants, mostly personal details as strings plus a
 * role group and device state. Every property starts null or 0; no defaults are set.
 */
using System;

namespace SelriLia.Service.Model
{
    public class Participant
    {
        /// <summary>
        /// 参会者、参会者成功记录ID
        /// </summary>
        public String Id
        {
            get;
            set;
        }

        /// <summary>
        /// 参会者官衔角色组
        /// </summary>
        public int TitleGroup
        {
            // Role group as an int, while Title is text; 0 when absent.
            get;
            set;
        }

        /// <summary>
        /// 参会者官衔角色（需要桌牌显示的其他无名称角色）
        /// </summary>
        public String Title
        {
            get;
            set;
        }

        /// <summary>
        /// Lowercase name with no comment; holds a second title string beside Title.
        /// </summary>
        public String enTitle
        {
            get;
            set;
        }

        /// <summary>
        /// 参会者官衔角色属于员额检察官
        /// </summary>
        public String TitleNumber
        {
            // Kept as a string, not a number.
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public String Mark
        {
            get;
            set;
        }

        /// <summary>
        /// 成员姓名
        /// </summary>
        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// 手机号
        /// </summary>
        public String Phone
        {
            get;
            set;
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        public String IdNumber
        {
            get;
            set;
        }

        /// <summary>
        /// 性别
        /// </summary>
        public String Sex
        {
            get;
            set;
        }

        /// <summary>
        /// 头像地址
        /// </summary>
        public String FaceUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 家庭地址
        /// </summary>
        public String Address
        {
            get;
            set;
        }

        /// <summary>
        /// 生日
        /// </summary>
        public String Birthday
        {
            get;
            set;
        }

        /// <summary>
        /// 工作单位/公司
        /// </summary>
        public string Company
        {
            get;
            set;
        }

        /// <summary>
        /// A string, so ordering by it compares text: "10" comes before "2".
        /// </summary>
        public string ParticipantOrder
        {
            get;
            set;
        }

        /// <summary>
        /// 设备状态信息
        /// </summary>
        public MetaList ParticipantMetaList
        {
            // Null when the response lacks device state; check before reading MuteStatus or
            // ConnectStatus.
            get;
            set;
        }
    }
}
