/*
 * Models one video tile in a meeting window. The tile is a WPF Border that holds the video, along
 * with layout numbers, tags and stream and microphone state that outside code sets.
 * ShowWindowControl reads that state and places owned overlay windows over the border: the name
 * label and at most one of three mute notices. The mute notices are created on first use and then
 * reused. The property setters only store values, so a state change reaches the screen only when
 * ShowWindowControl runs again. Private helpers repaint the border's background and drop its
 * child.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace SelriLia.VideoWrapper
{
    public class VideoWindow
    {     
        /// <summary>
        /// Being static, this one value is shared by every VideoWindow rather than kept per tile.
        /// </summary>
        public static int i;//指示是第几个视频窗口

        #region 数据成员
        Image _image = null;
        Border _videoBorder = null;
        VideoLabelWindow _videoLabel = null;
        VoiceMute _voiceMute = null;
        VideoMute _videoMute = null;
        VideoVoiceMute _videovoiceMute = null;

        object _tag = null;
        object _tag1 = null;

        //视频流状态
        private VideoStreamState _streamState = VideoStreamState.None;
        /// <summary>
        /// Public and written from outside; it is separate from StreamState.
        /// </summary>
        public VideoStreamState LastStreamState = VideoStreamState.None;

        /// <summary>
        /// Stays at -1 until a caller assigns ShowOrder.
        /// </summary>
        int _showorder = -1;       
        bool _isBroadcast = false;
        double _width = 0;
        double _height = 0;
        double _left = 0;
        double _top = 0;
        bool _switch = false;
        bool _isMin = false;
        bool _isVideoMute = false;
        string _stream = null;
        public bool IsDevice = false;
        //父容器
        Window _parent = null;
        #endregion

        /// <summary>
        /// A tile of the parent window: an empty border; the overlay windows are made by whoever
        /// shows them.
        /// </summary>
        public VideoWindow(Window parent)
        {
            // The parent becomes the owner of every overlay window this tile creates or shows.
            _parent = parent;
            // This is the only assignment of the border, so VideoBorder is never null and never
            // changes for the tile's lifetime.
            _videoBorder = new Border();
        }

        #region 数据
        /// <summary>
        /// Width, Height, Left and Top are only stored; nothing in this class applies them to the
        /// border.
        /// </summary>
        public double Width { get { return _width; } set { _width = value; } }
        public double Height { get { return _height; } set { _height = value; } }

        public double Left { get { return _left; } set { _left = value; } }
        public double Top { get { return _top; } set { _top = value; } }
        public object Tag { get { return _tag; } set { _tag = value; } }
        public object Tag1 { get { return _tag1; } set { _tag1 = value; } }
        public Border VideoBorder { get { return _videoBorder; } }
        /// <summary>
        /// Only stored here. The Set...Background helpers clear the border's child, which removes
        /// whatever element the border was showing.
        /// </summary>
        public Image VideoImage
        {
            get { return _image; }
            set { _image = value; }
        }
        public string Stream { get { return _stream; } set { _stream = value; } }
        public bool Switch { get { return _switch; } set { _switch = value; } }//是否为话者窗口
        public bool IsMin { get { return _isMin; } set { _isMin = value; } }//是否最小化窗口
        public bool IsVideoMute { get { return _isVideoMute; } set { _isVideoMute = value; } }//是否摄像头关闭窗口
        /// <summary>
        /// A plain setter with no redraw; callers must call ShowWindowControl afterwards for the
        /// overlays to match.
        /// </summary>
        public VideoStreamState StreamState { get { return _streamState; } set { _streamState = value; } }
        public VideoVoiceState VoiceState { get; set; }//麦克风是否关闭
        public bool IsBroadcast { get { return _isBroadcast; } set { _isBroadcast = value; } }
        public int ShowOrder { get { return _showorder; } set { _showorder = value; } }
        public VideoLabelWindow VideoDisplayLabel
        {
            get { return _videoLabel; }
            set { _videoLabel = value; }
        }

        public VoiceMute VoiceMuteWindow
        {
            get { return _voiceMute; }
            set { _voiceMute = value; }
        }

        public VideoMute VideoMuteWindow
        {
            get { return _videoMute; }
            set { _videoMute = value; }
        }

        public VideoVoiceMute VideoVoiceMuteWindow
        {
            get { return _videovoiceMute; }
            set { _videovoiceMute = value; }
        }
        #endregion

        /// <summary>
        /// Hides the overlay windows and the name label that exist; the video itself stays.
        /// </summary>
        public void HideWindowControl()
        {
            // The null checks are needed because mute notices exist only after ShowWindowControl
            // first needs them, and the label exists only if a caller assigned it.
            _videoMute?.Hide();
            _voiceMute?.Hide();
            _videovoiceMute?.Hide();
            _videoLabel?.Hide();
        }

        /// <summary>
        /// Shows the name label and the one mute notice that fits the stream, placed on this tile: a closed camera
        /// shows VideoMute (VideoVoiceMute when the microphone is closed too), a closed microphone alone VoiceMute.
        /// The notices are made the first time they are needed; a tile without a stream, or not on screen, shows none.
        /// </summary>
        public void ShowWindowControl()
        {
            // Hiding everything first keeps at most one notice visible. Without it, moving from
            // VideoMute to a voice-only mute would leave the old camera notice on screen.
            HideWindowControl();
            // IsVisible is false while the border, or any ancestor, is not displayed. In that case
            // the overlays stay hidden instead of being placed over nothing.
            if (_streamState == VideoStreamState.None || !_videoBorder.IsVisible)
            {
                return;
            }
            // Either source counts as a muted microphone. For example, StreamState VideoMute with
            // VoiceState Mute takes the combined branch, while StreamState VoiceMute takes the
            // voice-only branch whatever VoiceState is.
            bool voiceMute = VoiceState == VideoVoiceState.Mute || _streamState == VideoStreamState.VoiceMute;
            if (_streamState == VideoStreamState.VideoMute && voiceMute)
            {
                // The ?? operator creates the window once per tile and reuses it afterwards, so
                // its parent-event subscriptions are made only once.
                _videovoiceMute = _videovoiceMute ?? new VideoVoiceMute(_parent);
                // The 220.0 by 30 area is cast to 220 by 30 and centred on the border. SetPosition
                // only stores these values; UpdatePosition then moves the shown window.
                _videovoiceMute.SetPosition(0, 0, (int)VideoVoiceMuteConfig.ContentAreaWidth, (int)VideoVoiceMuteConfig.ContentAreaHeight, HorizontalAlignment.Center, VerticalAlignment.Center, _videoBorder);
                _videovoiceMute.Show();
                _videovoiceMute.UpdatePosition();
            }
            else if (_streamState == VideoStreamState.VideoMute)
            {
                _videoMute = _videoMute ?? new VideoMute(_parent);
                _videoMute.SetPosition(0, 0, (int)VideoMuteConfig.ContentAreaWidth, (int)VideoMuteConfig.ContentAreaHeight, HorizontalAlignment.Center, VerticalAlignment.Center, _videoBorder);
                _videoMute.Show();
                _videoMute.UpdatePosition();
            }
            else if (voiceMute)
            {
                _voiceMute = _voiceMute ?? new VoiceMute(_parent);
                _voiceMute.SetPosition(0, 0, (int)VoiceMuteConfig.ContentAreaWidth, (int)VoiceMuteConfig.ContentAreaHeight, HorizontalAlignment.Center, VerticalAlignment.Center, _videoBorder);
                _voiceMute.Show();
                _voiceMute.UpdatePosition();
            }
            // The label is never created here, so a tile whose caller never set VideoDisplayLabel
            // shows no name.
            if (_videoLabel != null)
            {
                // The label is made before the meeting window is shown, so it is given its owner here.
                _videoLabel.Owner = _parent;
                // The 180 by 30 label sits at the border's bottom-left corner, unlike the centred
                // mute notices.
                _videoLabel.SetPosition(0, 0, (int)VideoLabelConfig.ContentAreaWidth, (int)VideoLabelConfig.ContentAreaHeight, HorizontalAlignment.Left, VerticalAlignment.Bottom, _videoBorder);
                _videoLabel.Show();
                _videoLabel.UpdatePosition();
            }
        }

        void OnVideoStreamStateVoiceMute()
        {
            
        }

        bool IsTagDevice(SelriLia.Meeting.Device device)
        {
            // A Tag that is not a string becomes null. CompareOrdinal returns 0 for two nulls, so
            // such a tag matches only a device whose name is also null.
            return string.CompareOrdinal(device.name, Tag as string) == 0;
        }

        /// <summary>
        /// 小鱼设备模式的视频窗口为浅灰色背景
        /// </summary>
        private void SetDeviceBackground()
        {
            // ConvertFromString returns an object, so it is cast to Color, and a new brush is made
            // on each call.
            System.Windows.Media.Color color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#e8e8e8");
            _videoBorder.Background = new SolidColorBrush(color);
        }

        /// <summary>
        /// 普通参会人摄像头关闭以后的背景颜色
        /// </summary>
        public void SetVideoMuteBackground()
        {
            // Removing the child lets the dark background show through where the video was.
            _videoBorder.Child = null;
            System.Windows.Media.Color color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#212121");
            _videoBorder.Background = new SolidColorBrush(color);
        }

        /// <summary>
        /// 视频窗口在法庭模式变化的时候，如果这一帧畸形，不再更新了，设置颜色为全灰色。
        /// </summary>
        private void SetAbnormalFrameBackground()
        {
            // Uses the same colour and the same steps as SetVideoMuteBackground.
            _videoBorder.Child = null;
            System.Windows.Media.Color color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#212121");
            _videoBorder.Background = new SolidColorBrush(color);
        }

        /// <summary>
        /// Unlike HideWindowControl, this uses each overlay directly, so all four overlay windows
        /// must exist before it runs.
        /// </summary>
        private void HideAllWindows()
        {
            _videoBorder.Child = null;
            // Collapsed also gives up the border's layout space, which Hidden would keep.
            _videoBorder.Visibility = System.Windows.Visibility.Collapsed;
            _videoMute.Hide();
            // On VoiceMute, IsNeedHide set to true stops parent moves from repositioning the
            // window.
            _videoMute.IsNeedHide = true;
            _videoMute.Visibility = System.Windows.Visibility.Collapsed;
            _voiceMute.Hide();
            _voiceMute.IsNeedHide = true;
            _voiceMute.Visibility = System.Windows.Visibility.Collapsed;
            _videovoiceMute.Hide();
            _videovoiceMute.IsNeedHide = true;
            _videovoiceMute.Visibility = System.Windows.Visibility.Collapsed;
            _videoLabel.Hide();
            _videoLabel.IsNeedHide = true;
            _videoLabel.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// A plain holder that pairs a tile's border with its stream state and a string tag.
        /// </summary>
        public class VideoWindowInfo
        {
            public Border videoWindow;
            public VideoStreamState streamState;
            public string tag;
        }
    }
}
