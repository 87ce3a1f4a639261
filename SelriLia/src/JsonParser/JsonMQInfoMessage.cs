/*
 * Declares field-only classes for JSON payloads received from the message server (file operations,
 * screen sharing, meeting control, mediation, user info changes, status notices and voice
 * recognition), plus server connection settings and version data. Each monitor class derives from
 * JsonParserObject and exposes a data field typed as a subclass of OperationmeetingdInfo, so every
 * payload also carries an operationType. The nested "MonitorInfo" classes pair operationType with
 * the same payload under meetingd. The ParseObject overrides add nothing and pass the string
 * straight to the base parser.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SelriLia.JsonParser
{
    /// <summary>
    /// 消息服务器所有消息对象
    /// </summary>
    class JsonMQInfoObject : JsonParserObject
    {
        /// <summary>
        /// Holds the numeric message kind that marks which payload a message carries.
        /// </summary>
        public int type;
    }





    /// <summary>
    /// Its payload field is named Data with a capital letter, unlike the lower-case data used by
    /// the other monitor classes.
    /// </summary>
    class JsonOperationMonitorObject : JsonParserObject
    {
        public OperationMonitorInfo Data;


        /// <summary>
        /// Returns whatever the base parser returns, so success or failure is decided entirely by
        /// JsonParserObject.
        /// </summary>
        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }





        /// <summary>
        /// Unlike the other payloads, this one declares operationType itself rather than inheriting
        /// it from OperationmeetingdInfo.
        /// </summary>
        public class OperationMonitorInfo
        {
            public int operationType;
            public string meetingId;
            public string targetId;
        }
    }

    /// <summary>
    /// 操作类型监测基类
    /// </summary>
    class OperationmeetingdInfo
    {
        /// <summary>
        /// Shared by every "meetingdInfo" payload below, so operationType can be read from any data
        /// field without casting.
        /// </summary>
        public int operationType;
    }
    /// <summary>
    /// ainemoMQ文件操作标识符监控对象
    /// </summary>
    class JsonFileMonitorObject : JsonParserObject
    {
        /// <summary>
        /// Typed as the inner payload rather than the FileMonitorInfo wrapper, so file details sit
        /// directly under data.
        /// </summary>
        public FilemeetingdInfo data;

        public class FileMonitorInfo
        {
            public int operationType;
            public FilemeetingdInfo meetingd;
        }

        public class FilemeetingdInfo : OperationmeetingdInfo
        {
            public string fileId;
            public string originalFileName;
            public string changedFileName;
            public string uploaderId;
            public long uploadTime;
            public string uploaderName;
            public string downloadUrl;
            /// <summary>
            /// Being uint, the size cannot be negative and is limited to 4,294,967,295.
            /// </summary>
            public uint fileSize;
            public string suffix;
            public string status;


        }

        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }



    /// <summary>
    /// ainemoMQ屏幕共享请求监控对象
    /// </summary>
    class JsonScreenShareMonitorObject : JsonParserObject
    {
        /// <summary>
        /// No ParseObject override here, so parsing uses the inherited behaviour unchanged.
        /// </summary>
        public ScreenSharemeetingdInfo data;



        public class ScreenShareMonitorInfo
        {
            public int operationType;
            public ScreenSharemeetingdInfo meetingd;
        }

        public class ScreenSharemeetingdInfo : OperationmeetingdInfo
        {
            public string participantId;
            /// <summary>
            /// Carries the yes/no answer to a screen share request for participantId.
            /// </summary>
            public bool agree;
        }
    }

    class JsonmeetingControlMonitorObject : JsonParserObject
    {
        public meetingControlmeetingdInfo data;


        public class meetingControlMonitorInfo
        {
            public int operationType;


            public meetingControlmeetingdInfo meetingd;


        }

        public class meetingControlmeetingdInfo : OperationmeetingdInfo
        {
            public string participantId;


            /// <summary>
            /// Lets a single control message name several participants, next to the single
            /// participantId field.
            /// </summary>
            public List<string> participants;


        }

        private void Copy(JsonmeetingControlMonitorObject obj)
        {
            // Copies only the reference, so both objects then share one payload instance and a
            // change made through either is seen by both.
            this.data = obj.data;
        }

    }

    class JsonMediationMonitorObject : JsonParserObject
    {
        public MediationmeetingdInfo data;


        public class MediationMonitorInfo
        {
            public int operationType;
            public MediationmeetingdInfo meetingd;
        }

        public class MediationmeetingdInfo : OperationmeetingdInfo
        {
            public string meetingId;
            public string participantId;
            public string result;
            public string message;
        }

        private void Copy(JsonMediationMonitorObject obj)
        {
            // Shares rather than clones the payload, as with the other Copy methods.
            this.data = obj.data;

        }

    }

    class JsonUserInfoChangeMonitorObject : JsonParserObject
    {
        public UserInfoChangemeetingdInfo data;


        public class UserInfoChangeMonitorInfo
        {

            public int operationType;


            public UserInfoChangemeetingdInfo meetingd;
        }

        public class UserInfoChangemeetingdInfo : OperationmeetingdInfo
        {
            /// <summary>
            /// Reuses the participant type from JsonMeetingInfo, so user info changes have the same
            /// shape as meeting participant data.
            /// </summary>
            public List<JsonMeetingInfo.Participant> participants;


        }

        private void Copy(JsonUserInfoChangeMonitorObject obj)
        {
            this.data = obj.data;
        }

    }

    class JsonOperationStatusNoticeMonitorObject : JsonParserObject
    {
        public OperationStatusNoticemeetingdInfo data;


        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }

        public class OperationStatusNoticeInfo
        {
            public int operationType;

            public OperationStatusNoticemeetingdInfo meetingd;
        }

        public class OperationStatusNoticemeetingdInfo : OperationmeetingdInfo
        {

            public string meetingId;

            public string participantId;

            /// <summary>
            /// Reports whether the operation on meetingId for participantId succeeded.
            /// </summary>
            public bool success;
        }

    }

    class JsonmeetingInfoMonitorObject : JsonParserObject
    {
        /// <summary>
        /// Reuses JsonMeetingInfo.MtgInfoData directly instead of a payload derived from
        /// OperationmeetingdInfo, so this data has no inherited operationType.
        /// </summary>
        public JsonMeetingInfo.MtgInfoData data;


        private void Copy(JsonmeetingInfoMonitorObject obj)
        {
            this.data = obj.data;
        }
    }

    class JsonVoiceRecognitionMonitorObject : JsonParserObject
    {
        public VoiceRecognitionmeetingdInfo data;


        public class VoiceRecognitionInfo
        {
            public int operationType;
            public VoiceRecognitionmeetingdInfo meetingd;

        }

        public class VoiceRecognitionmeetingdInfo : OperationmeetingdInfo
        {
            public string meetingId;
            public string participantId;
            /// <summary>
            /// Stored as a 64-bit integer next to the recognised text fields title, name and
            /// content.
            /// </summary>
            public long timestamp;
            public string title;
            public string name;
            public string content;

        }
    }

    /// <summary>
    /// ainemoMQ语音识别功能开关监控对象
    /// </summary>
    class JsonVoiceRecognitionSwitchMonitorObject : JsonParserObject
    {
        public OperationSwitchmeetingdInfo data;

        public class OperationSwitchInfo
        {
            public int operationType;
            public OperationSwitchmeetingdInfo meetingd;
        }

        public class OperationSwitchmeetingdInfo : OperationmeetingdInfo
        {
            public string meetingId;
            /// <summary>
            /// The switch state is kept as free text, not as a bool.
            /// </summary>
            public string action;
        }

        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }


    /// <summary>
    /// Adds no members, so it behaves exactly like JsonParserObject.
    /// </summary>
    class JsonFaceParser : JsonParserObject
    {
    }

    /// <summary>
    /// Derives from the empty JsonFaceParser and adds nothing of its own.
    /// </summary>
    class JsonPersonVerifyParserObject : JsonFaceParser
    {

    }
    class JsonNemoServerInfo
    {

        public string AinemoServerHost;

        public string enterpriseId;

        public string token;

        public string ip;
        public string port;
        /// <summary>
        /// Records which Security.EncryptType value applies to connections built from this ip and
        /// port.
        /// </summary>
        public SelriLia.Security.EncryptType encryptType;


        public JsonNemoServerInfo()
        {
        }
    }

    class JsonServerInfo
    {
        public string name { get; set; }
        public string number { get; set; }
        public string voiceServerUrl;
        public string voiceServerPort;

        public string AinemoServerHost;
        public string enterpriseId;
        public string token;
        public string AinemoServerPublicHost;
        public string voiceDslServerUrl;
        /// <summary>
        /// Nests a second set of host, enterprise and token values, so the same settings can appear
        /// at two levels.
        /// </summary>
        public JsonNemoServerInfo nemo;

        public JsonServerInfo()
        {
        }
    }

    class JsonSocketParserObject
    {
    }

    /// <summary>
    /// 获取信令服务器Socket连接信息
    /// </summary>
    class JsonSocketInfoResObject : JsonParserObject
    {
        /// <summary>
        /// Holds the socket parameters as the JsonParam.JsonSocketParamBody type.
        /// </summary>
        public JsonParam.JsonSocketParamBody Data;


        private void Copy(JsonParam.JsonSocketParamBody obj)
        {

            // Keeps the given object itself and copies none of its fields.
            Data = obj;
        }


        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }
    }

    /// <summary>
    /// 版本解析器对象
    /// </summary>
    class JsonVersionInfoParserObjects : JsonParser
    {

        /// <summary>
        /// Unlike the other classes here, this one derives from JsonParser rather than
        /// JsonParserObject.
        /// </summary>
        public JsonVersionInfo data;



        public override bool ParseObject(string strJson)
        {
            return base.ParseObject(strJson);
        }

        public class JsonVersionInfo
        {
            public string latestVersion;
            public string updateTime;
            public string updateURL;
        }
    }
}
