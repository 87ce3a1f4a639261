/*
 * MeetingPauseTimeModel is the GetPauseMeetingTime result; its ints default to 0 and
 * PauseStartTime to null.
 */
using Newtonsoft.Json;

namespace SelriLia.Service.Model
{
    public class MeetingStartTimeModel
    {
        public int ContinueDuration; 
    }

    public class MeetingPauseTimeModel
    {
        public int IsSetPauseDuration ;
        //剩余
        public int RemainDuration;
        //开始暂停时间
        public string PauseStartTime;
        public int Duration;
    }

   
}
