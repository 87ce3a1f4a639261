/*
 * Dialog that shows an error hint and hands control back to the guide window. Its close button and
 * its yes button take the same path: they raise the skip event with the guide-window target and
 * then close the dialog. Dragging the title bar with the left button held moves the window.
 */
using SelriLia.Login;
using SelriLia.Meeting;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SelriLia.Guide
{
    public partial class ErrorHintWindow
    {
        public delegate void ErrorHintWindowSkip(WindowSkipEventArgs e);
        public event ErrorHintWindowSkip errorHintWindowSkipEvent;

        private LoginManager loginManager = LoginManager.SharedInstance;
        public delegate void ErrorHintWindowRepeatLogin();
        public event ErrorHintWindowRepeatLogin repeatLogin;

        public ErrorHintWindow()
        {
            InitializeComponent();
        }

        private void SkipWindow(WindowSkipIndex index)
        {
            // Subscribers are notified before Close runs, so they can react while this dialog
            // still exists. With no subscriber, the dialog simply closes.
            errorHintWindowSkipEvent?.Invoke(new WindowSkipEventArgs(this, index));
            Close();
        }

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove needs the left button to be held down, and it throws otherwise. This check
            // stops plain mouse movement from calling it.
            if (e.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }

        private void OnCloseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            SkipWindow(WindowSkipIndex.GuideWindow);
        }

        private void OnYesButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            SkipWindow(WindowSkipIndex.GuideWindow);
        }
    }
}
