using NemoSDK;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SelriLia
{
    /// <summary>
    /// VideoMeetingWindowTab.xaml 的交互逻辑
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, INemoSDKCallbacks
    {
        /// <summary>
        /// Groups one toolbar's index, Border, VideoToolbar control and VideoToolbarInfo into a
        /// single record.
        /// </summary>
        private class ToolbarInfo
        {
            public int index;

            public Border border;

            public VideoToolbar videoToolbar;

            public VideoToolbarInfo info;
        }
    }
}
