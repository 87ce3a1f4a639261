/*
 * Holds the command string that the ASR manager passes to AsrNamePipe.stop to end a recognition
 * session.
 */
using System;
using log4net.Config;
using log4net.Repository;
using log4net;
using SelriLia.Log;
using SelriLia.Meeting;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using SelriLia.src.Managers.AsrWebSocket;
using AsrProvider.Model;
using Action = System.Action;
using SelriLia.src.Common;


namespace SelriLia.Notes.AsrServer
{
    public class AsrMsgType
    {
        public static string StopAsr = "0x00";
    }
}
