/*
 * Connects audio-input settings to native Windows calls and to AsrProvider.AsrNamePipe. Input
 * device names come from the winmm waveIn API. Channel types and speaker assignments are written
 * as key/value pairs into the INI file at AsrConfig.ConfigPath through WritePrivateProfileString,
 * keyed by device name or, in anti-crosstalk mode, by microphone number. The remaining methods
 * pass their calls straight to the named-pipe client and hold no state of their own.
 */
using log4net;
using System;
using System.Collections.Generic;
using SelriLia.Notes.DevSettings;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
namespace SelriLia.Notes.AsrServer
{
    class AsrConfigHelper
    {
        #region [ DLL Functions ]
        /// <summary>
        /// Managed mirror of the winmm WAVEINCAPS record. Sequential layout and field order must
        /// match the native struct, because waveInGetDevCaps fills it by reference up to the size
        /// passed in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WAVEINCAPS
        {
            public ushort wMid;
            public ushort wPid;
            public uint vDriverVersion;
            /// <summary>
            /// Fixed 32-character inline name buffer, as in the native record. With the default
            /// ANSI marshalling of the struct, the device name is read as ANSI text.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
            public Int32 dwFormats;
            public ushort wChannels;
            public ushort wReserved1;
        }

        [DllImport("winmm")]
        public static extern uint waveInGetNumDevs();

        [DllImport("winmm")]
        public static extern int waveInGetDevCaps(int hwo, ref WAVEINCAPS lpCaps, int uSize);

        [DllImport("kernel32")]
        private static extern bool WritePrivateProfileString(string section, string key, string value, string filePath);
        #endregion

        /// <summary>
        /// 录音设备名称列表
        /// </summary>
        public static List<string> GetDevNames()
        {
            List<string> names = new List<string>();
            // Device IDs run from 0 to count-1, so each name's list index equals the ID winmm uses
            // for that device. With no input devices the loop is skipped and an empty list is
            // returned.
            uint count = waveInGetNumDevs();
            for (int i = 0; i < count; i++)
            {
                WAVEINCAPS caps = new WAVEINCAPS();
                // The byte size of the managed layout is passed so the native side knows how much
                // of the struct it may fill.
                waveInGetDevCaps(i, ref caps, Marshal.SizeOf(typeof(WAVEINCAPS)));
                names.Add(caps.szPname);
            }
            return names;
        }

        /// <summary>
        /// 设置声道的角色；防串音模式下devName为麦克风序号
        /// </summary>
        public static void SetUserName(string devName, string userId, UserNameType type)
        {
            // The three channel-based speaker slots all live in the device's own INI section, each
            // under its own key.
            switch (type)
            {
                case UserNameType.SingleChannelUser:
                    WritePrivateProfileString(devName, AsrConfig.STR_USERNAME_SIGNLE_KEY, userId, AsrConfig.ConfigPath);
                    break;
                case UserNameType.MultiChannelLeftUser:
                    WritePrivateProfileString(devName, AsrConfig.STR_USERNAME_LEFT_KEY, userId, AsrConfig.ConfigPath);
                    break;
                case UserNameType.MultiChannelRightUser:
                    WritePrivateProfileString(devName, AsrConfig.STR_USERNAME_RIGHT_KEY, userId, AsrConfig.ConfigPath);
                    break;
                // Any other type is treated as anti-crosstalk: the section is fixed, and devName
                // (a mic number here) is prefixed to the key. Mic "1" therefore writes key "1" +
                // STR_ANTICROSSTALK_NAME.
                default:
                    WritePrivateProfileString(AsrConfig.STR_ANTICROSSTALK_SETTINGS, devName + AsrConfig.STR_ANTICROSSTALK_NAME, userId, AsrConfig.ConfigPath);
                    break;
            }
        }

        /// <summary>
        /// 释放所有麦克风设备 
        /// </summary>
        public static void CloseAllDev()
        {
            AsrProvider.AsrNamePipe.CloseAllDev();
        }

        /// <summary>
        /// 设置混音设备
        /// </summary>
        /// <param name="devName"></param>
        /// <param name="type"></param>
        public static void SetMicOption(string devName, ChannelType type)
        {
            // Stores the enum's integer value as text, so whatever reads the INI must parse it
            // back into a number.
            WritePrivateProfileString(devName, AsrConfig.STR_CHANNELTYPE_KEY, ((int)type).ToString(), AsrConfig.ConfigPath);
        }

        /// <summary>
        /// Forwards the activation request's public key, license, app and hardware fields to the
        /// pipe client and returns its result.
        /// </summary>
        public static bool CheckIP(SelriLia.src.Models.WebSocket.AIActivateRequest param)
        {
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
