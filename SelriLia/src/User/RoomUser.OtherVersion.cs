// Out of the build (see README): a RoomUser member of another version that nothing calls; it
// reads JuryInfo fields (titleNumber, selfFlag, behavior, voiceEnable, videoEnable) that this
// version's JuryInfo does not have.
namespace SelriLia.User
{
    public partial class RoomUser
    {
        /// <summary>
        /// 庭审模式，设置人员 角色。
        /// </summary>
        public void SetUserInfo(SelriLia.JsonParser.JsonMeetingInfo.JuryInfo participant)
        {
            titleNumber = participant.titleNumber;
            IsCurrent = participant.selfFlag;
            // Behavior values other than 0 or 1 leave connection and mute state unchanged; only
            // titleNumber and IsCurrent are updated.
            if (participant.behavior == 0)  //0  结束
            {
                IsConnected = false;
                // Leaving the meeting forces both audio and video to muted regardless of their
                // prior state.
                IsVoiceMute = true;
                IsVideoMute = true;
            }
            else if (participant.behavior == 1)  //1  继续
            {
                IsConnected = true;
                // Enable flags are inverted into mute flags, e.g. voiceEnable true gives
                // IsVoiceMute false.
                IsVoiceMute = !participant.voiceEnable;
                IsVideoMute = !participant.videoEnable;
            }
        }
    }
}
