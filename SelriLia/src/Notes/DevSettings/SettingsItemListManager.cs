/*
 * Singleton holding two lists of SettingsItem rows: one built from AsrConfigHelper's device names
 * and an anti-crosstalk list started with a single 麦克风1 entry, with the public IsAntiCrosstalkOpen
 * flag choosing which list reads and updates act on. Either getter fills both lists, and only
 * while they are empty; Init clears them so the next getter rebuilds them. Choosing a user for a
 * device and channel puts the previous choice back into the other rows' and channels' candidate
 * collections and takes the new user out, then stores the choice on the row and records it through
 * AsrConfigHelper. UserTitleInfo carries a user id and a display title, with "无" marking no user.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

using SelriLia.Notes.AsrServer;
using SelriLia.User;

namespace SelriLia.Notes.DevSettings
{
    internal partial class SettingsItemListManager
    {
        /// <summary>
        /// Double-checked locking: the unlocked first check skips the lock once the instance
        /// exists, and the second check inside the lock stops two threads from each creating one.
        /// </summary>
        public static SettingsItemListManager GetInstance()
        {
            if (null == _instance)
            {
                lock (_lockHelper)
                {
                    if (null == _instance)
                    {
                        _instance = new SettingsItemListManager();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private so that GetInstance is the only way to get an instance; both lists start empty
        /// and are filled on first access.
        /// </summary>
        private SettingsItemListManager()
        {
            userTitleCollectionManager = UserTitleCollectionManager.GetInstance();
            settingsItemList = new Collection<SettingsItem>();
            antiCrosstalkSettingsItemList = new Collection<SettingsItem>();
        }

        /// <summary>
        /// 列表为空时按录音设备建立条目（防串音列表为一个麦克风），角色取当前会议的用户
        /// </summary>
        private void BuildSettingsItemList()
        {
            // Every row built in this call is given this same userTitleCollection object as its
            // user source.
            ObservableCollection<UserTitleInfo> userTitleCollection = userTitleCollectionManager.GetUserTitleCollection();
            // Fills only an empty list, so repeated calls return the same rows even if device
            // names have changed; Init must run first to rebuild.
            if (settingsItemList.Count == 0)
            {
                foreach (string devName in AsrConfigHelper.GetDevNames())
                {
                    settingsItemList.Add(new SettingsItem(devName, userTitleCollection));
                }
            }
            if (antiCrosstalkSettingsItemList.Count == 0)
            {
                antiCrosstalkSettingsItemList.Add(new SettingsItem("麦克风1", userTitleCollection));
            }
        }

        private UserNameType ConvertUserNameType(string userType)
        {
            // Unknown keys, an empty string and null all fall to None, for which the
            // selection-setting code changes no channel.
            switch (userType)
            {
                case AsrConfig.STR_USERNAME_SIGNLE_KEY:
                    return UserNameType.SingleChannelUser;
                case AsrConfig.STR_USERNAME_LEFT_KEY:
                    return UserNameType.MultiChannelLeftUser;
                case AsrConfig.STR_USERNAME_RIGHT_KEY:
                    return UserNameType.MultiChannelRightUser;
                default:
                    return UserNameType.None;
            }
        }

        /// <summary>
        /// Only clears; the lists are rebuilt from the current device names and users on the next
        /// getter call.
        /// </summary>
        public void Init()
        {
            if (null != settingsItemList)   settingsItemList.Clear();
            if (null != antiCrosstalkSettingsItemList)  antiCrosstalkSettingsItemList.Clear();
        }

        public Collection<SettingsItem> GetSettingsItemList()
        {
            BuildSettingsItemList();
            return settingsItemList;
        }

        /// <summary>
        /// Sets the user for the channel given by type on every row whose DevName equals
        /// currentDevName; None leaves the rows unchanged.
        /// </summary>
        private void SetSeletedUser(string currentDevName, 
                                    UserTitleInfo userTitleInfo,
                                    Collection<SettingsItem> itemList,
                                    UserNameType type)
        {
            foreach (SettingsItem item in itemList)
            {
                if (string.Compare(currentDevName, item.DevName) == 0 )
                {
                    if (UserNameType.SingleChannelUser == type)
                    {
                        item.SeletedUserTitleInfo = userTitleInfo;
                    }
                    else if (UserNameType.MultiChannelLeftUser == type)
                    {
                        item.SeletedLeftUserTitleInfo = userTitleInfo;
                    }
                    else if (UserNameType.MultiChannelRightUser == type)
                    {
                        item.SeletedRightUserTitleInfo = userTitleInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored choice: in anti-crosstalk mode the single-channel choice whatever the
        /// type, otherwise the one for the given channel. Null when no row matches or, outside that
        /// mode, when type is None; with duplicate names the last match wins.
        /// </summary>
        private UserTitleInfo GetSeletedUser(string currentDevName, UserNameType type = UserNameType.None)
        {
            UserTitleInfo userTitleInfo = null;

            if (this.IsAntiCrosstalkOpen)
            {
                foreach (SettingsItem item in antiCrosstalkSettingsItemList)
                {
                    if (string.Compare(currentDevName, item.DevName) == 0)
                    {
                        userTitleInfo = item.SeletedUserTitleInfo;
                    }
                }
            }
            else
            {
                foreach (SettingsItem item in settingsItemList)
                {
                    if (string.Compare(currentDevName, item.DevName) == 0)
                    {
                        if (UserNameType.SingleChannelUser == type)
                        {
                            userTitleInfo = item.SeletedUserTitleInfo;
                        }
                        else if (UserNameType.MultiChannelLeftUser == type)
                        {
                            userTitleInfo = item.SeletedLeftUserTitleInfo;
                        }
                        else if (UserNameType.MultiChannelRightUser == type)
                        {
                            userTitleInfo = item.SeletedRightUserTitleInfo;
                        }
                    }
                }
            }

            return userTitleInfo;
        }

        /// <summary>
        /// userTitleInfo must not be null, since the final SetUserName call always reads its
        /// UserId. The previous user of this device and channel is put back as a candidate and the
        /// new one taken out, and only then is the new choice stored and recorded.
        /// </summary>
        public void UpdateSettingsItemList(string currentDevName, UserTitleInfo userTitleInfo, string userType = "")
        {
            UserNameType changeType = ConvertUserNameType(userType);
            if (!this.IsAntiCrosstalkOpen)
            {
                foreach (SettingsItem item in settingsItemList)
                {
                    // Nothing in the loop changes stored choices, so every pass sees the choice
                    // from before this call; this is why SetSeletedUser runs after the loop, since
                    // in the other order the old user would never be put back.
                    UserTitleInfo seletedUser = GetSeletedUser(currentDevName, changeType);
                    if (string.Compare(currentDevName, item.DevName) != 0)
                    {
                        // Other rows: moving device A's left channel from X to Y puts X back into
                        // all three of row B's candidate lists and takes Y out of all three, so
                        // one user cannot be picked on two devices. "无" is never added or removed.
                        if (null != seletedUser && string.Compare("无", seletedUser.UserId) != 0)
                        {
                            item.SingleUserTitleCollection.Add(seletedUser);
                            item.MultiLeftUserTitleCollection.Add(seletedUser);
                            item.MultiRightUserTitleCollection.Add(seletedUser);
                        }

                        if (string.Compare("无", userTitleInfo.UserId) != 0)
                        {
                            item.SingleUserTitleCollection.Remove(userTitleInfo);
                            item.MultiLeftUserTitleCollection.Remove(userTitleInfo);
                            item.MultiRightUserTitleCollection.Remove(userTitleInfo);
                        }

                        continue;
                    }

                    // Same row: only the two other channels change, so in the example X returns to
                    // A's single and right lists and Y leaves them, while the left list, the one
                    // behind the changing combo box, is left alone.
                    if (null != seletedUser && string.Compare("无", seletedUser.UserId) != 0)
                    {
                        if (UserNameType.SingleChannelUser == changeType)
                        {
                            item.MultiLeftUserTitleCollection.Add(seletedUser);
                            item.MultiRightUserTitleCollection.Add(seletedUser);
                        }
                        else if (UserNameType.MultiChannelLeftUser == changeType)
                        {
                            item.SingleUserTitleCollection.Add(seletedUser);
                            item.MultiRightUserTitleCollection.Add(seletedUser);
                        }
                        else if (UserNameType.MultiChannelRightUser == changeType)
                        {
                            item.SingleUserTitleCollection.Add(seletedUser);
                            item.MultiLeftUserTitleCollection.Add(seletedUser);
                        }
                    }

                    if (string.Compare("无", userTitleInfo.UserId) != 0)
                    {
                        if (UserNameType.SingleChannelUser == changeType)
                        {
                            item.MultiLeftUserTitleCollection.Remove(userTitleInfo);
                            item.MultiRightUserTitleCollection.Remove(userTitleInfo);
                        }
                        else if (UserNameType.MultiChannelLeftUser == changeType)
                        {
                            item.SingleUserTitleCollection.Remove(userTitleInfo);
                            item.MultiRightUserTitleCollection.Remove(userTitleInfo);
                        }
                        else if (UserNameType.MultiChannelRightUser == changeType)
                        {
                            item.SingleUserTitleCollection.Remove(userTitleInfo);
                            item.MultiLeftUserTitleCollection.Remove(userTitleInfo);
                        }
                    }

                }
            }
            else
            {
                // Anti-crosstalk rows only have their single-channel list adjusted, and the row
                // being changed is skipped.
                foreach (SettingsItem item in antiCrosstalkSettingsItemList)
                {
                    if (string.Compare(currentDevName, item.DevName) == 0)
                        continue;

                    UserTitleInfo seletedUser = GetSeletedUser(currentDevName, UserNameType.None);
                    if (null != seletedUser && string.Compare("无", seletedUser.UserId) != 0)
                    {
                        item.SingleUserTitleCollection.Add(seletedUser);
                    }

                    if (string.Compare("无", userTitleInfo.UserId) != 0)
                    {
                        item.SingleUserTitleCollection.Remove(userTitleInfo);
                    }
                }
            }

            // Stores the new choice on the active list only; the other list keeps its stored
            // choices.
            if (!this.IsAntiCrosstalkOpen)
            {
                SetSeletedUser(currentDevName, userTitleInfo, settingsItemList, changeType);
            }
            else
            {
                SetSeletedUser(currentDevName, userTitleInfo, antiCrosstalkSettingsItemList, changeType);
            }

            // 记录用户选择角色
            AsrConfigHelper.SetUserName(currentDevName, userTitleInfo.UserId, changeType);
        }
        

        /// <summary>
        /// True once any row of the active list has a single-channel user other than "无"; left and
        /// right channel choices are not checked, so a row set only per channel counts as unset.
        /// </summary>
        public bool IsSetted()
        {
            if (!this.IsAntiCrosstalkOpen)
            {
                foreach (SettingsItem item in settingsItemList)
                {
                    UserTitleInfo userTitleInfo = item.SeletedUserTitleInfo;
                    if (null == userTitleInfo)
                    {
                        continue;
                    }

                    if (string.Compare("无", userTitleInfo.UserId) != 0)
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (SettingsItem item in antiCrosstalkSettingsItemList)
                {
                    UserTitleInfo userTitleInfo = item.SeletedUserTitleInfo;
                    if (null == userTitleInfo)
                    {
                        continue;
                    }

                    if (string.Compare("无", userTitleInfo.UserId) != 0)
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        /// <summary>
        /// Builds both lists when empty, just like GetSettingsItemList, so either getter can be
        /// called first.
        /// </summary>
        public Collection<SettingsItem> GetAntiCrosstalkSettingsItemList()
        {
            BuildSettingsItemList();
            return antiCrosstalkSettingsItemList;
        }

        /// <summary>
        /// volatile so that a thread reading the field outside the lock sees the fully constructed
        /// instance.
        /// </summary>
        private static volatile SettingsItemListManager _instance;
        private static readonly object _lockHelper = new object();

        /// <summary>
        /// Public field switched by the window's open and close buttons; it picks the list used by
        /// GetSeletedUser, UpdateSettingsItemList and IsSetted.
        /// </summary>
        public bool IsAntiCrosstalkOpen;
        Collection<SettingsItem> settingsItemList;
        Collection<SettingsItem> antiCrosstalkSettingsItemList;
        private UserTitleCollectionManager userTitleCollectionManager;
    }

    /// <summary>
    /// Holds a user id and a display title; Equals is not overridden, so Add and Remove on the
    /// manager's candidate collections match instances by reference, not by UserId.
    /// </summary>
    internal class UserTitleInfo
    {
        public UserTitleInfo()
        {

        }
        /// <summary>
        /// The title is role and name joined by a space, e.g. role "A" and name "B" give "A B".
        /// </summary>
        public UserTitleInfo(string userId, string userRole, string userName)
        {
            this._userId = userId;
            this._userTitle = string.Format("{0} {1}", userRole, userName);
        }

        /// <summary>
        /// "无" in UserId is the value the manager compares against to mean no user; the title shows
        /// the same text.
        /// </summary>
        public static UserTitleInfo GetEmptyUserTitleInfo()
        {
            UserTitleInfo info = new UserTitleInfo();
            info.UserTitle = "无";
            info.UserId = "无";
            return info;
        }

        private string _userId;
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        private string _userTitle;
        public string UserTitle
        {
            get { return _userTitle; }
            set { _userTitle = value; }
        }

        private string _completeUserTitle;
        public string CompleteUserTitle
        {
            get { return _completeUserTitle; }
            set { _completeUserTitle = value; }
        }

        /// <summary>
        /// Combo boxes with no display template show this title for each entry.
        /// </summary>
        public override string ToString()
        {
            return this._userTitle; 
        }
    }
}
