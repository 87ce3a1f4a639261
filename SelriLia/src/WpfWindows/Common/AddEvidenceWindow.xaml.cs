/*
 * Implements a dialog for searching the current meeting list by case name or case number,
 * selecting results and returning them through a callback. Each assignment to SearchText refilters
 * LocalManager.Instance.myMeetings into MeetingList and sets visibility flags, which
 * PropertyChanged reports to the bindings. The ascription type given to the constructor is kept
 * and passed back unchanged when OK is clicked, together with whether the current meeting is a
 * serial case. AddEvidenceCall must be set before OK is clicked, or the selection is not passed
 * anywhere when the window closes.
 */
using SelriLia.MeetingList;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Enum = SelriLia.Enum;

namespace SelriLia.WpfWindows.Common
{
    /// <summary>
    /// AddEvidenceWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddEvidenceWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Receives the selected items, the ascription type given to the constructor and the
        /// serial-case flag read when OK is clicked.
        /// </summary>
        public delegate void AddEvidenceCallBack(List<SonMeetingItem> sonMeetingList, Enum.AscriptionType ascriptionType, bool isSerialCase);
        public AddEvidenceCallBack AddEvidenceCall;
        private Enum.AscriptionType _ascriptionType;
        private System.Windows.Threading.DispatcherTimer disTimer;
        private String _searchText;
        public String SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                _searchText = value;
                FirePropertyChanged("SearchText");
                // Each change re-reads the shared list, so the filter runs against the current
                // collection rather than one captured when the window opened.
                this._allMeetingList = LocalManager.Instance.myMeetings;
                // Null or empty text resets the view.
                if (String.IsNullOrEmpty(this._searchText))
                {
                    this.SearchGridVisible = false;
                    this.MeetingListBoxVisible = false;
                    this.SearchHintVisible = true;
                    LabelTip.Content = "";
                    return;
                }

                // string.Contains is ordinal and case-sensitive, so the text "ab" does not match a
                // case name "AB-1".
                Func<SonMeetingItem, bool> matchesCaseName = (a => {
                    return a.CaseName.Contains(SearchText);
                });
                Func<SonMeetingItem, bool> matchesCaseNumber = (a => {
                    return a.CaseNumber.Contains(SearchText);
                });


                // Case-name matches take priority: if "12" appears in one item's case name, only
                // that item is shown, even when other items have "12" in their case number.
                this.MeetingList = new System.Collections.ObjectModel.ObservableCollection<SonMeetingItem>(this._allMeetingList.Where(matchesCaseName));
                if (this.MeetingList.Count > 0)
                {
                    this.SearchHintVisible = false;
                    this.SearchGridVisible = true;
                    this.MeetingListBoxVisible = true;
                    // The fallback branch below leaves SearchHintVisible and HintLabelVisible
                    // unchanged, so they keep whatever values an earlier assignment gave them.
                    this.HintLabelVisible = false;

                }
                else if (this.MeetingList.Count <= 0)
                {
                    // This fallback replaces MeetingList with the case-number matches and shows
                    // them when there are any.
                    this.MeetingList = new System.Collections.ObjectModel.ObservableCollection<SonMeetingItem>(this._allMeetingList.Where(matchesCaseNumber));
                    // With no match by name or number, MeetingList ends up empty and both the grid
                    // and the list box are hidden.
                    this.SearchGridVisible = this.MeetingList.Count > 0;
                    this.MeetingListBoxVisible = this.MeetingList.Count > 0;

                }
            }
        }
        private Boolean _searchGridVisible;
        public Boolean SearchGridVisible
        {
            get
            {
                return _searchGridVisible;
            }
            set
            {
                _searchGridVisible = value;
                FirePropertyChanged("SearchGridVisible");
            }
        }
        private Boolean _meetingListBoxVisible;
        public Boolean MeetingListBoxVisible
        {
            get
            {
                return _meetingListBoxVisible;
            }
            set
            {
                _meetingListBoxVisible = value;
                FirePropertyChanged("MeetingListBoxVisible");
            }
        }
        private Boolean _searchHintVisible;
        public Boolean SearchHintVisible
        {

            get
            {
                return _searchHintVisible;
            }
            set
            {
                _searchHintVisible = value;
                FirePropertyChanged("SearchHintVisible");
            }
        }
        private Boolean _hintLabelVisible;
        public Boolean HintLabelVisible
        {
            get
            {
                return _hintLabelVisible;
            }
            set
            {
                _hintLabelVisible = value;
                FirePropertyChanged("HintLabelVisible");
            }
        }
        /// <summary>
        /// Reassigned on every SearchText change; it stays null until the first assignment.
        /// </summary>
        private ObservableCollection<SonMeetingItem> _allMeetingList;
        private ObservableCollection<SonMeetingItem> _meetingList;
        public ObservableCollection<SonMeetingItem> MeetingList
        {
            get
            {
                return _meetingList;
            }
            set
            {
                _meetingList = value;
                FirePropertyChanged("MeetingList");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// MeetingList stays null until SearchText is first set to a non-empty value.
        /// </summary>
        public AddEvidenceWindow(Enum.AscriptionType ascriptionType)
        {
            InitializeComponent();
            _ascriptionType = ascriptionType;
        }

        private void FirePropertyChanged(string propertyName)
        {
            // The null-conditional call lets properties change before any binding has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 搜索框只接受文本粘贴
        /// </summary>
        private void OnSearchTextPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Cancels pastes that have no string form, such as files or images, so only text
            // reaches the search box.
            if (!e.DataObject.GetDataPresent(typeof(string)))
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// 确定：把选中的案件交给回调；当前庭审为系列案件时一并说明
        /// </summary>
        private void OnBtnOkClicked(object sender, RoutedEventArgs e)
        {
            // An empty selection still reaches the callback, as an empty list.
            List<SonMeetingItem> selected = MeetingListBox.SelectedItems.Cast<SonMeetingItem>().ToList();
            // The flag is stored as an integer where 1 means serial; if no meeting info is
            // returned, the comparison is false and the case counts as not serial.
            bool isSerialCase = Meeting.MeetingInfoManager.GetInstance().GetMeetingInfo()?.IsSerialCase == 1;
            AddEvidenceCall?.Invoke(selected, _ascriptionType, isSerialCase);
            // The window closes whether or not a callback was set.
            Close();
        }
        /// <summary>
        /// 标题栏按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left button is down, which is
            // why the move is guarded by this check.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
        /// <summary>
        /// 关闭按钮被点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void OnTextPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking Return as handled in the preview phase stops the text box and its ancestors
            // from acting on Enter.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
            }
        }
    }
}
