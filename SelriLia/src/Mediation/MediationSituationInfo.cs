/*
 * Situation option holding a code, text and a selection flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelriLia.Mediation
{
    internal class MediationSituationInfo
    {
        public string situationCode;
        public string situation { get; set; }
        public bool isSelected;

        /// <summary>
        /// Lists and combo boxes that show the object directly display the situation text.
        /// </summary>
        public override string ToString()
        {
            return situation;
        }

    }
}
