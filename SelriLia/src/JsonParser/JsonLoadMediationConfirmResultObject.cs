/*
 * Reply to loading mediation confirmation results: Data holds an overall confirmStatus string plus
 * a list of ConfirmResult entries, each pairing a participantId with that participant's result
 * string. ParseObject delegates to JsonParserObject unchanged.
 */
using System.Collections.Generic;

namespace SelriLia.JsonParser
{
    internal class JsonLoadMediationConfirmResultObject : JsonParserObject
    {
        public JsonLoadMediationConfirmResultObject.MediationConfirmResultInfo Data;

        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }

        public class MediationConfirmResultInfo
        {
            /// <summary>确认阶段状态</summary>
            /// <![CDATA[<确认阶段状态>]]>
            public string confirmStatus;

            public List<JsonLoadMediationConfirmResultObject.ConfirmResult> confirmResult;

            /// <summary>
            /// The constructor sets nothing, so confirmStatus and confirmResult remain null until
            /// assigned.
            /// </summary>
            public MediationConfirmResultInfo()
            {
            }
        }

        public class ConfirmResult
        {
            /// <summary>与会方ID</summary>
            /// <![CDATA[<与会方ID>]]>
            public string participantId;

            /// <summary>参会方确认状态</summary>
            /// <![CDATA[<与会方确认状态>]]>
            public string result;
        }
    }
}
