/*
 * Builds the list of participant titles offered for channel roles and finds entries in it by
 * title. One lazily created instance keeps the UserManager and the most recently built list.
 * GetUserTitleCollection must run before GetUserTitleInfo can find anything, because lookups
 * search only that stored list.
 */
using System.Collections.ObjectModel;

using SelriLia.User;

namespace SelriLia.Notes.DevSettings
{
    internal class UserTitleCollectionManager
    {
        /// <summary>
        /// Double-checked locking on a volatile field, so all callers share a single instance.
        /// </summary>
        public static UserTitleCollectionManager GetInstance()
        {
            if (null == _instance)
            {
                lock (_lockHelper)
                {
                    if (null == _instance)
                    {
                        _instance = new UserTitleCollectionManager();
                    }
                }
            }

            return _instance;
        }

        private UserTitleCollectionManager()
        {
            userManager = UserManager.GetInstance();
        }

        /// <summary>
        /// 角色列表：“无”在前，然后是当前会议的每个用户
        /// </summary>
        public ObservableCollection<UserTitleInfo> GetUserTitleCollection()
        {
            // Each call replaces the stored list, so collections returned earlier no longer back
            // lookups.
            userTitleCollection = new ObservableCollection<UserTitleInfo>();
            userTitleCollection.Add(UserTitleInfo.GetEmptyUserTitleInfo());
            // A null user list gives a collection holding only the empty entry.
            foreach (RoomUser user in userManager.GetUserList() ?? new System.Collections.Generic.List<RoomUser>())
            {
                userTitleCollection.Add(new UserTitleInfo(user.id, user.title, user.name));
            }
            return userTitleCollection;
        }

        public UserTitleInfo GetUserTitleInfo(string userTitle)
        {
            if (userTitleCollection == null)
                return null;
            // This is a linear scan: with duplicate titles the first match wins, and a title with
            // no match returns null.
            foreach (UserTitleInfo info in userTitleCollection)
            {
                if (info.UserTitle == userTitle)
                    return info;
            }
            return null;
        }

        private static volatile UserTitleCollectionManager _instance;
        private static readonly object _lockHelper = new object();

        ObservableCollection<UserTitleInfo> userTitleCollection;
        UserManager userManager;
    }
}
