namespace SelriLia.Login
{
    /// <summary>
    /// 字符串列表
    /// </summary>
    class StringList
    {
        /// <summary>
        /// 登录中...
        /// </summary>
        public static string Str_Logining = "登录中...";
    }
}
