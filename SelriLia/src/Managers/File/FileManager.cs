/*
 * Declares a relative folder path for recorded audio and keeps its constructor private, so code
 * outside the class cannot create a FileManager instance.
 */
using System.IO;

namespace SelriLia.src.Managers.File
{
    class FileManager
    {
        /// <summary>
        /// 音频录制保存路径
        /// </summary>
        const string AUDIO_SAVE_PATH = "Audio/";

        private static volatile FileManager _instance;
        private static readonly object _lockHelper = new object();

        private FileManager() { }

        /// <summary>
        /// 保存语音录制数据到持久化
        /// </summary>
        public bool saveAudioFromXY(string dataStr) { return true; }

    }
}
