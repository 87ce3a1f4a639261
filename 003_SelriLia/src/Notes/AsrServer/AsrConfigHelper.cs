using log4net;
using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
namespace SelriLia.Notes.AsrServer
{
    /// <summary>
    /// Static wrappers that forward microphone and activation calls to AsrProvider.AsrNamePipe; the
    /// class holds no state of its own.
    /// </summary>
    class AsrConfigHelper
    {
        #region [ DLL Functions ]
        /// <summary>
        /// Sequential layout so the field order matches the native capability record that
        /// waveInGetDevCaps fills in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WAVEINCAPS
        {
            public ushort wMid;
            public ushort wPid;
            public uint vDriverVersion;
            /// <summary>
            /// ByValTStr with SizeConst 32 marshals a fixed inline buffer of 32 characters, so
            /// longer device names come back truncated.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
            public Int32 dwFormats;
            public ushort wChannels;
            public ushort wReserved1;
        }

        [DllImport("winmm")]
        public static extern uint waveInGetNumDevs();

        /// <summary>
        /// uSize has to be the marshalled size of WAVEINCAPS so the native side knows how much it
        /// may write.
        /// </summary>
        [DllImport("winmm")]
        public static extern int waveInGetDevCaps(int hwo, ref WAVEINCAPS lpCaps, int uSize);
        #endregion

        /// <summary>
        /// 释放所有麦克风设备 
        /// </summary>
        public static void CloseAllDev()
        {
            // Releases the microphone devices held by the pipe, not just one of them.
            AsrProvider.AsrNamePipe.CloseAllDev();
        }

        /// <summary>
        /// 设置混音设备
        /// </summary>
        /// <param name="devName"></param>
        /// <param name="type"></param>
        public static void SetMicOption(string devName, ChannelType type)
        {
        }

        public static bool CheckIP(SelriLia.src.Models.WebSocket.AIActivateRequest param)
        {
            // Passes the activation fields in this order: public key, licence id, app id, hardware
            // info.
            return AsrProvider.AsrNamePipe.CheckIP(param.pub_key, param.license_id, param.app_id, param.hardwareinfo);
        }

        public static void InitAntiCrosstalkUserName(string sDevNum)
        {
            AsrProvider.AsrNamePipe.InitAntiCrosstalkUserName(sDevNum);
        }

        /// <summary>
        /// 设置录音接收类型
        /// </summary>
        /// <param name="devNum"></param>
        public static void SetMicNum(string devNum)
        {
            AsrProvider.AsrNamePipe.SetMicNum(devNum);
        }


    }
}
