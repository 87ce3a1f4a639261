/*
 * Receives operation notifications as strings and passes them on. A call that supplies a type
 * hands the string to five deliver methods in a fixed order, each given the same type and text. A
 * call without a type parses the string as a voice-recognition JSON object and forwards it to the
 * voice-recognition deliverer under the operationType the object carries.
 */
namespace SelriLia.OperationMonitor
{
    internal partial class OperationInfoHandler
    {

        public bool ProcessData(int type, string strInfo)
        {
            OperationInfoDelivery(type, strInfo);
            // Reports success unconditionally, since none of the delivery steps returns a result.
            return true;
        }

        public bool ProcessData(string strInfo)
        {
            return VoiceRecognition(strInfo);
        }

        private void OperationInfoDelivery(int type, string strInfo)
        {
            //会议中主持人或普通成员语音关键词识别_匹配成功后的通知界面type：2014-01-03
            VoiceRecognitionDeliver(type, strInfo);

            //业务逻辑消息投递
            MediationInfoDeliver(type, strInfo);

            //会议控制信息状态通知界面
            meetingControlInfoDeliver(type, strInfo);

            //用户音视频等状态值变化信息发生改变后的通知界面 
            UserInfoChangeDeliver(type, strInfo);

            //会议中语音关键词识别开关通知界面type
            VoiceRecognitionSwitchDeliver(type, strInfo);

        }

        private void meetingControlInfoDeliver(int type, string strInfo)
        {
        }

        private void MediationInfoDeliver(int type, string strInfo)
        {
        }

        private void UserInfoChangeDeliver(int type, string strInfo)
        {
        }

        private void VoiceRecognitionDeliver(int type, string strInfo)
        {
        }

        private void VoiceRecognitionSwitchDeliver(int type, string strInfo)
        {
        }

        /// <summary>
        /// 不带类型的语音识别通知：类型取自通知本身
        /// </summary>
        private bool VoiceRecognition(string strInfo)
        {
            JsonParser.JsonVoiceRecognitionMonitorObject obj = new JsonParser.JsonVoiceRecognitionMonitorObject();
            // A parse failure and a missing data member both yield false; the null check also
            // keeps the operationType read below from dereferencing null.
            if (!obj.ParseObject(strInfo) || obj.data == null)
            {
                return false;
            }
            VoiceRecognitionDeliver(obj.data.operationType, strInfo);
            return true;
        }
    }
}
