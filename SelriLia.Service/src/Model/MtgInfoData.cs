/*
 * Session record in MeetingsModel.ReserveList, with properties for ids, times, status, video
 * group, participants, devices and clerks. The lists and AinemoMeta have no initializers, so they
 * are null when the response omits them and need a check before enumeration. ReserveListInfo holds
 * similar data as fields, with lowercase names and its own participant type.
 */
using System;
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    public class MtgInfoData
    {
        /// <summary>
        /// 会话编号
        /// </summary>
        public String ReserveId
        {
            get;
            set;
        }


        /// <summary>
        /// C# 开庭类型
        /// </summary>
        public String reserveType {
            // Declared lowercase, unlike most properties here.
            get;
            set;
        }


        /// <summary>
        /// 会话名称
        /// </summary>
        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// 会话内容
        /// </summary>
        public String Content
        {
            get;
            set;
        }

        /// <summary>
        /// 开始时间（时间戳）
        /// </summary>
        public long StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// 结束时间（时间戳）
        /// </summary>
        public long EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 会话状态(-2：已取消、-1：未开启、0：进行中、1：暂停中、2：已结束)
        /// </summary>
        public int Status
        {
            get;
            set;
        }

        /// <summary>
        /// Lowercase name with no attribute; binds to a "court" key.
        /// </summary>
        public String court
        {
            get;
            set;
        }

        /// <summary>
        /// 会话视频编组信息
        /// </summary>
        public Meta AinemoMeta
        {
            get;
            set;
        }

        /// <summary>
        /// 参会者信息
        /// </summary>
        public List<Participant> Participants
        {
            get;
            set;
        }

        /// <summary>
        /// Uses the same Devices type that ReserveListInfo.devices holds.
        /// </summary>
        public List<Devices> Devices {
            get;
            set;
        }

        /// <summary>
        /// Null when absent, unlike ReserveListInfo.clerk.
        /// </summary>
        public List<ClerkInfo> Clerk { get; set; }
    }
}
