// Out of the build (see README): a UserManager member of another version that nothing calls;
// it drives VoiceManager, which this version does not hold.
namespace SelriLia.User
{
    internal partial class UserManager
    {
        //设置语音静音状态
        public void SetVoiceMuteState(string mark, bool isAudioMute)
        {
            // 设置语音静音时
            if (VoiceManager.GetInstance().IsThisMark(mark)) 
            {
                // The local flag changes only when the mark is this client's own voice mark. The
                // microphone is shut down or started to match it.
                isVoiceMute = isAudioMute;
                if (isAudioMute == true)
                {
                    VoiceManager.GetInstance().ShutdownMicManager();
                }
                else
                {
                    VoiceManager.GetInstance().StartupMicManager();
                }
            }

            // 自动控制播音按钮
            RoomUser roomUser = null;
            // The room list is updated for any matching mark, own or remote. An unchanged state
            // returns early.
            if (GetRoomUserByMark(mark, ref roomUser) == false || roomUser.isAudioMute == isAudioMute)
            {
                return;
            }

            roomUser.isAudioMute = isAudioMute;
        }
    }
}
