// Stand-in for MoonPdfLib's MoonPdfPanel (the PDF viewer control the evidence viewer hosts):
// a plain control that keeps the opened file; it renders no PDF pages.
using System.Windows.Controls;

namespace MoonPdfLib
{
    public class MoonPdfPanel : UserControl
    {
        public string CurrentFile { get; private set; }

        public void OpenFile(string pdfFilename)
        {
            CurrentFile = pdfFilename;
        }

        public void Unload()
        {
            CurrentFile = null;
        }
    }
}
