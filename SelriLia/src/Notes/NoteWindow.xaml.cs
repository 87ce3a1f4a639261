/*
 * Builds the note window from its markup and reruns OnWindowLoaded, with null event data, each
 * time the window becomes visible.
 */
namespace SelriLia.Notes
{
    /// <summary>
    /// NoteWindow.xaml  
    /// </summary>
    public partial class NoteWindow
    {
        public NoteWindow()
        {
            InitializeComponent();
            IsVisibleChanged += (s, e) => { if (IsVisible) OnWindowLoaded(s, null); };
        }
    }
}
