/*
 * Holds meeting state fields and a token-invalid event. The event's add and remove accessors
 * combine delegates into tokenInvalidHandlers under a lock on the instance. MuteVoice returns
 * false with no other effect.
 */
using SelriLia.Meeting;
using log4net;
using System.Windows.Forms;
using System.Windows;
using SelriLia.JsonParser;

namespace SelriLia.VideoWrapper
{
    class VideoMeetingManager
    {
        public delegate void TokenInvalidEvent();

        public event TokenInvalidEvent TokeninvalidEvent
        {
            add
            {
                // The lock keeps concurrent subscribe and unsubscribe calls from losing each
                // other's delegate when both combine the same field.
                lock (this)
                {
                    tokenInvalidHandlers += value;
                }
            }
            remove
            {
                lock (this)
                {
                    tokenInvalidHandlers -= value;
                }
            }
        }
        MeetingInfoManager mtgInfoManager = null;

        public JsonJoinMeetingObject meetingInfo = null;
        static volatile VideoMeetingManager _instance;
        static readonly object _lockHelper = new object();

        TokenInvalidEvent tokenInvalidHandlers = null;

        public VideoMeetingManager()
        {
        }

        public bool MuteVoice()
        {
            return false;
        }
    }
}
