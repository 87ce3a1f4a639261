/*
 * Video group number and password kept as strings in MtgInfoData.AinemoMeta.
 */
using System;

namespace SelriLia.Service.Model
{
    public class Meta
    {
        /// <summary>
        /// 视频编组号
        /// </summary>
        public String AinemoNumber
        {
            get;
            set;
        }

        /// <summary>
        /// 视频编组密码
        /// </summary>
        public String AinemoPassword
        {
            get;
            set;
        }
    }
}
