/*
 * Static string helpers that strip characters not allowed in file names and check strings against
 * regular expressions.
 */
using System;

namespace SelriLia
{
    partial class StringUtils
    {
        /// <summary>
        /// 去掉文件名中不允许的字符
        /// </summary>
        public static string GetSafeFilename(string filename)
        {
            // Splitting on every invalid character and rejoining with no separator drops them, so
            // "a/b" becomes "ab".
            return string.Join("", filename.Split(System.IO.Path.GetInvalidFileNameChars()));
        }

        public static bool IsChinese(string name)
        {
            // The + rejects an empty string.
            return System.Text.RegularExpressions.Regex.IsMatch(name, "^[\u4e00-\u9fa5]+$");
        }

        public static bool IsIdcardNumber(string idcard)
        {
            // Accepts 15 digits, 18 digits, or 17 digits followed by X or x.
            return System.Text.RegularExpressions.Regex.IsMatch(idcard, "^(^\\d{15}$|^\\d{18}$|^\\d{17}(\\d|X|x))$");
        }

        public static bool IsPassword(string password)
        {
            // Needs 6 to 15 ASCII letters or digits, and the lookaheads reject strings that are
            // all digits or all letters, so "abc123" passes and "123456" fails.
            return System.Text.RegularExpressions.Regex.IsMatch(password, "^(?![0-9]+$)(?![a-zA-Z]+$)[0-9A-Za-z]{6,15}$");
        }

    }

}
