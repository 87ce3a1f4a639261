/*
 * Turns the core REST client's meeting replies into typed results. Each method gets a raw JSON
 * string from CoreRestClient.Instance, deserializes it with Newtonsoft.Json and reduces it to a
 * trial-state object, a key-state list, a success flag or a participant-ID list. No method touches
 * instance state, so call order does not matter. Only GetTrialState catches exceptions; the others
 * let parsing errors reach the caller.
 */
using SelriLia.Enum;
using SelriLia.JsonParser;
using SelriLia.Rest;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SelriLia.Common;
using SelriLia.Protocol;

namespace SelriLia.Meeting
{
    class MeetingControl
    {
        private static volatile MeetingControl _instance;
        private static readonly object _lockHelper = new object();
        #region 试用时长（公有）
        /// <summary>
        /// 获取庭审试用时长
        /// </summary>
        /// <param name="reserveId">会议ID</param>
        /// <param name="reserveIdList">庭审会议ID列表</param>
        /// <returns></returns>
        public JsonTrialStateObjct GetTrialState(string reserveId, List<string> reserveIdList)
        {
            // Starts as a default instance so the failure branch and the catch path return an
            // object instead of null.
            JsonTrialStateObjct trialState = new JsonTrialStateObjct();
            try
            {
                string state = CoreRestClient.Instance.GetTrialState(reserveId, reserveIdList);

                // Both the failure marker and a null reply mean no data; the warning carries
                // reserveId so the failed request can be matched in the log.
                if (state == Constant.faliureStateMark || state == null)
                {
                    App.WriteLog.Warn("GetTrialState请求为空" + "@reserveId:" + reserveId);
                    return trialState;
                }
                else
                {
                    trialState = JsonConvert.DeserializeObject<JsonTrialStateObjct>(state);
                    
                }

                // Reached only after parsing succeeds, so only good replies are logged raw; a
                // parse exception jumps straight to the catch.
                App.WriteLog.Debug("GetTrialState():" + state);
            }
            catch (Exception ex)
            {
                // REST and parsing exceptions are logged and swallowed, so a caller gets the
                // default object, not an exception.
                App.WriteLog.Error("GetTrialState has exception: msg = " + ex.Message);
            }
            return trialState;
        }
        #endregion 

        #region 获取会议会控状态
        /// <summary>
        /// 获取会议会控状态
        /// </summary>
        /// <param name="reserveId"></param>
        /// <returns>
        /// {
        ///"state": 1,
        ///["key":"ALLAUDIOMUTE", "value": 0] 0:关闭  1:开启
        ///}
        /// </returns>
        public List<KeyState> GetMeetingState(string reserveId)
        {
            string jsonStr = CoreRestClient.Instance.GetMeetingState(reserveId);
            if (jsonStr != null)
            {
                JsonMeetingState meetingState = JsonConvert.DeserializeObject<JsonMeetingState>(jsonStr);

                // Key states come back only on Success; Failure and any other state fall through
                // to the same null as a missing reply.
                switch (meetingState.state)
                {
                    case SuccessOrFailState.Success:
                        return meetingState.keystates;
                    case SuccessOrFailState.Failure:
                        break;
                    default:
                        break;
                }
            }
            return null;
        }
        #endregion

        #region 设置在线状态
        /// <summary>
        /// 设置在线状态
        /// </summary>
        /// <param name="reserveId">会议ID</param>
        /// <param name="mark">入会时使用账号的唯一标识,收到消息时比较此标识是否同当前用户一致</param>
        /// <returns></returns>
        public async Task<bool> SetLoginStatus(string reserveId, string mark)
        {
            string jsonStr = await CoreRestClient.Instance.SetLoginStatus(reserveId, "1", mark);
            if (jsonStr != null)
            {
                JsonSamisaStateObject meetingState = JsonConvert.DeserializeObject<JsonSamisaStateObject>(jsonStr);
                // Only Success gives true; Failure, unknown states and a null reply all give
                // false.
                switch (meetingState.state)
                {
                    case SuccessOrFailState.Success:
                        return true;
                    case SuccessOrFailState.Failure:
                        break;
                    default:
                        break;
                }

            }
            return false;
        }
        #endregion

        #region 获取参会终端Id列表

        public async Task<List<string>> GetParticipantIdList(string reserveId, SaveStateType type = SaveStateType.MeetingStateSave)
        {
            // Created first so that a null reply, or one without participants, yields an empty
            // list rather than null.
            List<string> idList = new List<string>();
            string json = await CoreRestClient.Instance.GetParticipantList(reserveId);
            if (json != null)
            {
                JsonPartiipantList meetingParticipantObj = JsonConvert.DeserializeObject<JsonPartiipantList>(json);
                if (meetingParticipantObj != null && meetingParticipantObj.participants != null)
                {
                    // IDs keep the reply's order; duplicates and null partid values are added as
                    // they are.
                    foreach (Participant par in meetingParticipantObj.participants)
                    {
                        idList.Add(par.partid);
                    }
                }
            }
            return idList;
        }
        #endregion
    }
}
