/*
 * Result option holding a code, full text, shortened display text and a selection flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelriLia.Mediation
{
    public class MediationResultInfo
    {
        public string resultCode;
        /// <summary>
        /// Properties, unlike the plain fields, can be read by WPF data binding.
        /// </summary>
        public string result { get; set; }
        public string ellipsisResult { get; set; }
        public bool isSelected;

        public override string ToString()
        {
            return result;
        }
    }
}
