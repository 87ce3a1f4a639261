/*
 * Response type for court-discipline rules, holding a list of entries that each pair an index with
 * its text.
 */
using System.Collections.Generic;
using System.Windows.Threading;

namespace SelriLia.JsonParser
{
    //法庭纪律
    //response
    public class JsonLawDisciplineParserObject : JsonParser
    {

        public List<JsonLawdisciplineDate> data;

        public class JsonLawdisciplineDate
        {
            public int index;
            public string text;
        }

        /// <summary>
        /// Wraps the same entry type in a captions list, an alternative shape to the top-level data
        /// list.
        /// </summary>
        public class JsonLawdisciplineDateInfo
        {
            public List<JsonLawdisciplineDate> captions;
        }


    }
}
