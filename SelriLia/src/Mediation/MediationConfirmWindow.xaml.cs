/*
 * A dialog where the local participant agrees or disagrees with a mediation. Either button builds
 * a confirmation record with the manager's participant id, logs it, passes it to the shared
 * MediationManager and then closes the window. Dragging the title bar moves the window, and each
 * load resets the hint label.
 */
using System.Windows;
using System.Windows.Input;

namespace SelriLia.Mediation
{
    public partial class MediationConfirmWindow : Window
    {
        private int hintTimerCount = 0;
        private const string STR_LABEL_HINT_PREFIX = "提醒";

        public MediationConfirmWindow()
        {
            InitializeComponent();
        }

        private void OnButtonDisagreeClicked(object sender, RoutedEventArgs e)
        {
            MediationConfirm(false);
        }

        /// <summary>
        /// 本方当事人的确认结果交给MediationManager（确认列表与事件），然后关闭
        /// </summary>
        private void MediationConfirm(bool agree)
        {
            MediationManager manager = MediationManager.GetInstance();
            MediationConfirmInfo info = new MediationConfirmInfo();
            info.userId = manager.ParticipantId;
            info.confirmResult = agree ? MediationConfirmResult.CONFIRM_RESULT_AGREE : MediationConfirmResult.CONFIRM_RESULT_DISAGREE;
            // The log line shows the result in the form given by Result2InterfaceParam, not as the
            // enum name.
            SelriLia.Log.GalriRel.WriteLog("调解确认 " + info.userId + " result=" + MediationConfirmInfo.Result2InterfaceParam(info.confirmResult));
            manager.UserConfirm(info);
            Close();
        }

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws unless the left button is down, so the check guards it during plain
            // mouse moves.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void OnButtonAgreeClicked(object sender, RoutedEventArgs e)
        {
            MediationConfirm(true);
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            LabelHint.Content = STR_LABEL_HINT_PREFIX;
            // If the resource is missing or not a SolidColorBrush, the as-cast yields null.
            LabelHint.Foreground = (App.Current.TryFindResource("HintGrayForeground") as System.Windows.Media.SolidColorBrush);

            hintTimerCount = 0;
        }
    }
}
