/*
 * Holds the data for one meeting row in a list (MeetingListItem) and the sub-meeting entries it
 * carries (SonMeetingItem). Both classes implement INotifyPropertyChanged, but only the
 * BunchButtonVisible, CaseNameAndContent and CaseName setters raise PropertyChanged. Every other
 * setter just stores the value, so a bound view shows what it read when the binding was evaluated.
 */
using System;
using System.Collections.ObjectModel;
using SelriLia.Properties;
using GalaSoft.MvvmLight;
using System.ComponentModel;
using System.Windows;

namespace SelriLia.MeetingList
{
    /// <summary>
    /// 会议
    /// </summary>
    public class MeetingListItem : INotifyPropertyChanged
    {
        private string _imageSource;
        public string ImageSource  //启动图标地址
        {
            get { return _imageSource; }
            // Raises no change notification, so a bound image keeps its first value if this is
            // reassigned later.
            set
            {
                _imageSource = value;
            }
        }

        private string _meetingName;
        public string MeetingName
        {
            get { return _meetingName; }
            set
            {
                _meetingName = value;
            }
        }

        private string _meetingBianHao;
        public string MeetingBianHao  //会议编号
        {
            get { return _meetingBianHao; }
            set { _meetingBianHao = value; }
        }

        private string _meetingTag;
        public string MeetingTag
        {
            get { return _meetingTag; }
            set { _meetingTag = value; }
        }

        /// <summary>
        /// Kept as a string like MemberCount, so any numeric work needs parsing by the caller.
        /// </summary>
        private string _memberRealNum;
        public string MemberRealNum
        {
            get
            {
                return _memberRealNum;
            }
            set
            {
                _memberRealNum = value;
            }
        }

        /// <summary>
        /// Stored as a string and handed to whatever binds it; the class does not check that it
        /// names a valid colour.
        /// </summary>
        private string _memberRealNumColor;
        public string MemberRealNumColor
        {
            get
            {
                return _memberRealNumColor;
            }
            set
            {
                _memberRealNumColor = value;
            }
        }

        private string _memberCount;
        public string MemberCount
        {
            get { return _memberCount; }
            set
            {
                _memberCount = value;
            }
        }

        private string _meetingTime;
        public string MeetingTime
        {
            get { return _meetingTime; }
            set
            {
                _meetingTime = value;
            }
        }

        /// <summary>
        /// A numeric counterpart to the MeetingTime text; the setters do not keep the two in step.
        /// </summary>
        private long _meetingStartTime;
        public long MeetingStartTime
        {
            get { return _meetingStartTime; }
            set { _meetingStartTime = value; }
        }


        private string _btnTag;    //面板1=“开始”  面板2=“会前通知”
        public string BtnTag
        {
            get { return _btnTag; }
            set { _btnTag = value; }
        }


        private string _textTitle;
        public string TextTitle
        {
            get { return _textTitle; }
            set
            {                
                _textTitle = value;                
            }
        }


        private string _btnCur;                        //[1]开始;                                 [2]会前通知;        
        /// <summary>
        /// 按钮当前文本
        /// </summary>
        public string BtnCur
        {
            get { return _btnCur; }
            set
            {
               
                _btnCur = value;                
            }
        }

        /// <summary>
        /// Holds an integer type code; the class gives no meaning to any particular value.
        /// </summary>
        private int _type;
        /// <summary>
        /// 会议类型
        /// </summary>
        public int Type
        {
            get { return _type; }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Starts as null until assigned. The ObservableCollection reports its own adds and
        /// removals, but swapping in a new collection through this setter does not notify bindings.
        /// </summary>
        private ObservableCollection<SonMeetingItem> _sonMeetingList;  //子会议列表
        public ObservableCollection<SonMeetingItem> SonMeetingList
        {
            get { return _sonMeetingList; }
            set { _sonMeetingList = value; }
        }

        private bool _bunchButtonVisible;
        public bool BunchButtonVisible
        {
            get { return _bunchButtonVisible; }
            set
            {
                // Fires on every assignment, even when the new value equals the old one, so bound
                // visibility refreshes each time.
                _bunchButtonVisible = value;
                this.FirePropertyChanged("BunchButtonVisible");
            }
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invokes the handlers with this item as the sender and does nothing when no one has
        /// subscribed. It is virtual, so a subclass can change how notifications are sent.
        /// </summary>
        public virtual void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }


    /// <summary>
    /// 子会议
    /// </summary>
    [Serializable]
    public partial class SonMeetingItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the identifier string for this sub-meeting; nothing here checks its format or
        /// uniqueness.
        /// </summary>
        private string _reserveId;
        public string ReserveId 
        {
            get { return _reserveId; }        
            set { _reserveId = value; }
        }

        private string _caseNumber;
        public string CaseNumber
        {
            get { return _caseNumber; }          
            set { _caseNumber = value; }
        }

        private string _caseNameAndContent;
        public string CaseNameAndContent
        {
            get { return _caseNameAndContent; }
            // Raises CaseNameAndContent on every set, including repeats of the same text.
            set {             
                _caseNameAndContent = value;
                this.FirePropertyChanged("CaseNameAndContent");
            }
        }
        
        private string _caseName;
        public string CaseName
        {
            get { return _caseName; }
            set {          
                // Notifies only CaseName. CaseNameAndContent is a separate field and is not
                // updated from this value.
                _caseName = value;
                this.FirePropertyChanged("CaseName");
            }
        }


        //SonMeetingItem类

        private bool _isChecked;
        /// <summary>
        /// A two-way binding from a check box still writes into this property. If code sets it, the
        /// view is not told, because no notification is raised.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Leaves every field at its default: the strings are null and IsChecked is false.
        /// </summary>
        public SonMeetingItem()
        {
        }

        /// <summary>
        /// Has the same pattern as MeetingListItem.FirePropertyChanged: this item is the sender,
        /// and it does nothing when there are no subscribers.
        /// </summary>
        public virtual void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
