/*
 * Shows the details of a finished hearing in a window whose title bar can be dragged, with a close
 * button. The constructor fixes the title, and callers fill the other fields through the Set
 * methods, which write strings straight into named XAML text blocks with no binding. Calling a
 * setter again overwrites its field. The bound properties keep their own backing fields. Mouse
 * handlers share one lazily created tooltip that echoes a hovered field's text.
 */
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SelriLia
{
    /// <summary>
    /// EndWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EndWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// One tooltip is shared by every field, so only the last hovered field's hint is ever
        /// open.
        /// </summary>
        private ToolTip _tip;
        /// <summary>
        /// Both visibility flags start false until a caller sets them.
        /// </summary>
        private bool _serialCaseVisible = false;
        private bool _otherVisible = false;
        private string _meetingTimeText;
        private string _startTimeText;
        private string _judgeContent;
        /// <summary>
        /// Only OtherVisible raises PropertyChanged; bindings to the other properties see only the
        /// value read when they first bind.
        /// </summary>
        public bool SerialCaseVisible
        {
            get { return _serialCaseVisible; }
            set
            {
                _serialCaseVisible = value;
            }
        }
        public bool OtherVisible
        {
            get { return _otherVisible; }
            set
            {
                _otherVisible = value;
                // With no subscribers the event is null, and raising it would throw
                // NullReferenceException.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OtherVisible"));
                }
            }
        }

        public string MeetingTimeText
        {
            get { return _meetingTimeText; }
            set
            {
                _meetingTimeText = value;
            }
        }
        public string StartTimeText
        {
            get { return _startTimeText; }
            set
            {
                _startTimeText = value;
            }
        }
        public string JudgeContent
        {
            get { return _judgeContent; }
            set
            {
                _judgeContent = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public EndWindow()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named elements are created only when
            // the XAML loads.
            EndTitle.Text = "庭审已结束";
        }

        public void SetName(string name)
        {
            // Name here is the XAML-named element, which hides the window's own Name string, so
            // .Text resolves.
            Name.Text = name;
        }
        public void SetNumber(string number)
        {
            Number.Text = number;
        }
        public void SetTime(string time)
        {
            this.Time.Text = time;
        }

        public void SetJudgeName(string judgeName)
        {
            this.JudgeName.Text = judgeName;
        }
        public void SetStartTime(string startDay)
        {
            this.StartDay.Text = startDay;
        }
        public void SetClientName(string clientName)
        {
            this.ClientName.Text = clientName;
        }
        public void SetOtherName(string clientName)
        {
            this.OtherName.Text = clientName;
        }
        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left button is down, so plain
            // hover moves are ignored.
            if (e.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }

        /// <summary>
        /// Wired to MouseEnter despite its name; the hint shows the field's current text, so an
        /// empty field gives an empty hint.
        /// </summary>
        private void ShowTooltip_MouseMove(object sender, MouseEventArgs e)
        {
            TextBlock textBlock = sender as TextBlock;
            // Handlers attached to anything other than a TextBlock do nothing.
            if (textBlock == null)
            {
                return;
            }
            if (_tip == null)
            {
                // Created on first hover, then reused for every later hover.
                _tip = new ToolTip();
            }
            _tip.Content = textBlock.Text;
            // Anchors the shared tip to the hovered field rather than its previous target.
            _tip.PlacementTarget = textBlock;
            _tip.IsOpen = true;
        }
        private void HideTooltip_MouseLeave(object sender, MouseEventArgs e)
        {
            // A leave that comes before any hover finds no tip yet, so nothing is closed.
            if (_tip != null)
            {
                _tip.IsOpen = false;
            }
        }
    }
}
