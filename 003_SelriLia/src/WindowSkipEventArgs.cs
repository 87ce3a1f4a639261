namespace SelriLia
{
    /// <summary>
    /// Carries the target WindowSkipIndex as a public field, not a property.
    /// </summary>
    public class WindowSkipEventArgs
    {
        public WindowSkipIndex index;
    }
}
