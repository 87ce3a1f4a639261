/*
 * Event payload holding one recognized text string, filled by AsrServerManager when a recognition
 * result arrives.
 */
using System;
using System.Net.Sockets;


namespace SelriLia.Notes.AsrServer
{
    public class TextEventArgs : EventArgs
    {
        #region[ PROPERTIES ]
        private string _text;
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        #endregion
    }


}
