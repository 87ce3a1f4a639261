namespace SelriLia.Meeting
{
    /// <summary>
    /// 系列庭审结构
    /// </summary>
    [System.Serializable]
    public class SeriesCase
    {
        /// <summary>
        /// Fields are public and marked serializable so the record can be copied as a whole.
        /// </summary>
        public string Id;

        /// <summary>
        /// 系列庭审名字
        /// </summary>
        public string Name;

        /// <summary>
        /// 系列庭审内容
        /// </summary>
        public string Content;
    }
}
