/*
 * State snapshot from GetMeetingState: a list of key/value pairs, the same shape SetMeetingState
 * writes one pair at a time.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace SelriLia.Service.Model
{
    public class JsonMtgListInfo
    {
       public List<State> reserveStatus = new List<State>();
    }

    public class State
    {
        public string key = "";
        public string value = "";

    }

}
