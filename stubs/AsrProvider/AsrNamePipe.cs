// Stand-in for AsrProvider.AsrNamePipe, the speech engine's named-pipe client: runs in-process, starts no engine,
// keeps the session, and delivers the engine messages handed to Receive to the session's callbacks.
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using AsrProvider.Model;

namespace AsrProvider
{
    public static class AsrNamePipe
    {
        public static bool isStarted;
        public static bool isDebug;

        public static Author CurrentAuthor { get; private set; }

        private static Action<SucessModel> onSuccess;
        private static Action<ErrorModel> onError;
        private static Action<VolumeMode> onVolume;

        [DataContract]
        private class Envelope
        {
            [DataMember(Name = "msgType")] public string msgType { get; set; }
        }

        /// <summary>
        /// Starts a session; the engine's results arrive through the three callbacks. The last flag is passed on as the caller gives it.
        /// </summary>
        public static void start(Author author, string startBy, Action<SucessModel> success, Action<ErrorModel> error, Action<VolumeMode> volume, bool flag)
        {
            CurrentAuthor = author;
            onSuccess = success;
            onError = error;
            onVolume = volume;
            isStarted = true;
        }

        public static void stop(string code)
        {
            isStarted = false;
        }

        /// <summary>
        /// The licence host check: the stand-in has no licence server and refuses every host.
        /// </summary>
        public static bool CheckIP(string pub_key, string license_id, string app_id, string hardwareinfo)
        {
            return false;
        }

        /// <summary>
        /// The microphone calls reach no engine here: they change nothing.
        /// </summary>
        public static void CloseAllDev()
        {
        }

        public static void InitAntiCrosstalkUserName(string devNum)
        {
        }

        public static void SetMicNum(string devNum)
        {
        }

        /// <summary>
        /// Test hook: one engine message (JSON with msgType success|error|volume), delivered to the running session's callback.
        /// Returns false when no session runs or the type is unknown.
        /// </summary>
        public static bool Receive(string json)
        {
            if (!isStarted)
            {
                return false;
            }
            switch (Parse<Envelope>(json).msgType)
            {
                case "success":
                    onSuccess?.Invoke(Parse<SucessModel>(json));
                    return true;
                case "error":
                    onError?.Invoke(Parse<ErrorModel>(json));
                    return true;
                case "volume":
                    onVolume?.Invoke(Parse<VolumeMode>(json));
                    return true;
            }
            return false;
        }

        private static T Parse<T>(string json)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}
