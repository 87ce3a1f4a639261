/*
 * Holds one displayable line of recognized speech: the speaker's title and name, a shortened title
 * for display, a background color, and the text prefixed with the speaker name. The second
 * constructor picks the color by checking attestor status first, then the judge-assistant case,
 * then title numbers, then group, and it shortens long titles. The first constructor fills only
 * the timestamp, the title and the text.
 */
using System.Windows;
using SelriLia.Log;
using SelriLia.src.Models.User;

namespace SelriLia.Notes.AsrServer
{
    public class VoiceRecognitionInfo
    {
        private long timeStamp;
        /// <summary>
        /// 时间戳
        /// </summary>
        public long TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
        private string title;
        /// <summary>
        /// 身份
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string name;
        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string userTitle;
        public string UserTitle
        {
            get { return userTitle; }
            set { userTitle = value; }
        }

        private string completeUserTitle;

        private string textMargin;
        public string TextMargin
        {
            get { return textMargin; }
            set { textMargin = value; }
        }


        public string CompleteUserTitle
        {
            get { return completeUserTitle; }
            set { completeUserTitle = value; }
        }
        private string time;
        /// <summary>
        /// 时间
        /// </summary>
        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        private int currentSentenceId;
        /// <summary>
        /// 描述字迹的文档中的第几句语音
        /// </summary>
        public int CurrentSentenceId
        {
            get { return currentSentenceId; }
            set { currentSentenceId = value; }
        }
        private string text;
        /// <summary>
        /// 词语
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private string textBackground;

        public string TextBackground
        {
            get { return textBackground; }
            set { textBackground = value; }
        }

        /// <summary>
        /// Sets only TimeStamp, UserTitle and Text; Title, Name, CompleteUserTitle and
        /// TextBackground stay null.
        /// </summary>
        public VoiceRecognitionInfo(string userTitle, string userName, long timeGMT, string text)
        {
            this.TimeStamp = timeGMT;
            this.userTitle = userTitle;
            this.text = userName + ":" + text;
        }

        public VoiceRecognitionInfo(string userTitle, string userName, string text, int group, int titleNumer, bool judgeAssistant = false)
        {
            this.Title = userTitle;
            this.Name = userName;
            // completeUserTitle keeps the full title, while userTitle may be shortened further
            // down.
            this.completeUserTitle = userTitle;
            string displayName = userTitle;


            this.userTitle = displayName;
            // The checks run in order and the first match wins, so an attestor in group 2 gets the
            // attestor color, not the group-2 color. If nothing matches, textBackground stays
            // null.
            if (SelriLia.User.UserManager.GetInstance().isAttestor(this.title, this.name))
            {
                textBackground = "#399479";
            }
            else if (this.title == "法官助理" && judgeAssistant)
            {
                // Reached only when the title equals the literal above and judgeAssistant is true.
                // With the default false, such a title falls through to the title-number and group
                // checks.
                textBackground = "#cd4b31";
            }
            else if (titleNumer == UserConfig.JurorTitleNumber)
            {
                textBackground = "#cd4b31";
            }
            else if (titleNumer == UserConfig.OtherIdentify_Title)
            {
                textBackground = "#FFC125";
            }
            else if (group == 0)
            {
                textBackground = "#8e33ff";
            }
            else if (1 == group)
            {
                textBackground = "#cd4b31";
            }
            else if (2 == group)
            {
                textBackground = "#3389ff";
            }
            else if (UserConfig.RmpsyGroup == group)
            {
                textBackground = "#cd4b31";
            }

            // Titles of one to five characters keep userTitle as set above. Longer ones become
            // their first five characters plus "...", so a seven-character title displays as eight
            // characters. An empty title also reaches default and stays empty, and a null title
            // cannot get past this switch.
            switch (userTitle.Length)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                default:
                    if (5 < displayName.Length)
                    {
                        displayName = displayName.Substring(0, 5) + "...";
                    }
                    this.userTitle = displayName;
                    break;

            }
            // Text always carries the speaker prefix: name "A" and text "hi" give "A:hi".
            this.text = userName + ":" + text;
        }

    }
}
