// Out of the build (see README): StringUtils members from another version. Nothing calls them and
// the EncodingConvert class they forward to is not in the tree.
using System;

namespace SelriLia
{
    /// <summary>
    /// Thin static facade: every member forwards to EncodingConvert, so behaviour such as null
    /// handling and output format is decided there.
    /// </summary>
    partial class StringUtils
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
