/*
 * Reply to loading mediation result options: Data carries two option lists, mediateCondition and
 * mediateResult, whose entries share one shape of code, text and a selected flag. ParseObject
 * delegates unchanged to JsonParserObject.
 */
using System.Collections.Generic;

namespace SelriLia.JsonParser
{
    internal class JsonLoadMediationResultOptionObject : JsonParserObject
    {
        public JsonLoadMediationResultOptionObject.MediationResultOption Data;

        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }

        public class MediationResultOption
        {
            /// <summary>. 裁决情况</summary>
            /// <![CDATA[<裁决情况>]]>
            public List<JsonLoadMediationResultOptionObject.MediationSituation> mediateCondition;

            /// <summary>. 裁决结果</summary>
            /// <![CDATA[<裁决结果>]]>
            public List<JsonLoadMediationResultOptionObject.MediationResult> mediateResult;
        }

        /// <summary>
        /// Entry type for mediateCondition; it has the same fields as MediationResult but is a
        /// separate type, so the two lists cannot hold each other's entries.
        /// </summary>
        public class MediationSituation
        {
            /// <summary>. 选项代码，保存时使用</summary>
            /// <![CDATA[<选项代码，保存时使用>]]>
            public string code;

            /// <summary>. 选项文本</summary>
            /// <![CDATA[<选项文本>]]>
            public string text;

            /// <summary>. 是否被选择，默认为False</summary>
            /// <![CDATA[<是否被选择，默认为false>]]>
            public bool selected;
        }

        /// <summary>
        /// Entry type for mediateResult; selected is a plain bool, so a newly created instance
        /// starts as false, and code is the value to send back when the choice is saved.
        /// </summary>
        public class MediationResult
        {
            /// <summary>. 选项代码，保存时使用</summary>
            /// <![CDATA[<选项代码，保存时使用>]]>
            public string code;

            /// <summary>. 选项文本</summary>
            /// <![CDATA[<选项文本>]]>
            public string text;

            /// <summary>. 是否被选择，默认为False</summary>
            /// <![CDATA[<是否被选择，默认为false>]]>
            public bool selected;
        }
    }
}
