/*
 * Bindable row model for a meeting list. Each property setter stores the value and raises
 * PropertyChanged with that property's name, so bound XAML elements refresh. Setters raise the
 * event even when the new value equals the old one. Every property except Type is a string, so
 * callers format numbers before assigning them.
 */
using System;
using System.ComponentModel;

namespace SelriLia.MeetingList
{
    class EnterMeetingListItem : INotifyPropertyChanged //实现INotifyPropertyChanged接口的类，通过Xaml的binding绑定这个类的属性  
    {
        string _ImageSource;
        string _MeetingName;
        string _MemberRealNum;
        string _MemberRealNumColor;
        string _MemberCount;
        string _MeetingTime;
        string _BtnTag;
        string _TextTitle;
        string _BtnCur;
        int _Type;

        public string ImageSource //ImageSource
        {
            get { return _ImageSource; }
            set
            {
                _ImageSource = value;
                // The name passed must match the property name exactly; a mismatch leaves bindings
                // on this property stale.
                FirePropertyChanged("ImageSource");
            }
        }
        public string MeetingName //MeetingName
        {
            get { return _MeetingName; }
            set
            {
                _MeetingName = value;
                FirePropertyChanged("MeetingName");
            }
        }
        public string MemberRealNum //MemberRealNum
        {
            get { return _MemberRealNum; }
            set
            {
                _MemberRealNum = value;
                FirePropertyChanged("MemberRealNum");
            }
        }
        public string MemberRealNumColor //MemberRealNumColor
        {
            get { return _MemberRealNumColor; }
            set
            {
                _MemberRealNumColor = value;
                FirePropertyChanged("MemberRealNumColor");
            }
        }
        public string MemberCount //MemberCount
        {
            get { return _MemberCount; }
            set
            {
                _MemberCount = value;
                FirePropertyChanged("MemberCount");
            }
        }
        public string MeetingTime //MeetingTime
        {
            get { return _MeetingTime; }
            set
            {
                _MeetingTime = value;
                FirePropertyChanged("MeetingTime");
            }
        }
        public string BtnTag //BtnTag
        {
            get { return _BtnTag; }
            set
            {
                _BtnTag = value;
                FirePropertyChanged("BtnTag");
            }
        }
        public string TextTitle //TextTitle
        {
            get { return _TextTitle; }
            set
            {
                _TextTitle = value;
                FirePropertyChanged("TextTitle");
            }
        }
        public string BtnCur //btnCur
        {
            get { return _BtnCur; }
            set
            {
                _BtnCur = value;
                FirePropertyChanged("BtnCur");
            }
        }
        public int Type //Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                FirePropertyChanged("Type");
            }
        }

        /// <summary>
        /// Both the event and FirePropertyChanged are virtual, so a subclass can change how
        /// notifications are raised.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;
        public virtual void FirePropertyChanged(string propertyName)
        {
            // With no subscribers, for example before any binding attaches, setting a property
            // only stores the value.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
