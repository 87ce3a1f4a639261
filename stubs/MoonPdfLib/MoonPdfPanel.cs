// Stand-in for MoonPdfLib's MoonPdfPanel (the PDF viewer control the evidence viewer hosts):
// a plain control; it renders no PDF pages.
using System.Windows.Controls;

namespace MoonPdfLib
{
    public class MoonPdfPanel : UserControl
    {
        public void OpenFile(string pdfFilename)
        {
        }

        public void Unload()
        {
        }
    }
}
