/*
 * Field-based reserve record in MtgListInfo.reserveList, with nested video group, jury, clerk,
 * device and participant types. Lists and strings start filled with empty values, so a missing key
 * yields an empty list or "".
 */
using System;
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    public class ReserveListInfo
    {

        /// <summary>
        /// Only this reference field has no initializer, so it stays null when absent.
        /// </summary>
        public AinemoMetaData ainemoMeta;
        public List<JuryInfo> jury  = new List<JuryInfo>();
        public List<ClerkInfo> clerk = new List<ClerkInfo>();

        public List<Devices> devices = new List<Devices>();

        public string encryptionCourt = "";

        public string reserveId = "";
        public string name = "";
        public string content = "";

        public string court = "";
        public string site = "";

        /// <summary>
        /// Both times default to 0.
        /// </summary>
        public long starttime = 0;
        public long endtime = 0;

        public int status = 0;

        public string ajbs = "";

        public string reserveType = "";

        public string eleDossierUrl = "";

        /// <summary>
        /// Uses ParticipantInfo, not the Participant type of MtgInfoData.
        /// </summary>
        public List<ParticipantInfo> participants = new List<ParticipantInfo>();


    }

    public class ParticipantInfo
    {
        /// <summary>
        /// No initializer; null unless the response includes it.
        /// </summary>
        public ParticipantMetaInfo participantMetaList;

        public string birthday = "";
        public string address = "";
        public string reserveId = "";
        public string sex = "";
        public string idNumber = "";
        public string title = "";
        public string faceUrl = "";
        public string phone = "";
        public string titleNumber = "";
        public string name = "";
        public string company = "";
        public string id = "";
        public String mark = "";
        /// <summary>
        /// A field Participant does not have.
        /// </summary>
        public String workCode = "";

        public int titleGroup = 0;

        public string participantOrder = "";

    }

    public class ParticipantMetaInfo
    {
        /// <summary>
        /// Only the virtual number is kept here.
        /// </summary>
        public string VirtualNumber = "";
    }

    public class AinemoMetaData
    {
        public string ainemoNumber = "";

        public string ainemoPassword = "";
    }

    public class JuryInfo
    {
        /// <summary>
        /// Only id defaults to empty; the other strings start null and juryOrder at 0.
        /// </summary>
        public string id { get; set; } = "";
        public string juryReserveId { get; set; }

        public String juryName { get; set; }

        public String juryMark { get; set; }

        public String juryId { get; set; }

        public String juryTitle { get; set; }

        public int juryOrder { get; set; }

        /// <summary>
        /// Phone appears here but not in ClerkInfo.
        /// </summary>
        public String juryPhone { get; set; }
    }
}
