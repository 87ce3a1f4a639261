/*
 * Binds the meeting window's state to its UI through property-change notifications and receives
 * callbacks from the video SDK. A timer handler refreshes the two signature flags from the meeting
 * info held by mtgInfoManager and rewrites the agreement checkbox text with the current user's
 * name. The video-stream callback gives each participant stream a video window keyed by member
 * mark, sets windows with no stream in the batch to no stream, and closes the screen-share view
 * when no content stream remains. Content-state changes open or close the desktop-share overlay,
 * and several other callbacks only log or ignore their input.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using SelriLia.Platform;
using SelriLia.User;
using SelriLia.VideoWrapper;

namespace SelriLia
{
    /// <summary>
    /// VideoMeetingWindowTab.xaml 的交互逻辑
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, NemoSDK.INemoSDKCallbacks
    {
        /// <summary>
        /// Each setter stores the value and raises PropertyChanged with the property's name so
        /// bindings refresh; there is no equality check, so even an unchanged value notifies.
        /// </summary>
        public bool MediationRecordVisible
        {
            get
            {
                return _mediationRecordVisible;
            }

            set
            {
                _mediationRecordVisible = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("MediationRecordVisible"));
            }
        }

        /// <summary>
        /// With no setter, bindings see a change to the backing field only if a change notification
        /// for this name is raised elsewhere.
        /// </summary>
        public bool MediationAgreementVisible
        { 
            get
            {
                return _mediationAgreementVisible;
            }
        }

        public bool FileMessageVisible
        {
            get
            {
                return _fileMessageVisible;
            }
            set
            {
                _fileMessageVisible = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("FileMessageVisible"));
            }
        }
        
        public string EvidenceText
        {
            get
            {
                return _evidenceText;
            }

            set
            {
                _evidenceText = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("EvidenceText"));
            }
        }

        public string EvidenceHintText
        {
            get
            {
                return _evidenceHintText;
            }

            set
            {
                _evidenceHintText = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("EvidenceHintText"));
            }
        }

        public string UploadContent
        {
            get
            {
                return _uploadContent;
            }

            set
            {
                _uploadContent = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("UploadContent"));
            }
        }

        public string VoiceHint
        {
            get
            {
                return _voiceHint;
            }
        }

        /// <summary>
        /// Read-only; CheckCondition raises its change notification on every timer tick.
        /// </summary>
        public bool RecordChecked
        {
            get
            {
                return _recordChecked;
            }
        }

        /// <summary>
        /// Refreshed together with RecordChecked by CheckCondition.
        /// </summary>
        public bool AgreementChecked
        {
            get
            {
                return _agreementChecked;
            }
        }

        /// <summary>
        /// Runs on each tick: signature flags first, then the checkbox text. With a currentName of
        /// N the text reads 本人 "N" 同意; without meeting info the previous text stays.
        /// </summary>
        private void TimerHandler(object sender, EventArgs e)
        {
            //检验签名条件
            this.CheckCondition();

            Meeting.MeetingInfo user = mtgInfoManager.mtgInfo;
            if (user != null)
            {
                this.AgreementCheckBox.Text = "本人 \"" + user.currentName + "\" 同意";
            }
            
        }

        /// <summary>
        /// 检验签名条件：笔录、协议是否已发起签名（SignatureMessageHandler 记录在会议信息中）
        /// </summary>
        private void CheckCondition()
        {
            Meeting.MeetingInfo info = mtgInfoManager.mtgInfo;
            // With no meeting info, both flags and their bindings keep their previous values.
            if (info == null)
                return;
            _recordChecked = info.IsSignature;
            _agreementChecked = info.AgreementSignature;
            // Raised unconditionally, so bound controls refresh on every tick even when nothing
            // changed.
            OnPropertyChanged("RecordChecked");
            OnPropertyChanged("AgreementChecked");
        }
        /// <summary>
        /// 呼叫状态回调
        /// </summary>
        /// <param name="state"></param>
        /// <param name="error"></param>
        public void OnCallState(NemoSDK.SDKCallState state, NemoSDK.SDKError error)
        {
            // The state is stored before nemoManager handles it.
            mState = state;
            nemoManager.OnCallState(state, error);
        }

        /// <summary>
        /// 把 SDK 给出的视频流放入视频窗口：参会人按名称对应到会议成员的 mark（对应不上时用名称本身），
        /// 取其视频元素与静音状态放入该 mark 的窗口后重新分屏；共享内容的流交给 ShowScreenShareWindow
        /// </summary>
        public void OnVideoStreams(NemoSDK.SDKVideoStreamInfo[] streams, int participantNumber)
        {
            // Rebuilt from scratch on each callback, so afterwards it holds only the non-content
            // streams of this batch; the loop below uses it to find windows that have lost their
            // stream.
            listDisplayUserInfo.Clear();
            foreach (NemoSDK.SDKVideoStreamInfo stream in streams)
            {
                // Content streams get no window and no list entry.
                if (stream.isContent)
                {
                    ShowScreenShareWindow(stream);
                    continue;
                }
                // Find returns the first member whose name matches, so two members sharing a name
                // both map to the first one's mark. If the meeting info or its member list is
                // null, or no name matches, the participant name becomes the mark.
                RoomUser user = mtgInfoManager.mtgInfo?.ListRoomUser?.Find(u => u.name == stream.participantName);
                VideoDisplayUserInfo info = new VideoDisplayUserInfo { UserMark = user != null ? user.mark : stream.participantName, VideoSourceId = stream.videoSourceId };
                listDisplayUserInfo.Add(info);
                VideoWindow window = videoWindowManager.GetVideoWindow(info.UserMark);
                // Windows are created once per mark and registered, so later callbacks reuse them.
                if (window == null)
                {
                    window = new VideoWindow(this) { Tag = info.UserMark };
                    videoWindowManager.GetVideoWindows().Add(window);
                }
                window.VideoBorder.Child = nemoManager.GetVideoElement(stream.videoSourceId);
                // Any video state other than VideoMute counts as received.
                window.StreamState = stream.videoState == NemoSDK.SDKVideoState.VideoMute ? VideoStreamState.VideoMute : VideoStreamState.Received;
                window.VoiceState = stream.audioMute ? VideoVoiceState.Mute : VideoVoiceState.None;
                OnVideoStreamVideoMute(stream);
            }
            // 离开的参会人不再显示；本人的窗口不在布局中，由传唤显示
            foreach (VideoWindow window in videoWindowManager.GetVideoWindows())
            {
                // A window keeps its state if its tag matches a stream in this batch or the
                // current user's mark.
                if (!listDisplayUserInfo.Any(i => Equals(window.Tag, i.UserMark)) && !Equals(window.Tag, mtgInfoManager.mtgInfo.currentMark))
                {
                    window.StreamState = VideoStreamState.None;
                }
            }
            // The screen-share view closes once a batch arrives with no content stream.
            if (ssf != null && !streams.Any(s => s.isContent))
            {
                ssf.Close();
            }
            // Runs after every window's state is set, so the new layout uses this batch.
            SpliteVideoDisplayArea(false);
        }

        public void OnDeviceEvent(NemoSDK.SDKDeviceEventParam evtParam)
        {
            // An open settings window rebuilds its device list on every device event.
            settingsWindow?.OnDeviceEvent(evtParam);
        }

        public void OnContentState(NemoSDK.SDKContentState state)
        {
            // Stored first so the toggle handler sees the new state.
            nemoManager.ContentState = state;
            // 本地开始共享桌面时显示结束共享的遮罩窗口，共享结束时关闭它
            bool sharingDesktop = state == NemoSDK.SDKContentState.Sending && nemoManager.Type == ContentShareType.ContentScreenCapture;
            // The toggle runs only when the overlay does not match the sharing state. Sending a
            // screen capture with ssw null gives true == true, so it opens; sharing stopped with
            // ssw set gives false == false, so it closes.
            if (sharingDesktop == (ssw == null))
            {
                // Only the first monitor is used, and a null list yields null.
                NemoSDK.SDKMonitorInfo monitor = nemoManager.GetMonitorList()?.FirstOrDefault();
                if (sharingDesktop && monitor != null)
                {
                    // The monitor rectangle is recorded only when sharing starts and a monitor is
                    // found; otherwise the previous value stays.
                    MonitorInfo.monitorRect = monitor.monitorRect;
                }
                new ScreenShareToggleHandler { window = this }.Handle();
            }
        }

        public void OnCreateConferenceResult(NemoSDK.SDKConferenceInfo conf, NemoSDK.SDKError error)
        {
            // Only logs the event; the conference info and error are not read.
            Log.GalriRel.WriteLog("OnCreateConferenceResult");
        }

        public void OnRosterInfo(NemoSDK.SDKRosterInfo info)
        {
            Log.GalriRel.WriteLog("OnRosterInfo");
        }

        public void OnConfManagmentState(NemoSDK.SDKConfManagmentState state)
        {
            Log.GalriRel.WriteLog("OnConfManagmentState");
        }

        /// <summary>
        /// These callbacks have empty bodies and ignore their arguments.
        /// </summary>
        public void OnMicArrayBestMicChanged(int micIndex)
        {
        }


        public void onMicDataByAEReady(NemoSDK.SDKAudioData audioData)
        {
            
        }

        public void OnNetworkIndicatorLevel(int lvl)
        {
        }

        

        public void OnChangeMeetingroomPasswordResult(bool succeeded)
        {
            
        }

        public void onLogUploadResult(bool result, int errorCode)
        {
            
        }

        public void onLogUploadProgress(int progress)
        {
           
        }

        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        public void ShowLaw()
        {
        }

    }
}
