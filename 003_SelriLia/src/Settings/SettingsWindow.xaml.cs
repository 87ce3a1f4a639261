using NemoSDK;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SelriLia.Settings;
using SelriLia.Enum;
using System.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel;

namespace SelriLia.Settings
{
    /// <summary>
    /// Row model for listDevice: the same type carries both title rows and device rows, told apart
    /// by ItemType.
    /// </summary>
    internal class SettingsDeviceListItemInfo : INotifyPropertyChanged
    {
        #region
        private bool isChecked;
        private bool isSubChecked;
        private SettingsDeviceListItemType itemType;
        private string devId;
        private string devName;
        private string devGroupName;
        private string devSubGroupName;

        private MediaDeviceType devType;
        private string titleName;
        private object titleTag;
        private string devTitleLogoPath;
        private SettingsDeviceListItemTitleType titleType;
        #endregion

        public bool IsChecked
        {
            get { return this.isChecked; }
            set { this.isChecked = value; }
        }
        public bool IsSubChecked
        {
            get { return this.isSubChecked; }
        }
        public SettingsDeviceListItemType ItemType
        {
            get { return this.itemType; }
        }
        public string DevId
        {
            get { return this.devId; }
            set { this.devId = value; }
        }
        public string DevName
        {
            get { return this.devName; }
        }
        public MediaDeviceType DevType
        {
            get { return this.devType; }
        }
        public string TitleName
        {
            get { return this.titleName; }
        }
        public object TitleTag
        {
            get { return this.titleTag; }
            set { this.titleTag = value; }
        }
        public SettingsDeviceListItemTitleType TitleType
        {
            get { return this.titleType; }
        }
        public string DevGroupName
        {
            get { return this.devGroupName; }
            set { this.devGroupName = value; }
        }
        public string DevSubGroupName
        {
            get { return this.devSubGroupName; }
        }
        public string DevTitleLogoPath
        {
            get { return this.devTitleLogoPath; }
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
    }
    /// <summary>SettingsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SettingsWindow : Window
    {
        private DispatcherTimer Timer;
        /// <summary>
        /// Null until the list is first built when the window loads.
        /// </summary>
        private List<SettingsDeviceListItemInfo> _deviceInfoList = null;


        /// <summary>
        /// Any device event, add or remove, rebuilds the whole list rather than patching a single
        /// entry.
        /// </summary>
        public void OnDeviceEvent(SDKDeviceEventParam evtParam)
        {
            RefreshDeviceList();
        }

        #region 加载设备列表
        private void RefreshDeviceList()
        {
            // Cleared before rebuilding so the new entries start from an empty list instead of
            // adding to the previous ones.
            ClearDeviceList();
            InitDeviceList();
        }

        #endregion 加载设备列表


        #region 响应交互操作
        private void OnTitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left mouse button is down, so
            // the drag only starts while it is pressed.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void OnBtnCloseClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The list is built once here. Later changes arrive through OnDeviceEvent.
            InitDeviceList();
        }

        #endregion 响应交互操作

    }
}
