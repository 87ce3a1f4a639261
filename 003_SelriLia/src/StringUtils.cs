using System;

namespace SelriLia
{
    /// <summary>
    /// Thin static facade: every member forwards to EncodingConvert, so behaviour such as null
    /// handling and output format is decided there.
    /// </summary>
    class StringUtils
    {
        public static string ConvertString2UTF8(string strDest)
        {
            return EncodingConvert.toutf8(strDest);
        }

        /// <summary>
        /// url编码格式
        /// </summary>
        public static string UrlEncode(string str)
        {
            return (string)EncodingConvert.url_encode((string)str);
        }

        public static bool IsChinese(string name)
        {
            // Accepts only one or more characters in the CJK range U+4E00 to U+9FA5; an empty
            // string, spaces or a middle dot fail.
            return System.Text.RegularExpressions.Regex.IsMatch(name, "^[\u4e00-\u9fa5]+$");
        }

        public static bool IsIdcardNumber(string idcard)
        {
            // Accepts 15 digits, or 17 digits followed by a digit or X in either case; no checksum
            // or date validation is done.
            return System.Text.RegularExpressions.Regex.IsMatch(idcard, "^(^\\d{15}$|^\\d{18}$|^\\d{17}(\\d|X|x))$");
        }

        public static bool IsPassword(string password)
        {
            // Needs 6 to 15 ASCII letters or digits, with the lookaheads rejecting all-digit and
            // all-letter strings, e.g. "abc123" passes, "123456" fails.
            return System.Text.RegularExpressions.Regex.IsMatch(password, "^(?![0-9]+$)(?![a-zA-Z]+$)[0-9A-Za-z]{6,15}$");
        }

        public static string md5(string str)
        {
            return (string)EncodingConvert.md5(str);
        }
        public static String ConvertBase64(string str)
        {
            string text1 = str;
            return (string)EncodingConvert.base64_encode((object)text1);
        }

        public static string StringToUnicode(string s)
        {
            return (string)EncodingConvert.StringToUnicode(s);
        }

        public static string UnicodeToString(string srcText)
        {
            return (string)EncodingConvert.UnicodeToString(srcText);
        }

        public static double VersionString2Number(string SplitStr, int SplitNum)
        {
            return (double)EncodingConvert.VersionString2Number(SplitStr, SplitNum);
        }

        public static double GetTextDisplayWidth(string str, System.Windows.Media.FontFamily fontFamily, System.Windows.FontStyle fontStyle, System.Windows.FontWeight fontWeight, System.Windows.FontStretch fontStretch, double fontSize)
        {
            return (double)EncodingConvert.GetTextDisplayWidth(str, fontFamily, fontStyle, fontWeight, fontStretch, fontSize);
        }
        public static string GenerateFileMD5(string fileName)
        {
            return EncodingConvert.GenerateFileMD5(fileName);
        }
    }

}
