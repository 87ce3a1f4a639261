/*
 * Wraps one WPF VLC player control as a lazily created singleton for the playback screen.
 * initVlcConfig must run first: it starts libVLC with fixed options, and it forwards the player's
 * time, position, length, end and playing events to MediaEvent, each tagged with a MediaEventType.
 * Pressing the left mouse button on the picture and dragging seeks by horizontal position.
 * UnInitVlcConfig detaches every handler and disposes the control, after which the null-guarded
 * playback methods do nothing.
 */
using SelriLia.Log;
using SelriLia.src.Common;
using SelriLia.Utils;
using NemoSDK;
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Vlc.DotNet.Core;
using Vlc.DotNet.Wpf;

namespace SelriLia.src.Managers.MediaManager
{
    partial class VlcControlManager
    {/*定义 委托 */
        public delegate void MediaControlEvent(MediaEventType type, object data);
        public event MediaControlEvent MediaEvent;

        static volatile VlcControlManager _instance = null;
        static readonly object _lockHelper = new object();

        /// <summary>
        /// Double-checked locking: the volatile field lets later callers skip the lock, and the
        /// second check inside the lock stops two threads from both creating an instance.
        /// </summary>
        public static VlcControlManager getInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new VlcControlManager();
                    }
                }
            }
            return _instance;
        }



        /// <summary>
        /// Null until initVlcConfig runs and again after UnInitVlcConfig; the public methods check
        /// it, except Play(string).
        /// </summary>
        VlcControl myVlcControl;

        string uri;

        public bool isinit = false;

        public void initVlcConfig()
        {
            myVlcControl = new VlcControl();
            System.Collections.Generic.List<string> vlc_options = new System.Collections.Generic.List<string>();
            //开启特效:
            vlc_options.Add("--ignore-config");
            vlc_options.Add("--avcodec-hw=d3d11va");//设置硬解码d3d11va
            vlc_options.Add("--avcodec-threads=1");//禁用多线程解码以降低cpu占用率
            vlc_options.Add("--vout=directx");//修改输出格式为directx
            vlc_options.Add("--intf=globalhotkeys");
            vlc_options.Add("--no-embedded-video");
            vlc_options.Add("--plugin-path=" + CommonValues.LIBVLC_PLUGINS_PATH);
            // Verbose libVLC logging.
            vlc_options.Add("-vvv");
            // Forces the raw H.264 demuxer for every source played, whatever its container.
            vlc_options.Add("--demux=h264");
            // EndInit starts libVLC with these options; the player events below exist only after
            // this call.
            myVlcControl.EndInit(vlc_options.ToArray());//启动vlc
            isinit = true;

            myVlcControl.SourceProvider.MediaPlayer.TimeChanged += OnTimeChangedHandler;
            myVlcControl.SourceProvider.MediaPlayer.PositionChanged += OnPositionChangedHandler;
            myVlcControl.SourceProvider.MediaPlayer.LengthChanged += OnLengthChangedHandler;
            myVlcControl.SourceProvider.MediaPlayer.EndReached += OnEndReachedHandler;
            myVlcControl.SourceProvider.MediaPlayer.Playing += OnPlayingHandler;
            myVlcControl.PreviewMouseDown += myVlcControl_MouseDown;
            myVlcControl.MouseMove += myVlcControl_MouseMove;
            myVlcControl.PreviewMouseUp += myVlcControl_MouseUp;
        }

        private void OnTimeChangedHandler(VlcControl sender, VlcEventArgs<TimeSpan> e)
        {
            Notify(MediaEventType.MediaEventType_TimeChanged, e);
        }

        private void OnPositionChangedHandler(VlcControl sender, VlcEventArgs<float> e)
        {
            Notify(MediaEventType.MediaEventType_PositionChanged, e);
        }

        private void OnLengthChangedHandler(VlcControl sender, VlcEventArgs<long> e)
        {
            Notify(MediaEventType.MediaEventType_LengthChanged, e);
        }

        private void OnEndReachedHandler(VlcControl sender, VlcEventArgs<EventArgs> e)
        {
            Notify(MediaEventType.MediaEventType_EndReached, e);
        }

        private void OnPlayingHandler(VlcControl sender, VlcEventArgs<EventArgs> e)
        {
            Notify(MediaEventType.MediaEventType_Playing, e);
        }
        private void Notify(MediaEventType type, object data)
        {
            // With no subscribers this does nothing; the raw VlcEventArgs is passed through as
            // data.
            MediaEvent?.Invoke(type, data);
        }

        /// <summary>
        /// 播放器控件（由播放界面放入自己的画面区域）
        /// </summary>
        public VlcControl Control
        {
            get { return myVlcControl; }
        }

        // 在画面上按住左键拖动调整播放进度
        private bool isSeeking;

        private void myVlcControl_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Uses Preview so dragging starts even if an element inside the control would handle
            // the press.
            isSeeking = e.LeftButton == System.Windows.Input.MouseButtonState.Pressed;
        }

        private void myVlcControl_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The width check prevents division by zero before layout. For example, X = 300 on a
            // 600-pixel-wide control seeks to position 0.5.
            if (isSeeking && myVlcControl.ActualWidth > 0)
            {
                // The float cast selects the SetPositon overload that sets the control's Position.
                SetPositon((float)(e.GetPosition(myVlcControl).X / myVlcControl.ActualWidth));
            }
        }

        private void myVlcControl_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            isSeeking = false;
        }

        public void UnInitVlcConfig()
        {
            if (myVlcControl != null)
            {
                // Removing each handler added in initVlcConfig keeps the disposed player from
                // raising MediaEvent.
                myVlcControl.SourceProvider.MediaPlayer.TimeChanged -= OnTimeChangedHandler;
                myVlcControl.SourceProvider.MediaPlayer.PositionChanged -= OnPositionChangedHandler;
                myVlcControl.SourceProvider.MediaPlayer.LengthChanged -= OnLengthChangedHandler;
                myVlcControl.SourceProvider.MediaPlayer.EndReached -= OnEndReachedHandler;
                myVlcControl.SourceProvider.MediaPlayer.Playing -= OnPlayingHandler;
                myVlcControl.PreviewMouseDown -= myVlcControl_MouseDown;
                myVlcControl.MouseMove -= myVlcControl_MouseMove;
                myVlcControl.PreviewMouseUp -= myVlcControl_MouseUp;

                myVlcControl.Dispose();
                myVlcControl = null;
            }
            isinit = false;
        }

        public void SetPositon(float pos)
        {
            if(this.myVlcControl != null)
            {
                myVlcControl.Position = pos;
            }
        }

        /// <summary>
        /// This overload sets the underlying MediaPlayer's Position directly; the float one goes
        /// through the control.
        /// </summary>
        public void SetPositon(double pos)
        {
            if (this.myVlcControl != null)
            {
                myVlcControl.SourceProvider.MediaPlayer.Position = pos;
            }
        }


        public void Play(string uri)
        {
            // No null check: calling this before initVlcConfig throws, as does a string that is
            // not a valid absolute URI.
            myVlcControl.Play(new Uri(uri));
        }
        public void Play()
        {
            if (myVlcControl != null)
            {
                myVlcControl.Play();
            }
        }

        public void Pause()
        {
            if (myVlcControl != null)
            {
                myVlcControl.Pause();
            }
        }

        public void Stop()
        {
            if (myVlcControl != null)
            {
                myVlcControl.Stop();
            }
        }

        public TimeSpan getDuration()
        {
            if (this.myVlcControl != null)
            {
                // Reports the length of the current media; with no control a zero TimeSpan is
                // returned.
                return myVlcControl.SourceProvider.MediaPlayer.Length;
            }
            return new TimeSpan(0);
        }
    }
}
