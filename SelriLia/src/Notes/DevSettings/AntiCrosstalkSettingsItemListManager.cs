/*
 * Groups per-device settings records under one holder. SettingsItem keeps a device's raw, source
 * and display names, together with its list of sharing users and the one currently selected.
 * SettingsItemListManager keeps a list of such records plus a user-list manager. Both nested types
 * are private to the enclosing class, so only its code can reach them. Properties only store and
 * return their backing fields, with no checks or change notices.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SelriLia.Notes.DevSettings
{
    class AntiCrosstalkSettingsItemListManager
    {
        #region 类
        /// <summary>
        /// Plain record for one device: any value, including null, is accepted by each setter, and
        /// nothing here checks that SeletedUserTitleInfo is in UserTitleCollection or that
        /// SeletedUserTitle matches it.
        /// </summary>
        class SettingsItem
        {
            #region 私有变量
            private string _devName;                                        //设备名称 
            private string _completeDevName;                         // 当前共享的source名称
            private string _disDevName;                                 //显示设备名称
            private string _seletedUserTitle;                                //设备共享当前用户的title   
            private UserTitleInfo _seletedUserTitleInfo;            //设备共享当前的用户 
            /// <summary>
            /// The collection raises change events when users are added or removed, but replacing
            /// the whole collection through the setter raises none.
            /// </summary>
            private ObservableCollection<UserTitleInfo> _userTitleCollection;   //设备共享用户列表
            #endregion
            #region 公共方法
            /// <summary>
            ///  设备名称 
            /// </summary>
            public string DevName
            {
                get { return _devName; }
                set 
                {
                    _devName = value;
                }
            }
            /// <summary>
            ///  当前共享的source名称
            /// </summary>
            public string CompleteDevName
            {
                get { return _completeDevName; }
                set
                {
                    _completeDevName = value;
                }
            }
            /// <summary>
            ///  设备显示名称
            /// </summary>
            public string DisDevName
            {
                get { return _disDevName; }
                set
                {
                    _disDevName = value;
                }
            }
            /// <summary>
            ///  设备共享当前用户的title   
            /// </summary>
            public string SeletedUserTitle
            {
                get { return _seletedUserTitle; }
                set
                {
                    _seletedUserTitle = value;
                }
            }
            /// <summary>
            ///  设备共享当前的用户 
            /// </summary>
            public UserTitleInfo SeletedUserTitleInfo
            {
                get { return _seletedUserTitleInfo; }
                set
                {
                    _seletedUserTitleInfo = value;
                }
            }
            /// <summary>
            ///  设备共享用户列表
            /// </summary>
            public ObservableCollection<UserTitleInfo> UserTitleCollection
            {
                get { return _userTitleCollection; }
                set
                {
                    _userTitleCollection = value;
                }
            }
            #endregion
        }
        /// <summary>
        /// Holds the device records and a UserTitleCollectionManager side by side.
        /// </summary>
        class SettingsItemListManager
        {
            
            #region 私有变量
            private List<SettingsItem> settingsItemList;
            private UserTitleCollectionManager userTitleCollectionManager;   //用户列表管理类
            #region 单例
            /// <summary>
            /// Lock object and volatile field for one shared instance; volatile makes a write to
            /// _instance by one thread visible to reads on other threads.
            /// </summary>
            private static readonly object _lockHelper = new object();
            private static volatile SettingsItemListManager _instance;
            #endregion
            #endregion
            #region 公共方法
            #region 获取条目
            /// <summary>
            /// Returns the stored list itself, not a copy, so any addition or removal by a caller
            /// changes the manager's own list.
            /// </summary>
            public List<SettingsItem> GetSettingsItemList()
            {
                return settingsItemList;
            }
            #endregion
            #endregion
        }
        #endregion
    }
}
