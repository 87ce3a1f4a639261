/*
 * Keeps one lazily created manager that builds the login page list once, in its private
 * constructor, then hands out pages by index, by count, or as the first page marked main.
 */
using SelriLia.LoginPage;

namespace SelriLia.Login
{
    class LoginPageManager
    {
        public System.Windows.Window Main { get; set; }

        public static LoginPageManager GetInstance()
        {
            // The first call creates the instance and later calls reuse it.
            return _instance ?? (_instance = new LoginPageManager());
        }

        private LoginPageManager()
        {
            InitPages();
        }

        #region

        private void InitPages()
        {
            // 按 PageIndex 的顺序建立页面列表，账号登录页为主页面
            listPages = new System.Collections.Generic.List<BasePage>
            {
                new LoginAccountPage { IsMain = true },
                new LoginFacePage()
            };
        }
        #endregion

        #region

        public int GetPageNumber()
        {
            return listPages.Count;
        }
        #endregion

        #region

        /// <summary>
        /// Returns the first page flagged IsMain, or null if none is; with the list from InitPages,
        /// that is the account login page.
        /// </summary>
        public BasePage GetMainPage()
        {
            foreach (BasePage t in listPages)
            {
                if (t.IsMain)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Index follows list order: 0 is the account page and 1 is the face page. Anything outside
        /// that range throws from the list indexer.
        /// </summary>
        public BasePage GetPage(int index)
        {
            return listPages[index];
        }
        #endregion


        private System.Collections.Generic.List<BasePage> listPages = null;


        private static readonly object LockHelper = new object();

        //线程同步
        private static volatile LoginPageManager _instance;
    }
}
