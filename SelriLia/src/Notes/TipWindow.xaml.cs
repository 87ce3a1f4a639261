/*
 * Shows a confirm-or-cancel tip whose text depends on the event type it was given. On confirm
 * only, it hands that type back to the caller's callback and then closes. NoteWindow opens it as a
 * modal dialog with SetAsr.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows;

namespace SelriLia.Notes
{
    /// <summary>
    /// TipWindow.xaml  
    /// </summary>
    public partial class TipWindow
    {
        public delegate void TipWindowConfirmBtnClickHandler(TipEventType type);

        private TipEventType TipType;

        private const string STR_TIP_TITLE = "提示";
        private const string STR_TIP_CONTENT_SETASR = "请设置语音识别";
        private const string STR_TIP_CONTENT_STOPASR = "是否关闭语音识别";

        /// <summary>
        /// Called with TipType when the user confirms.
        /// </summary>
        private TipWindowConfirmBtnClickHandler ConfirmBtnClick;

        public TipWindow(TipEventType type, TipWindowConfirmBtnClickHandler confirmBtnClick)
        {
            InitializeComponent();
            TipType = type;
            ConfirmBtnClick = confirmBtnClick;
            TbTipTitle.Text = STR_TIP_TITLE;
            // StopAsr gets the stop text; every other type, SetAsr included, gets the set text.
            TbTipContent.Text = type == TipEventType.StopAsr ? STR_TIP_CONTENT_STOPASR : STR_TIP_CONTENT_SETASR;
        }

        #region 窗口事件处理
            private void OnBtnConfirmClicked(object sender, RoutedEventArgs e)
            {
                // The callback runs before Close, while the dialog is still open. A null callback
                // is skipped and the tip just closes.
                ConfirmBtnClick?.Invoke(TipType);
                Close();
            }

            private void OnWindowLoaded(object sender, RoutedEventArgs e)
            {
            }

             /// <summary>
             /// Cancel closes the tip without invoking ConfirmBtnClick, so no action runs.
             /// </summary>
             private void OnBtnCancelClicked(object sender, RoutedEventArgs e)
            {
                Close();
            } 
        #endregion
    }
}
