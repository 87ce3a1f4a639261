using System.Collections.Generic;
using System.Linq;
using SelriLia.Meeting;
using SelriLia.Service.Model;
using SelriLia.User;
using ParticipantInfo = SelriLia.Service.Model.ParticipantInfo;

namespace SelriLia.MeetingList
{
    /// <summary>
    /// 进入会议前为当前用户补全会议信息：以列表中的会议为底，取议程详情中同一 reserveId 的条目，
    /// 当前用户是 VirtualNumber 等于登录账号的参会人（找不到时按身份证号）
    /// </summary>
    static class MeetingInitializer
    {
        public static MeetingInfo Build(MeetingInfo listInfo, MtgListInfo detail, string account, string idCard)
        {
            ReserveListInfo reserve = detail?.reserveList?.FirstOrDefault(x => x.reserveId == listInfo.ReserveId);
            if (reserve == null)
            {
                return null;
            }
            List<ParticipantInfo> participants = reserve.participants ?? new List<ParticipantInfo>();
            ParticipantInfo current = participants.FirstOrDefault(x => x.participantMetaList != null && x.participantMetaList.VirtualNumber == account)
                ?? participants.FirstOrDefault(x => !string.IsNullOrEmpty(idCard) && x.idNumber == idCard);
            if (current == null)
            {
                return null;
            }
            listInfo.MtgName = reserve.name;
            listInfo.MtgContent = reserve.content;
            listInfo.startTimeGMT = reserve.starttime;
            listInfo.endTimeGMT = reserve.endtime;
            listInfo.status = reserve.status;
            listInfo.currentId = current.id;
            listInfo.currentMark = current.mark;
            listInfo.currentName = current.name;
            listInfo.currentTitle = current.title;
            listInfo.currentGroup = current.titleGroup;
            int.TryParse(current.titleNumber, out listInfo.currentTitleNumber);
            int.TryParse(current.participantOrder, out listInfo.currentparticipantOrder);
            listInfo.currentUserDisName = current.name;
            if (reserve.ainemoMeta != null)
            {
                listInfo.PlatInfo = new MeetingInfo.PlatformInfo
                {
                    ainemoNumber = reserve.ainemoMeta.ainemoNumber,
                    ainemoPassword = reserve.ainemoMeta.ainemoPassword
                };
            }
            listInfo.ListRoomUser = participants.Select(p => new RoomUser
            {
                id = p.id,
                name = p.name,
                phone = p.phone,
                title = p.title,
                mark = p.mark,
                idNumber = p.idNumber,
                group = p.titleGroup,
                participantOrder = int.TryParse(p.participantOrder, out int order) ? order : 0,
                titleNumber = int.TryParse(p.titleNumber, out int number) ? number : 0,
                IsCurrent = p == current
            }).ToList();
            listInfo.accountNumber = participants.Where(p => p.participantMetaList != null).Select(p => p.participantMetaList.VirtualNumber).ToList();
            listInfo.Clerks = ToClerks(reserve.clerk);
            if (listInfo.SeriesCases == null)
            {
                listInfo.SeriesCases = new List<SeriesCase>();
            }
            return listInfo;
        }

        /// <summary>
        /// 002's clerks as the meeting info holds them
        /// </summary>
        public static List<src.Models.User.ClerkInfo> ToClerks(List<Service.Model.ClerkInfo> clerks)
        {
            return (clerks ?? new List<Service.Model.ClerkInfo>()).Select(c => new src.Models.User.ClerkInfo
            {
                juryReserveId = c.juryReserveId,
                juryName = c.juryName,
                juryId = c.juryId,
                juryTitle = c.juryTitle,
                juryMark = c.juryMark
            }).ToList();
        }
    }
}
