using System;
using System.ComponentModel;
using System.Windows;

namespace SelriLia
{
    /// <summary>
    /// VideoMeetingWindowTab.xaml 的交互逻辑
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, NemoSDK.INemoSDKCallbacks
    {
        public bool MediationRecordVisible
        {
            get
            {
                return _mediationRecordVisible;
            }

            // Raises PropertyChanged even when the value is unchanged, so listeners can receive
            // repeated notifications.
            set
            {
                _mediationRecordVisible = value;
                // The name passed to PropertyChangedEventArgs must match the property name
                // exactly, or bound controls will not refresh.
                this.OnPropertyChanged(new PropertyChangedEventArgs("MediationRecordVisible"));
            }
        }

        /// <summary>
        /// Read-only here: there is no setter and no change notification, so bindings only see this
        /// value when they read it.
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

        /// <summary>
        /// Read-only with no change notification; bound controls show the value current when they
        /// read it.
        /// </summary>
        public string VoiceHint
        {
            get
            {
                return _voiceHint;
            }
        }

        /// <summary>
        /// Read-only; no notification is raised from this type when the checked state changes.
        /// </summary>
        public bool RecordChecked
        {
            get
            {
                return _recordChecked;
            }
        }

        public bool AgreementChecked
        {
            get
            {
                return _agreementChecked;
            }
        }

        /// <summary>
        /// The signing condition is checked before the caption is refreshed, so on each tick the
        /// check sees the caption set on the previous tick.
        /// </summary>
        private void TimerHandler(object sender, EventArgs e)
        {
            //检验签名条件
            this.CheckCondition();

            // Runs on every tick, so the caption follows the local user's name; when no local user
            // is returned the previous caption is left in place.
            UserInfo user = ClientManager.GetInstance().GetLocalUserInfo();
            if (user != null)
            {
                // The user's name is wrapped in literal double quotes inside the consent caption.
                this.AgreementCheckBox.Text = "本人 \"" + user.Name + "\" 同意";
            }
            
        }
        /// <summary>
        /// 呼叫状态回调
        /// </summary>
        /// <param name="state"></param>
        /// <param name="error"></param>
        public void OnCallState(NemoSDK.SDKCallState state, NemoSDK.SDKError error)
        {
        }

        public void OnVideoStreams(NemoSDK.SDKVideoStreamInfo[] streams, int participantNumber)
        {
            
        }

        public void OnDeviceEvent(NemoSDK.SDKDeviceEventParam evtParam)
        {
        }

        public void OnContentState(NemoSDK.SDKContentState state)
        {
        }

        /// <summary>
        /// Only the fact that the callback happened is logged; the state argument is not written.
        /// </summary>
        public void OnConfManagmentState(NemoSDK.SDKConfManagmentState state)
        {
            Log.GalriRel.WriteLog("OnConfManagmentState");
        }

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

        public void ShowLaw()
        {
        }

    }
}
