/*
 * Shows a window listing the meetings the user can join, loading them on a background thread and
 * filtering them by search text. The constructor subscribes OnListMonitor and then starts
 * RefreshMeetings, which shows a loading hint and runs LoadMeetingListInfo on a background thread.
 * That thread asks the MeetingListManager singleton to load, then returns to the UI thread through
 * the Dispatcher, where success raises listMonitor. InitList then builds the full card list, and
 * ReloadMeetingList rebuilds the visible MeetingList from it using SearchText. SetHint and
 * ShowMeetingList share the label and list-box visibility state. Entering a meeting or closing the
 * window is reported to outside code through EnterMeetingEvent and CloseEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using SelriLia.Meeting;
using SelriLia.Login;
using SelriLia.Common;
using log4net;

using System.Windows.Markup;
namespace SelriLia.MeetingList
{
    public partial class MeetingListPage : Window, INotifyPropertyChanged
    {

        /// <summary>
        /// Raised on the UI thread by LoadMeetingListInfo, and only with true; a failed load shows
        /// a hint instead of raising it.
        /// </summary>
        public delegate void InitListMonitor(bool success);
        public event InitListMonitor listMonitor;

        public delegate void EnterMeeting(string meetingId);
        /// <summary>
        /// Carries the card's MeetingTag, which InitList fills with the meeting's ReserveId.
        /// </summary>
        public event EnterMeeting EnterMeetingEvent;

        public delegate void MeetingListPageClose();
        public event MeetingListPageClose CloseEvent;

        /// <summary>
        /// One tooltip is shared by every text block; ShowTooltip_MouseMove retargets it and
        /// HideTooltip_MouseLeave closes it.
        /// </summary>
        ToolTip tip = new ToolTip();
        private System.Windows.Threading.DispatcherTimer disTimer;

        public MeetingListPage()
        {
            InitializeComponent();
            listMonitor += OnListMonitor;
            // Starts the first load, so the window opens with the loading hint until the
            // background thread reports back.
            InitEventHandler();
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached.
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region 属性
        MeetingListManager _mtgListManager = null;
        public String UserName
        {
            get { return _userName; }
        }
        /// <summary>
        /// Stays null until Window_Loaded calls SetCaptionInfo.
        /// </summary>
        string _userName = null;

        public string SearchText
        {
            get { return _searchText; }
            // Every assignment, even one with an unchanged value, notifies and rebuilds
            // MeetingList.
            set { _searchText = value; NotifyPropertyChanged("SearchText"); OnSearchCommand(); }
        }
        private string _searchText = null;

        public bool SearchGridVisible
        {
            get { return _searchGridVisible; }
            set { _searchGridVisible = value; NotifyPropertyChanged("SearchGridVisible"); }
        }
        private bool _searchGridVisible = false;

        /// <summary>
        /// Read-only; ShowMeetingList writes the backing field directly, which raises no
        /// PropertyChanged.
        /// </summary>
        public bool HintVisible
        {
            get { return _hintVisible; }
          
        }
        private bool _hintVisible = true;

        public bool MeetingListBoxVisible
        {
            get { return _meetingListBoxVisible; }
            set {  _meetingListBoxVisible = value; NotifyPropertyChanged("MeetingListBoxVisible"); }
        }
        private bool _meetingListBoxVisible = false;

        public bool SonMeetingListVisible
        {
            get { return _sonMeetingListVisible; }
            set { _sonMeetingListVisible = value; NotifyPropertyChanged("SonMeetingListVisible"); }
        }
        private bool _sonMeetingListVisible = false;

        public bool SonMeetingListHintVisible
        {
            get { return _sonMeetingListHintVisible; }
            set { _sonMeetingListHintVisible = value; NotifyPropertyChanged("SonMeetingListHintVisible"); }
        }
        private bool _sonMeetingListHintVisible = false;

        public bool BunchButtonVisible
        {
            get { return _bunchButtonVisible; }
            set { _bunchButtonVisible = value; NotifyPropertyChanged("BunchButtonVisible"); }
        }
        private bool _bunchButtonVisible = false;

        public string TotalSonMeetingNumber
        {
            get { return _totalSonMeetingNumber; }
        }
        private string _totalSonMeetingNumber = "0";

        /// <summary>
        /// Holds every card from the last successful load, while MeetingList is the filtered view
        /// rebuilt from it; a null value is treated as empty by ShowMeetingList.
        /// </summary>
        List<MeetingListItem> _allMeetingList = null;

        public ObservableCollection<MeetingListItem> MeetingList
        {
            get { return _meetingList; }
        }

        private ObservableCollection<MeetingListItem> _meetingList = new ObservableCollection<MeetingListItem>();

        public ObservableCollection<SonMeetingItem> SonMeetingList
        {
            get { return _sonMeetingList; }
            set { _sonMeetingList = value; }
        }
        private ObservableCollection<SonMeetingItem> _sonMeetingList = new ObservableCollection<SonMeetingItem>();
        /// <summary>
        /// The explicit add and remove store handlers in this field so NotifyPropertyChanged can
        /// invoke the delegate directly.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }
        #endregion 属性

        private void InitEventHandler()
        {
            RefreshMeetings(null);
        }

        /// <summary>
        /// 后台线程加载会议列表，结果经 Dispatcher 回到界面
        /// </summary>
        private void RefreshMeetings(object state)
        {
            // SetHint also hides the list box while loading.
            SetHint("加载中…");
            System.Threading.Thread thread = new System.Threading.Thread(LoadMeetingListInfo);
            // A background thread does not keep the process alive if the window closes mid-load.
            thread.IsBackground = true;
            thread.Start();
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Each click starts another load thread, and each one that succeeds rebuilds the cards
            // when it completes.
            RefreshMeetings(null);
        }

        /// <summary>
        /// 由会议管理器的列表生成卡片数据
        /// </summary>
        private void InitList()
        {
            _allMeetingList = new List<MeetingListItem>();
            // A null list from the manager is treated as empty, which leads to the no-meetings
            // hint.
            foreach (MeetingInfo info in MeetingListManager.GetInstance().GetList() ?? new List<MeetingInfo>())
            {
                MeetingListItem item = new MeetingListItem
                {
                    MeetingName = info.MtgName,
                    MeetingBianHao = info.ReserveId,
                    MeetingTag = info.ReserveId,
                    MeetingStartTime = info.startTimeGMT,
                    SonMeetingList = new ObservableCollection<SonMeetingItem>()
                };
                foreach (SeriesCase seriesCase in info.SeriesCases ?? new List<SeriesCase>())
                {
                    // The name and content are joined with no separator, so a name "A" with
                    // content "B" gives "AB".
                    item.SonMeetingList.Add(new SonMeetingItem { ReserveId = seriesCase.Id, CaseName = seriesCase.Name, CaseNameAndContent = seriesCase.Name + seriesCase.Content });
                }
                // Both flags must equal 1; for example IsSerialCase 1 with IsMainCase 0 hides the
                // button.
                item.BunchButtonVisible = info.IsSerialCase == 1 && info.IsMainCase == 1;
                _allMeetingList.Add(item);
            }
            ReloadMeetingList();
        }
        #region 会议监听与刷新
        public void OnListMonitor(bool success)
        {
            // The flag is ignored because the event is only raised after a successful load.
            InitList();
        }
        private void UpdateEnterMeetingListInfo(List<MeetingInfo> listMtgInfo)
        {
        }

        private void LoadMeetingListInfo()
        {
            // Blocks only this background thread while the manager loads.
            bool res = MeetingListManager.GetInstance().InitMeetingListInfo();
            // BeginInvoke is needed because LabelTip and the bound collections belong to the UI
            // thread.
            this.Dispatcher.BeginInvoke((Action)delegate
            {
                if (res)
                {
                    LabelTip.Visibility = Visibility.Hidden;
                    // The constructor attaches OnListMonitor before the first load starts.
                    listMonitor?.Invoke(true);
                    return;
                }
                // On failure _allMeetingList keeps the previous load's cards, but SetHint hides
                // the list box.
                SetHint("开庭列表加载失败");
            });
        }

        private void ReloadMeetingList()
        {
            // Clearing first keeps a new filter from adding the same cards twice.
            this.MeetingList.Clear();
            ShowMeetingList();
        }
        #endregion
        #region 会议列表相关
        public void ShowMeetingList()
        {
            //控制界面显示和隐藏
            if (_allMeetingList == null || _allMeetingList.Count == 0)
            {
                SetHint("暂无可参加会议");
                return;
            }

            _hintVisible = false;
            SetHint(null);
            // Order matters: SetHint above forces MeetingListBoxVisible to false, so the box is
            // shown after it.
            MeetingListBoxVisible = true;
            foreach (var item in _allMeetingList)
            {
                // 搜索框有内容时只显示案名或案号含该内容的卡片
                if (string.IsNullOrEmpty(SearchText) || SearchMatches(item))
                {
                    this.MeetingList.Add(item);
                }
            }
            // For example, if the search text matches no card, this hint is shown and SetHint
            // hides the list box again.
            if (this.MeetingList.Count == 0)
            {
                SetHint("未查询到此数据");
            }
        }

        private bool SearchMatches(MeetingListItem item)
        {
            // String.Contains is ordinal and case-sensitive; a null name or number counts as no
            // match.
            return (item.MeetingName?.Contains(SearchText) ?? false) || (item.MeetingBianHao?.Contains(SearchText) ?? false);
        }

        private void SetCaptionInfo()
        {
            // Called from Window_Loaded, and UserName is notified by hand because it has no
            // setter.
            _userName = LoginManager.GetInstance().GetName();
            NotifyPropertyChanged("UserName");
        }

        #endregion

        #region 预定会议相关

        /// <summary>
        /// 从保存的全部卡片中按搜索框重新筛选；为空时显示全部
        /// </summary>
        private void OnSearchCommand()
        {
            // Runs the same rebuild as the SearchText setter, using the current text.
            ReloadMeetingList();
        }
        private void SonMeetingListClose(object sender, RoutedEventArgs e)
        {
            // Only hides the sub-meeting panel; SonMeetingList keeps its items.
            SonMeetingListVisible = false;
        }



        private void OnBunchButtonClicked(object sender, RoutedEventArgs e)
        {

            // On success the card's main case is entered and the hearing joins the series; a
            // false result shows a single-button notice that no session can be entered.
            if (MeetingListManager.GetInstance().BunchScheduleMeeting())
            {
                // The button's DataContext is its card; if it is not a MeetingListItem, nothing is
                // raised.
                MeetingListItem item = (sender as FrameworkElement)?.DataContext as MeetingListItem;
                if (item != null)
                {
                    EnterMeetingEvent?.Invoke(item.MeetingTag);
                }
            }
            else
            {
                THMessageBoxOne toast = new THMessageBoxOne();
                // Owner ties the modal notice to this window, and ShowDialog blocks this handler
                // until the notice is closed.
                toast.Owner = this;
                toast.SetInfo("没有可进入会议");
                toast.ShowDialog();
            }

        }

        private void OnTextPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 回车执行搜索，不进入输入框
            if (e.Key == Key.Return)
            {
                OnSearchCommand();
                // Marking the key handled keeps Return from reaching the text box.
                e.Handled = true;
            }
        }

        private void OnSearchTextPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Only pastes that carry text are allowed; any other pasted data cancels the paste.
            if (!e.DataObject.GetDataPresent(typeof(string)))
            {
                e.CancelCommand();
            }
        }
        #endregion

        private void OnBtnMinClicked(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left button is down, so the
            // check must come first.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        public void SetHint(string hint)
        {
            // Null hides the label completely, while any string, even an empty one, shows it.
            if (hint == null)
            {
                LabelTip.Content = string.Empty;
                LabelTip.Visibility = Visibility.Collapsed;
            }
            else
            {
                LabelTip.Content = hint;
                LabelTip.Visibility = Visibility.Visible;
            }
            // Every call shows the search grid and hides the list box, so code that shows cards
            // must set MeetingListBoxVisible afterwards.
            this.SearchGridVisible = true;
            this.MeetingListBoxVisible = false;
        }

        private void OnBtnEnterMtgClicked(object sender, RoutedEventArgs e)
        {
            MeetingListItem item = (sender as FrameworkElement)?.DataContext as MeetingListItem;
            if (item != null)
            {
                EnterMeetingEvent?.Invoke(item.MeetingTag);
            }
        }

        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            // Raised before Close, so handlers run while the window is still open.
            if (this.CloseEvent != null)
            {
                this.CloseEvent();
            }

            this.Close();
        }

        private void HideTooltip_MouseLeave(object sender, MouseEventArgs e)
        {
            tip.IsOpen = false;
        }

        /// <summary>
        /// 文字被截断时以提示框显示全文
        /// </summary>
        private void ShowTooltip_MouseMove(object sender, MouseEventArgs e)
        {
            TextBlock textBlock = sender as TextBlock;
            if (textBlock == null || string.IsNullOrEmpty(textBlock.Text))
            {
                return;
            }
            // Measures the full text in the block's own font and compares it with the width
            // actually drawn; a wider result means the text is cut off.
            double width = GetTextDisplayWidth(textBlock.Text, textBlock.FontFamily, textBlock.FontStyle,
                textBlock.FontWeight, textBlock.FontStretch, textBlock.FontSize);
            if (width <= textBlock.ActualWidth)
            {
                return;
            }
            tip.Content = textBlock.Text;
            tip.PlacementTarget = textBlock;
            tip.IsOpen = true;
        }

        private double GetTextDisplayWidth(string str, FontFamily fontFamily, FontStyle fontStyle,
                               FontWeight fontWeight, FontStretch fontStretch, double FontSize)
        {
            // The brush does not matter because only the measured width is used.
            FormattedText fText = new FormattedText(
                     str,
                     System.Globalization.CultureInfo.CurrentUICulture,
                     FlowDirection.LeftToRight,
                     new Typeface(fontFamily, fontStyle, fontWeight, fontStretch),
                     FontSize,
                     Brushes.Red);
            // Trailing spaces count toward the width; for example, text measuring 120 in a block
            // 100 wide opens the tooltip.
            return fText.WidthIncludingTrailingWhitespace;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The user name is read once the window has loaded, not in the constructor.
            SetCaptionInfo();
        }
    }
}
