/*
 * Shares one lawdisciplineInfo value across the program through GetInstance. GetInstance creates
 * the instance lazily, using double-checked locking on a volatile field.
 */
namespace SelriLia.LawDiscipline
{
    class LawDisciplineManager
    {
        #region 单件
        private static volatile LawDisciplineManager _instance = null;
        private static readonly object _lockHelper = new object();
        public LawDisciplineManager() { }

        public static LawDisciplineManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    // This second check inside the lock stops two threads that both saw null
                    // outside it from creating two instances.
                    if (_instance == null)
                    {
                        _instance = new LawDisciplineManager();
                    }
                }
            }
            return _instance;
        }
        #endregion

        #region
        public JsonParser.JsonLawDisciplineParserObject lawdisciplineInfo = null;
        #endregion
    }
}
