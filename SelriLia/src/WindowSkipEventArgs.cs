/*
 * Carries the sender and the chosen WindowSkipIndex as public fields for window-skip
 * notifications.
 */
namespace SelriLia
{
    public class WindowSkipEventArgs
    {
        public WindowSkipIndex index;
        public object sender;

        public WindowSkipEventArgs(object sender, WindowSkipIndex index)
        {
            this.sender = sender;
            this.index = index;
        }
    }
}
