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

        public UserTitleInfo GetUserTitleInfo(string userTitle)
        {
            // Always returns null, whatever userTitle is passed.
            return null;
        }

        private static volatile UserTitleCollectionManager _instance;
        private static readonly object _lockHelper = new object();

        ObservableCollection<UserTitleInfo> userTitleCollection;
        UserManager userManager;
    }
}
