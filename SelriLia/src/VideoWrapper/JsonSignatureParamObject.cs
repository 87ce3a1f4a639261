/*
 * Plain data shapes for signing a note and loading a note, all deriving from the empty
 * JsonParamObject base so they can be handled as one type. Each class holds only public fields or
 * auto-properties and has no logic. LoadNoteParamObject nests its own meeting and participant
 * classes beside the top-level NoteMeetingInfo and NoteMember.
 */
using System;
using System.Collections.Generic;

namespace SelriLia.VideoWrapper
{
	public class JsonParamObject
	{
	}

	public class NoteMeetingInfo
	{
		public string id;
		public string name;
	}

	public class NoteMember
	{
		public string id;
		public string title;
		public string name;
		public int signatureOrder { get; set; }
	}

	class JsonSignatureParamObject : JsonParamObject
    {
        public string groupId { get; set; }
        public List<String> managerIds;
        public SelriLia.Enum.MediationNoteType noteType;
        public NoteMember currentMember { get; set; }
        /// <summary>
        /// Id of the stored note; the signing QR code carries it.
        /// </summary>
        public string storageId;
	}

	class LoadNoteParamObject : JsonParamObject
    {
        public class MeetingInfo
        {
            public string id;
            public string name;
        }

        /// <summary>
        /// Has the same fields as NoteMember apart from signatureOrder.
        /// </summary>
        public class ParticipantInfo
        {
            public string id;
            public string title;
            public string name;
        }

        public MeetingInfo group;
        public string currentMemberId;
        public string managerId;
        public List<ParticipantInfo> members;
	}
}
