using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SelriLia.Tests
{
    /// <summary>
    /// ip.ini in the test output folder, written one section at a time so the fixtures that name
    /// their stand-ins there keep each other's sections.
    /// </summary>
    public static class IpIni
    {
        private static readonly object writing = new object();

        /// <summary>Replaces (or adds) the section with the given key=value lines.</summary>
        public static void Write(string section, params string[] lines)
        {
            lock (writing)
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ip.ini");
                string text = File.Exists(file) ? File.ReadAllText(file) : "";
                text = Regex.Replace(text, @"^\[" + Regex.Escape(section) + @"\][^\[]*", "", RegexOptions.Multiline);
                // Written beside and renamed over, so a reader never sees the file half written.
                File.WriteAllText(file + ".new", text + "[" + section + "]\r\n" + string.Join("", lines.Select(l => l + "\r\n")));
                if (File.Exists(file))
                {
                    File.Replace(file + ".new", file, null);
                }
                else
                {
                    File.Move(file + ".new", file);
                }
            }
        }
    }
}
