/*
 * Shows court-discipline entries as numbered text in a draggable window. The caller must assign
 * lawdInfo before the window loads, because the Loaded handler reads its Count, and a null list
 * would throw there. Closing through OnClose runs closeCallback first, while the pass button
 * closes the window without running it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Windows.Ink;
using SelriLia.JsonParser;


namespace SelriLia.LawDiscipline
{
    /// <summary>
    /// LawDisciplineWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LawDisciplineWindow : Window
    {
        public CloseCallback closeCallback;
        public delegate void CloseCallback();

        public List<lawDisciplineInfo> lawdInfo;
        public JsonLawDisciplineParserObject lawdisciplineInfo; 

        public LawDisciplineWindow()
        {
            InitializeComponent();
            Loaded += (sender, e) =>
            {
                title.Text = "法庭纪律";
                SetTextBoxContent();
            };
        }

        #region UI
        /// <summary>
        /// Appends to whatever textBox already holds; for entries (1,"A") and (2,"B") it adds
        /// "1:A\n\n2:B", and an empty list adds nothing.
        /// </summary>
        private void SetTextBoxContent()
        {
            for (int i = 0; i < lawdInfo.Count; i++)
            {
                var info = lawdInfo[i];
                // Only the entry in the last position gets no separator.
                if (i != lawdInfo.Count - 1)
                    textBox.Text += info.index.ToString()+":"+info.text + "\n\n";
                else
                    textBox.Text += info.index.ToString()+":"+info.text;
            }   
        }

        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            OnClose();
        }

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove requires the left button to be down, so the check keeps it from being
            // called during a plain hover.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// 关闭并通知打开者
        /// </summary>
        public void OnClose()
        {
            closeCallback?.Invoke();
            Close();
        }

        /// <summary>
        /// 置于最前
        /// </summary>
        public void ToTop()
        {
            // Setting Topmost and then clearing it brings the window to the front without leaving
            // it pinned above other windows.
            Topmost = true;
            Activate();
            Topmost = false;
        }

        private void OnPassButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public new void Show()
        {
            base.Show();
        }

        /// <summary>
        /// Hides the base method; the bool? dialog result from base.ShowDialog is not passed back
        /// to callers.
        /// </summary>
        public new void ShowDialog()
        {
            base.ShowDialog();
        }

        private void CacuLateSize()
        {

        }
        #endregion

        public class lawDisciplineInfo
        {
            public int index;
            public string text;
        }
    }
}
