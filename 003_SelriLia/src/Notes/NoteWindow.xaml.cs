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
        }
    }
}
