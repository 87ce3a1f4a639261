using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls; 

namespace SelriLia.Notes.DevSettings
{
    /// <summary>
    /// 麦克风选项类型
    /// </summary>
    public class MicOptionType
    {
        public const string STR_MICOPTION_CLOSE = "关闭";
        public const string STR_MICOPTION_SINGLE = "单声道";
        public const string STR_MICOPTION_MULTI = "多声道";
    }

    public class MicOptionInfo
    {
        #region 私有数字段
        private string _micOption;
        #endregion
        #region 公开属性

        public string MicOption
        {
            get { return _micOption; }
            set { _micOption = value; }
        }
        #endregion

        public override string ToString()
        {
            return this.MicOption;
        }
    }

    class SettingsItem
    {
        #region 私有数字段
        private string _devName;
        private string _completeDevName;
        private string _disDevName;
        private string _seletedUserTitle;
        private string _seletedLeftUserTitle;
        private string _seletedRightUserTitle;
        private UserTitleInfo _seletedUserTitleInfo;
        private UserTitleInfo _seletedLeftUserTitleInfo;
        private UserTitleInfo _seletedRightUserTitleInfo;

        private ObservableCollection<UserTitleInfo> _singleUserTitleCollection;
        private ObservableCollection<UserTitleInfo> _multiLeftUserTitleCollection;
        private ObservableCollection<UserTitleInfo> _multiRightUserTitleCollection;
        private List<MicOptionInfo> _micOptionList;
        #endregion

        public SettingsItem(string devName, ObservableCollection<UserTitleInfo> userTitleCollection)
        {
            this.DevName = devName;
            this.DisDevName = devName;
            this.CompleteDevName = devName;
            InitMicOption();
            InitCollections(userTitleCollection);
        }

        #region 公开属性
        public string DevName
        {
            get { return _devName; }
            set { _devName = value; }
        }

        public string CompleteDevName
        {
            get { return _completeDevName; }
            set { _completeDevName = value; }
        }

        public string DisDevName
        {
            get { return _disDevName; }
            set { _disDevName = value; }
        }

        public string SeletedUserTitle
        {
            get { return _seletedUserTitle; }
            set { _seletedUserTitle = value; }
        }

        public string SeletedLeftUserTitle
        {
            get { return _seletedLeftUserTitle; }
            set { _seletedLeftUserTitle = value; }
        }

        public string SeletedRightUserTitle
        {
            get { return _seletedRightUserTitle; }
            set { _seletedRightUserTitle = value; }
        }

        public UserTitleInfo SeletedUserTitleInfo
        {
            get { return _seletedUserTitleInfo; }
            set { _seletedUserTitleInfo = value; }
        }

        public UserTitleInfo SeletedLeftUserTitleInfo
        {
            get { return _seletedLeftUserTitleInfo; }
            set { _seletedLeftUserTitleInfo = value; }
        }

        public UserTitleInfo SeletedRightUserTitleInfo
        {
            get { return _seletedRightUserTitleInfo; }
            set { _seletedRightUserTitleInfo = value; }
        }

        public ObservableCollection<UserTitleInfo> SingleUserTitleCollection
        {
            get { return _singleUserTitleCollection; }
            set { _singleUserTitleCollection = value; }
        }

        public ObservableCollection<UserTitleInfo> MultiLeftUserTitleCollection
        {
            get { return _multiLeftUserTitleCollection; }
            set { _multiLeftUserTitleCollection = value; }
        }

        public ObservableCollection<UserTitleInfo> MultiRightUserTitleCollection
        {
            get { return _multiRightUserTitleCollection; }
            set { _multiRightUserTitleCollection = value; }
        }

        public List<MicOptionInfo> MicOptionList
        {
            get { return _micOptionList; }
            set { _micOptionList = value; }
        }
        #endregion

        /// <summary>
        /// 初始化麦克风选项类型
        /// </summary>
        private void InitMicOption()
        {
            this.MicOptionList = new List<MicOptionInfo>();

            MicOptionInfo info1 = new MicOptionInfo();
            info1.MicOption = MicOptionType.STR_MICOPTION_CLOSE;
            this.MicOptionList.Add(info1);

            MicOptionInfo info2 = new MicOptionInfo();
            info2.MicOption = MicOptionType.STR_MICOPTION_SINGLE;
            this.MicOptionList.Add(info2);

            MicOptionInfo info3 = new MicOptionInfo();
            info3.MicOption = MicOptionType.STR_MICOPTION_MULTI;
            this.MicOptionList.Add(info3);
        }

        /// <summary>
        /// 给SettingsItem对象创建观测集合，方便以后的修改和通知机制
        /// 每个下拉条目都有名字，左通道，右通道
        /// </summary>
        private void InitCollections(ObservableCollection<UserTitleInfo> userTitleCollection)
        {
            this.SingleUserTitleCollection = new ObservableCollection<UserTitleInfo>();
            foreach (UserTitleInfo info in userTitleCollection)
            {
                this.SingleUserTitleCollection.Add(info);
            }
            this.MultiLeftUserTitleCollection = new ObservableCollection<UserTitleInfo>();
            foreach (UserTitleInfo info in userTitleCollection)
            {
                this.MultiLeftUserTitleCollection.Add(info);
            }

            this.MultiRightUserTitleCollection = new ObservableCollection<UserTitleInfo>();
            foreach (UserTitleInfo info in userTitleCollection)
            {
                this.MultiRightUserTitleCollection.Add(info);
            }
        }
    }
}
