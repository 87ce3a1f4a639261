/*
 * Holds the mediation-confirmation texts and colours, maps a confirmation result to the code sent
 * to the interface, and wraps one party's confirmation as a bindable list row. A
 * MediationConfirmInfo carries the raw user id and result. Passing it to the
 * MediationConfirmListItemInfo constructor looks up the display name and room title through
 * UserManager, and MediationHelper turns the result into display text and a foreground. Row
 * properties are read-only except ResultForeground, whose setter raises PropertyChanged so a bound
 * view can recolour the result.
 */
using System.ComponentModel;

namespace SelriLia.Mediation
{
    internal class MediationConfig
    {
        #region 资源字符串
        /// <summary>
        /// Static initializers run once, when the class is first touched, so each text is looked up
        /// through GetMsg only at that moment. A language switch afterwards does not change these
        /// fields.
        /// </summary>
        public static string STR_MEDIATION_CONFIRM_AGREE = SelriLia.GlobalVariables.Language.GetMsg("STR_MEDIATION_CONFIRM_AGREE");
        public static string STR_MEDIATION_CONFIRM_DISAGREE = SelriLia.GlobalVariables.Language.GetMsg("STR_MEDIATION_CONFIRM_DISAGREE");
        public static string STR_MEDIATION_CONFIRM_NONE = SelriLia.GlobalVariables.Language.GetMsg("STR_MEDIATION_CONFIRM_NONE");

        public static string STR_MEDIATION_RESULT_CONFIRMED = SelriLia.GlobalVariables.Language.GetMsg("STR_MEDIATION_RESULT_CONFIRMED");
        public static string STR_MEDIATION_RESULT_UNCONFIRMED = SelriLia.GlobalVariables.Language.GetMsg("STR_MEDIATION_RESULT_UNCONFIRMED");

        public static string STR_MEDIATION_WINDOW_CONFIRM_AGREE = SelriLia.GlobalVariables.Language.GetMsg("STR_MEDIATION_WINDOW_CONFIRM_AGREE");
        public static string STR_MEDIATION_WINDOW_CONFIRM_DISAGREE = SelriLia.GlobalVariables.Language.GetMsg("STR_MEDIATION_WINDOW_CONFIRM_DISAGREE");
        public static string STR_MEDIATION_WINDOW_CONFIRM_NONE = SelriLia.GlobalVariables.Language.GetMsg("STR_MEDIATION_WINDOW_CONFIRM_NONE");

        #region 修改调解确认窗口中“调解确认”字体颜色
        /// <summary>
        /// Colours are kept as #AARRGGBB strings, and every one has alpha FF, so none is
        /// transparent.
        /// </summary>
        public static string RGB_MEDIATION_WINDOW_CONFIRM_AGREE = "#FF519A83";
        public static string RGB_MEDIATION_WINDOW_CONFIRM_DISAGREE = "#FFEC793D";
        public static string RGB_MEDIATION_WINDOW_CONFIRM_NONE = "#FFEC4343";
        #endregion

        public static string HINT_SELECT_RESULT = SelriLia.GlobalVariables.Language.GetMsg("HINT_SELECT_RESULT");
        public static string HINT_SELECT_SITUATION = SelriLia.GlobalVariables.Language.GetMsg("HINT_SELECT_SITUATION");
        public static string HINT_SELECT_SITUATION_AND_RESULT = SelriLia.GlobalVariables.Language.GetMsg("HINT_SELECT_SITUATION_AND_RESULT");
        public static string HINT_MEDIATION_RESULT_SUCCESS = SelriLia.GlobalVariables.Language.GetMsg("HINT_MEDIATION_RESULT_SUCCESS");
        public static string HINT_MEDIATION_RESULT_FAILURE = SelriLia.GlobalVariables.Language.GetMsg("HINT_MEDIATION_RESULT_FAILURE");
        #endregion

    }

    public class MediationConfirmInfo
    {
        public string userId;
        public MediationConfirmResult confirmResult;
        public string reasonContent;   // 具体原因
        public string mediationCode;   // 调解结果代码

        /// <summary>
        /// Maps a result to the code string the interface expects: AGREE gives "1", DISAGREE "2"
        /// and NONE "3". Any other value, such as an undefined integer cast to the enum, falls
        /// through the default branch and yields null rather than an exception.
        /// </summary>
        public static string Result2InterfaceParam(MediationConfirmResult result)
        {
            switch (result)
            {
                case MediationConfirmResult.CONFIRM_RESULT_NONE:
                    return "3";
                case MediationConfirmResult.CONFIRM_RESULT_AGREE:
                    return "1";
                case MediationConfirmResult.CONFIRM_RESULT_DISAGREE:
                    return "2";
                default:
                    break;
            }

            return null;
        }
    }


    /// <summary>
    /// One row of the confirmation list. Every field is filled once from a MediationConfirmInfo in
    /// the constructor, and only ResultForeground can change afterwards.
    /// </summary>
    internal class MediationConfirmListItemInfo : INotifyPropertyChanged
    {
        public enum State
        {
            NONE = 0,
            CONFIRMING = 1,
            MEDIATION_COMPLETE = 2
        }

        /// <summary>
        /// This is a plain int field, not a property, so changing it raises no PropertyChanged.
        /// Comparing it with the State members needs a cast.
        /// </summary>
        public int state;

        public MediationConfirmListItemInfo(MediationConfirmInfo info)
        {
            DataConvert(info);
        }

        /// <summary>
        /// 属性改变事件obj
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知属性改变
        /// </summary>
        /// <param name="ProName">属性名字</param>
        public void NotifyPropertyChanged(string ProName)
        {
            // With no subscriber the event is null, and the notification is dropped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(ProName));
            }
        }


        /// <summary>
        /// The four notifications at the end run inside the constructor, before any handler can be
        /// attached, so the null check in NotifyPropertyChanged skips them here.
        /// </summary>
        private void DataConvert(MediationConfirmInfo info)
        {
            this._userId = info.userId;
            this._userName = SelriLia.User.UserManager.GetInstance()
                .ConvertUserId2UserDisName(info.userId);
            SelriLia.User.RoomUser roomUser = null;
            // GetRoomUser fills roomUser through ref and reports whether it succeeded. When the
            // user is not found, the title is null and the possibly null roomUser is never read.
            this._userTitle = SelriLia.User.UserManager.GetInstance()
                .GetRoomUser(info.userId, ref roomUser) ? roomUser.title : null;
            this._confirmResult = MediationHelper.ConfirmResult2String(info.confirmResult);
            // Foregrounds is indexed by the same raw confirmResult as the text above, so the text
            // and its colour always come from one value.
            this._resultForeground = MediationHelper.Foregrounds[info.confirmResult];
            NotifyPropertyChanged("UserName");
            NotifyPropertyChanged("UserTitle");
            NotifyPropertyChanged("ConfirmResult");
            NotifyPropertyChanged("ResultForeground");
        }

        private string _userId;
        public string UserId
        {
            get
            {
                return _userId;
            }
        }

        private string _userName;
        public string UserName
        {
            get
            {
                return _userName;
            }
        }

        private string _userTitle;
        public string UserTitle
        {
            get
            {
                return _userTitle;
            }
        }

        private string _confirmResult;
        public string ConfirmResult
        {
            get
            {
                return _confirmResult;
            }
        }

        private string _resultForeground;
        public string ResultForeground
        {
            get
            {
                return _resultForeground;
            }
            // This is the only setter among the properties, so the result colour is the one value
            // a view can see change after construction.
            set
            {
                _resultForeground = value;
                NotifyPropertyChanged("ResultForeground");
            }
        }
    }
}
