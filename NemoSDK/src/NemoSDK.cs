/*
 * Wraps an INemoService engine behind the INemoSDK methods and receives the engine's and modules'
 * callbacks, turning the ones it handles into INemoSDKCallbacks calls queued on the caller's
 * Dispatcher. A call is a chain of asynchronous steps: MakeCall requests an SDK user,
 * onRestSDKUserResponse logs in with it, the access-server connection coming up while the state is
 * Connecting requests call URL info, and onRestCallUrlInfo dials a decorated number. Engine call
 * updates set mCallState and mCallIndex; a connected call is reported as Connected, and an ended
 * call starts a logout whose result reports Disconnected. The SDK call state, the content-sharing
 * state and the external-media stream ids are fields shared between the public methods and the
 * callbacks, with the stream ids read and written under a lock on this object. Most of the
 * callback methods are empty, so their events go no further.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Threading;
using NemoFramework.Service;
using NemoFramework.Service.Types;
using NemoFramework.Module.RestAPI;
using WinRTCSDK;
using System.Windows;

using System.Windows.Media.Imaging;
using NemoFramework.Module.DataCenter;

namespace NemoSDK
{
    /// <summary>
    /// One object serves as both the public SDK and the observer passed to the engine in the
    /// constructor, so engine results come back to the handlers below on whatever thread the engine
    /// uses, and each forwarded event is queued with mDispatcher.BeginInvoke.
    /// </summary>
    class NemoSDK : INemoServiceObserver, INativeMediaCallbacks, NemoFramework.Module.ContentMgr.IContentSenderCabllbacks, NemoFramework.Module.ContentRecv.IContentReceiverCallbacks, NemoFramework.Module.Log.ILogUploaderCallbacks, NemoFramework.Module.RestAPI.IRestAPICallBacks, NemoFramework.Module.DataCenter.IDatabaseMgrCallbacks, NemoFramework.Module.WebSocket.IAccessMgrCallbacks, IWinRTCSDKCallbacks, NemoFramework.Module.WebSocket.IWhiteboardMgrCallbacks, INemoSDK
    {
        /// <summary>
        /// Starts in Disconnected with no call index, creates the engine with this object as its
        /// observer, and sets a default server address that SetConfig can later replace.
        /// </summary>
        public NemoSDK(Dispatcher dispatcher, INemoSDKCallbacks cb, string extID)
        {
            mDispatcher = dispatcher;
            mCallbacks = cb;
            mExtId = extID;
            mSDKCallState = SDKCallState.Disconnected;
            mNemoService = NemoServiceFactory.createNemoService(this,
                ".\\",
                false,
                WinDeviceType.WindevtypePC);
            mNemoService.setServerAddress("cloud.videomeeting.example");
        }

        #region SDK
        /// <summary>
        /// Client sink for every SDK event; it is only invoked inside lambdas queued on
        /// mDispatcher, so the client always sees events on the dispatcher's thread.
        /// </summary>
        private INemoSDKCallbacks mCallbacks;
        private Dispatcher mDispatcher;
        private INemoService mNemoService;

        /// <summary>
        /// Id passed to every SDK REST request (user, login, conference); it is fixed for the
        /// object's life.
        /// </summary>
        private String mExtId;
        private String mExtUserId;
        private String mDisplayName;
        /// <summary>
        /// Saved by MakeCall and read in onRestCallUrlInfo, which picks the engine call mode from
        /// it after the REST steps complete.
        /// </summary>
        private SDKCallMode mCallMode;
        /// <summary>
        /// Mode used by the last StartContentSharing; StopContentSharing passes the same value so
        /// the stop matches the start.
        /// </summary>
        private DualStreamModeManaged mContentMode;
        /// <summary>
        /// Updated only from onDualStreamStateChanged; StartContentSharing and StopContentSharing
        /// read it to skip redundant requests.
        /// </summary>
        private SDKContentState mSDKContentState;
        /// <summary>
        /// SDK-level state the client sees; set to Connecting by MakeCall, Disconnecting by Hangup
        /// or the forced drop, Connected on CALL_CONNECTED, and Disconnected on any REST failure or
        /// after logout.
        /// </summary>
        private SDKCallState mSDKCallState;
        /// <summary>
        /// Last engine-level state from onCallStateChanged; onRestCallUrlInfo only dials when it is
        /// CALL_ENDED or CALL_IDLE.
        /// </summary>
        private CallStateManaged mCallState;

        private SDKUserResponse mSDKTmpUser;

        private RestAPIResults mLoginStatus;

        /// <summary>
        /// -1 means no engine call index is known yet; MakeCall resets it, onCallStateChanged fills
        /// it in, and Hangup does nothing while it is -1.
        /// </summary>
        private int mCallIndex = -1;
        private bool mWSconnected;

        /// <summary>
        /// Number and password kept between MakeCall and onRestCallUrlInfo, where they are combined
        /// into the dial string.
        /// </summary>
        private String mNumber;
        private String mMeetingPwd;

        /// <summary>
        /// Stream ids the engine asked for when external media is enabled; an empty string means no
        /// stream is open, and the Input methods then refuse the data. Access goes through
        /// lock(this).
        /// </summary>
        private String mPeopleVideoCapStreamId = "";
        private String mPeopleAudioCapStreamId = "";
        private String mContentVideoCapStreamId = "";
        private String mContentAudioCapStreamId = "";

        /// <summary>
        /// After this call mNemoService is null; SetConfig is the only method here that tests for
        /// that.
        /// </summary>
        public void Shutdown()
        {
            mNemoService.shutdown();
            mNemoService = null;
        }

        /// <summary>
        /// Applies proxies, server address, video limits and layout in one pass; a null engine or
        /// null config makes it a no-op.
        /// </summary>
        public void SetConfig(SDKConfig config)
        {
            if (mNemoService == null)
            {
                return;
            }

            if (config == null)
            {
                return;
            }

            if (config.httpProxy != null)
            {
                // The third argument is passed as given; only host and port come from the config.
                mNemoService.setWebProxy(config.httpProxy.hostAddress,
                    config.httpProxy.port, 1024);
            }

            if (config.udpProxy != null)
            {
                mNemoService.setMediaProxy(config.udpProxy.hostAddress,
                    config.udpProxy.port);
            }

            if (config.loginServer != null)
            {
                mNemoService.setServerAddress(config.loginServer);
            }

            // A missing, empty, or default-address login server counts as the public cloud, which
            // later caps bandwidth and defaults the resolution to 720p.
            bool bPublicCloud    = ((config.loginServer == null) ||
                                    (config.loginServer.Length == 0) ||
                                    (config.loginServer == "cloud.videomeeting.example"));

            //if our configure server is the public cloud, default maxVideoResolution 720p
            if (bPublicCloud && config.maxVideoResolution == SDKMaxVideoResolution.MaxVidRes_None)
            {
                config.maxVideoResolution = SDKMaxVideoResolution.MaxVidRes720p;
            }

            // Both frame-rate caps are fixed at 30 regardless of config; bandwidth starts at 80 *
            // 1024 * 1024 = 83,886,080 and drops to 4 * 1024 * 1024 = 4,194,304 on the public
            // cloud.
            AppVideoParam participantVideoParam = new AppVideoParam();
            participantVideoParam.MaxRxFrameRate = 30;
            participantVideoParam.MaxTxFrameRate = 30;
			participantVideoParam.MaxBandwidth = 80 * 1024 * 1024;
            
            if(bPublicCloud)
            {
                participantVideoParam.MaxBandwidth = 4 * 1024 * 1024;
            }
            
            // Sets matching receive and transmit caps and the top encoder group; with the two adds
            // below, 1080p yields groups 1920_1080, 640_360, 320_180, 720p (also any value not
            // listed) yields 1280_720, 640_360, 320_180, and 360p yields only 640_360, 320_180.
            switch (config.maxVideoResolution)
            {
            case SDKMaxVideoResolution.MaxVidRes1080p:
                participantVideoParam.MaxRxResolution = "1920_1080";
                participantVideoParam.MaxTxResolution = "1920_1080";
                participantVideoParam.EncoderGroupsPVTX.Add("1920_1080");
                break;
            case SDKMaxVideoResolution.MaxVidRes360p:
                participantVideoParam.MaxRxResolution = "640_360";
                participantVideoParam.MaxTxResolution = "640_360";
                break;
            case SDKMaxVideoResolution.MaxVidRes720p:
            default:
                participantVideoParam.MaxRxResolution = "1280_720";
                participantVideoParam.MaxTxResolution = "1280_720";
                participantVideoParam.EncoderGroupsPVTX.Add("1280_720");
                break;
            }
            
            participantVideoParam.EncoderGroupsPVTX.Add("640_360");
            participantVideoParam.EncoderGroupsPVTX.Add("320_180");

            // Maps the SDK layout enum to the engine's layout string; any value other than M_by_N
            // or Multi720P falls back to "1+N".
            switch (config.layoutMode)
            {

               case SDKLayoutMode.Layout_M_by_N:
                    participantVideoParam.layoutMode = "MxN";
                    break;

               case SDKLayoutMode.Layout_Multi720P:
                   participantVideoParam.layoutMode = "Multi720P";
                    break;
               case SDKLayoutMode.Layout_1_Plus_N:
               default:
                   participantVideoParam.layoutMode = "1+N";
                    break;
            }

            mNemoService.setAppVideoParam(participantVideoParam);

            mNemoService.setMicArrayProcess(MicArrayProcessManaged.MICARRAY_PROCESS_BEAMFORMING, -1);
        }

        /// <summary>
        /// Times arrive in seconds and are sent in milliseconds; the result comes back through
        /// onRestSDKConferenceResponse, not as a return value.
        /// </summary>
        public void CreateConference(SDKConferenceParam param)
        {
            SDKConferenceRequest restParam = new SDKConferenceRequest();

            // A negative duration is clamped to 0 before scaling, so duration -5 is sent as 0 and
            // duration 3600 as 3,600,000.
            if(param.duration < 0)
            {
                param.duration = 0;
            }

            restParam.duration = param.duration * 1000;
            restParam.startTime = param.startTime * 1000;
            restParam.maxParticipantCount = param.maxParticipantCount;
            restParam.meetingName = param.meetingName;
            restParam.requirePassword = param.requirePassword;

            // Milliseconds since 1970-01-01 based on UtcNow; a start time in the past, such as 0,
            // is raised to this current value so the request never carries an earlier start.
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            TimeSpan sinceEpoch = DateTime.UtcNow - epoch;
            if (restParam.startTime < (long)sinceEpoch.TotalMilliseconds)
            {
                restParam.startTime = (long)sinceEpoch.TotalMilliseconds;
            }
            mNemoService.restSDKGetConference(mExtId, restParam);
        }

        /// <summary>
        /// Begins the asynchronous call chain; the result arrives later as OnCallState, never as a
        /// return value.
        /// </summary>
        public void MakeCall(String number, String extUserId, String displayName, String meetingPwd, SDKCallMode mode)
        {
            // A second MakeCall while Connecting or Connected starts nothing and re-reports the
            // current state, so Connecting is reported with NoError even though no Connected event
            // has happened yet.
            if (mSDKCallState == SDKCallState.Connected ||
                mSDKCallState == SDKCallState.Connecting)
            {
                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnCallState(mSDKCallState, SDKError.NoError);
                        }
                    )
                );
                return;
            }

            // The state is set before any request so that a repeated MakeCall in the meantime hits
            // the guard above.
            mSDKCallState = SDKCallState.Connecting;
            mNumber = number;
            mMeetingPwd = meetingPwd;
            mExtUserId = extUserId;
            // Clearing the index makes Hangup a no-op until the engine reports a call for this
            // attempt.
            mCallIndex = -1;
            mDisplayName = displayName;
            mCallMode = mode;

            // Step one of the chain: onRestSDKUserResponse receives the user and continues with
            // login.
            mNemoService.restSDKGetUser(mExtId, displayName, mExtUserId);
        }

        /// <summary>
        /// Needs a known engine call index; if none exists yet, for example while the REST steps
        /// are still running, the method returns without any callback.
        /// </summary>
        public void Hangup()
        {
            if (mCallIndex == -1)
            {
                return;
            }

            // Repeated hangups only re-report Disconnecting or Disconnected instead of sending
            // another hangup.
            if (mSDKCallState == SDKCallState.Disconnecting ||
                mSDKCallState == SDKCallState.Disconnected)
            {
                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnCallState(mSDKCallState, SDKError.NoError);
                        }
                    )
                );
                return;
            }

            mSDKCallState = SDKCallState.Disconnecting;
            // The final Disconnected is not reported here; it follows from CALL_ENDED in
            // onCallStateChanged, which logs out, and onRestLogoutResult.
            mNemoService.hangup(mCallIndex, "fromUI");
        }

        /// <summary>
        /// Requires a Connected call; otherwise the client gets an Error content state at once. The
        /// actual state change arrives later through onDualStreamStateChanged.
        /// </summary>
        public void StartContentSharing(bool withAudio)
        {
            if (mSDKCallState != SDKCallState.Connected)
            {
                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnContentState(SDKContentState.Error);
                        }
                    )
                );
                return;
            }

            if (mSDKContentState == SDKContentState.Sending)
            {
                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnContentState(SDKContentState.Sending);
                        }
                    )
                );
                return;
            }

            // With audio the mode carries screen plus a second stream; without audio it is screen
            // only.
            mContentMode = DualStreamModeManaged.DUAL_STREAM_MODE_PC_AND_VIDEO;

            if (!withAudio)
            {
                mContentMode = DualStreamModeManaged.DUAL_STREAM_MODE_ONLY_PC;
            }

            mNemoService.dualStreamStart(mCallIndex, mContentMode, DualStreamTypeManaged.DS_TYPE_AUTO);
        }

        /// <summary>
        /// Skips the engine call when already Idle and just re-reports Idle; otherwise stops with
        /// the mode saved by the last start.
        /// </summary>
        public void StopContentSharing()
        {
            if (mSDKContentState == SDKContentState.Idle)
            {
                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnContentState(SDKContentState.Idle);
                        }
                    )
                );
                return;
            }

            mNemoService.dualStreamStop(mCallIndex, mContentMode, DualStreamTypeManaged.DS_TYPE_AUTO);
        }

        /// <summary>
        /// Copies only the name and rectangle of each monitor; the array length equals the engine's
        /// list, so an empty engine list gives an empty array.
        /// </summary>
        public SDKMonitorInfo[] GetMonitorList()
        {
            MonitorInfoManaged[] infoList = mNemoService.getMonitorList();
            SDKMonitorInfo[] sdkInfoList = new SDKMonitorInfo[infoList.Length];

            for (int i = 0; i < infoList.Length; i++ )
            {
                sdkInfoList[i] = new SDKMonitorInfo();
                sdkInfoList[i].monitorName = infoList[i].monitorName;
                sdkInfoList[i].monitorRect = infoList[i].monitorRect;
            }

            return sdkInfoList;
        }

        /// <summary>
        /// The name is passed through as given; names from GetMonitorList are the ones the engine
        /// reported.
        /// </summary>
        public void SelectMonitorToShare(String monitorName)
        {
            mNemoService.selectMonitorToShare(monitorName);
        }

        public void StartScreenCapture()
        {
            mNemoService.startScreenCapture();
        }

        public void StopScreenCapture()
        {
            mNemoService.stopScreenCapture();
        }

        /// <summary>
        /// Each engine device becomes one entry, with the symbolic link as devId; that devId is
        /// what ChooseDev expects back.
        /// </summary>
        public SDKMediaDevInfo[] GetDevList(SDKMediaDevType t)
        {
            MediaDevInfoManaged[] nativeList = mNemoService.GetMediaDevList(EnumConverter.SDK2NemoFramework(t));
            SDKMediaDevInfo[] outList = new SDKMediaDevInfo[nativeList.Length];

            int count = 0;

            foreach (MediaDevInfoManaged native in nativeList)
            {
                SDKMediaDevInfo devInfo = new SDKMediaDevInfo();
                devInfo.devId = native.symbolicLink;
                devInfo.devName = native.devFriendlyName;
                outList[count++] = devInfo;
            }

            return outList;
        }

        /// <summary>
        /// The ordinal matters only for cameras; microphone and speaker ignore it, and any other
        /// device type does nothing.
        /// </summary>
        public void ChooseDev(SDKMediaDevType t,
                              SDKCameraOrdinal ordinal,
                              String devId)
        {
            ChooseDevParamManaged choose = new ChooseDevParamManaged();
            choose.symbolicLink = devId;

            switch (t)
            {
                case SDKMediaDevType.Camera:
                {
                    choose.devType = MediaDevTypeManaged.MEDIA_TYPE_VID_CAP;
                    choose.vidCapOrdinal = EnumConverter.SDK2NemoFramework(ordinal);
                    mNemoService.ChooseMediaDev(choose);
                    break;
                }
                case SDKMediaDevType.Microphone:
                {
                    choose.devType = MediaDevTypeManaged.MEDIA_TYPE_MCU_CAP;
                    mNemoService.ChooseMediaDev(choose);
                    break;
                }
                case SDKMediaDevType.Speaker:
                {
                    choose.devType = MediaDevTypeManaged.MEDIA_TYPE_MCU_PLAYBACK;
                    mNemoService.ChooseMediaDev(choose);
                    break;
                }
                default:
                {
                    break;
                }
            }
        }

        public void SetVideoMute(bool bMute)
        {
            mNemoService.SetVideoMute(bMute);
        }

        public void StartCamera(SDKCameraOrdinal ordinal)
        {
            mNemoService.StartCamera(EnumConverter.SDK2NemoFramework(ordinal));
        }

        public void StopCamera(SDKCameraOrdinal ordinal)
        {
            mNemoService.StopCamera(EnumConverter.SDK2NemoFramework(ordinal));
        }

        public void SetLocalPreviewFlipping(SDKCameraOrdinal ordinal, bool flipping)
        {
            mNemoService.SetLocalPreviewFlipping(EnumConverter.SDK2NemoFramework(ordinal), flipping);
        }

        public void SetSpeakerVolume(int volume)
        {
            mNemoService.SetSpeakerVolume(volume);
        }

        public void SetSpeakerMute(bool bMute)
        {
            mNemoService.SetSpeakerMute(bMute);
        }

        public void SetMicMute(bool bMute)
        {
            mNemoService.SetMicMute(bMute);
        }

        public int GetSpeakerVolume()
        {
            return mNemoService.GetSpeakerVolume();
        }

        /// <summary>
        /// The source id to pass is the videoSourceId delivered in OnVideoStreams, which
        /// onLayoutChanged fills from the layout's dataSourceID.
        /// </summary>
        public FrameworkElement GetVideoElement(String videoSourceId)
        {
            return mNemoService.getVideoElement(videoSourceId);
        }

        public FrameworkElement GetVideoElement4Camera(SDKCameraOrdinal ordinal)
        {
            return mNemoService.getVideoElement4Camera(EnumConverter.SDK2NemoFramework(ordinal));
        }

        /// <summary>
        /// The id to pass is a participantId from OnVideoStreams; the engine is asked to force that
        /// participant as the layout target.
        /// </summary>
        public void FocusVideoStream(uint participantId)
        {
            mNemoService.setLayoutForceTarget(participantId);
        }

        public SDKStatistics GetStatistics()
        {
            return SDKTypeConverter.NemoFramework2SDK(mNemoService.getStatisticsInfo());
        }

        public void EnableCustomLayout(bool enabled)
        {
            // The same flag is passed for both engine arguments, so turning custom layout on or
            // off affects both at once.
            mNemoService.toggleCustomLayout(enabled, enabled);
        }

        public void SetCustomLayout(SDKCustomLayoutInfo sdkInfo)
        {
            mNemoService.customLayout(SDKTypeConverter.SDK2NemoFramework(sdkInfo));
        }

        /// <summary>
        /// Once enabled, the engine announces stream ids through onVideoStreamRequested and
        /// onAudioStreamRequested; until those arrive, InputExternalVideoData and
        /// InputExternalAudioData return false.
        /// </summary>
        public void EnableExternalMedia(bool externalPeopleVideo,
          bool externalPeopleAudio,
          bool externalContentVideo,
          bool externalContentAudio)
        {
            mNemoService.EnabelExternalMediaInput(externalPeopleVideo,
                externalPeopleAudio,
                externalContentVideo,
                externalContentAudio);
        }

        /// <summary>
        /// Returns false without touching the engine when no stream of the requested kind (content
        /// or people) is open; otherwise it sends the frame tagged with that stream's id.
        /// </summary>
        public bool InputExternalVideoData(SDKVideoData videoData)
        {
            String streamId = "";
            // The id is copied under the lock so the conversion and engine call can run outside it
            // while a release callback may clear the field.
            lock(this)
            {
                if (videoData.isContent && mContentVideoCapStreamId.Length == 0)
                {
                    return false;
                }
                else if (!videoData.isContent && mPeopleVideoCapStreamId.Length == 0)
                {
                    return false;
                }
                else
                {
                    streamId = mPeopleVideoCapStreamId;

                    if (videoData.isContent)
                    {
                        streamId = mContentVideoCapStreamId;
                    }
                }
            }

            ExternalVideoData outData = SDKTypeConverter.SDK2NemoFramework(videoData);
            outData.streamId = streamId;

            return mNemoService.InputExternalVideoData(outData);
        }

        /// <summary>
        /// Same rule as the video method: false when the matching people or content audio stream id
        /// is empty, else the engine's own result.
        /// </summary>
        public bool InputExternalAudioData(SDKAudioData audioData)
        {
            String streamId = "";
            lock (this)
            {
                if (audioData.isContent && mContentAudioCapStreamId.Length == 0)
                {
                    return false;
                }
                else if (!audioData.isContent && mPeopleAudioCapStreamId.Length == 0)
                {
                    return false;
                }
                else
                {
                    streamId = mPeopleAudioCapStreamId;

                    if (audioData.isContent)
                    {
                        streamId = mContentAudioCapStreamId;
                    }

                }
            }

            ExternalAudioData outData = SDKTypeConverter.SDK2NemoFramework(audioData);
            outData.streamId = streamId;

            return mNemoService.InputExternalAudioData(outData);
        }

        #endregion

        /// <summary>
        /// Empty handlers like this one exist only to satisfy the implemented callback interfaces;
        /// the event is received and dropped.
        /// </summary>
        public void onRestCustomConfigResponse(CustomConfigs customCfg)
        {

        }

        public void onRestDeviceConfigResponse(DeviceConfigs devConfig)
        {

        }

        public void onAudioDeviceReset(AudioDeviceTypeManaged devType, AudioDeviceParamManaged devParam)
        {

        }
        public void onAudioVolumeChanged(MediaDevTypeManaged devType, bool bySelf)
        {

        }

        /// <summary>
        /// Call messages from the access server are handed straight back to the engine; nothing
        /// reaches the client.
        /// </summary>
        public void onAccessServerCallMsgReceived(string callMsg)
        {
            mNemoService.notifyCallMsgReceived(callMsg);
        }

        public void onCallException(CallExceptionInfoManaged info)
        {
        }
        public void onIncommingCall(IncomingCallInfoManaged info)
        {
        }
        public void onVideoInputException(VideoExceptionInfoManaged info)
        {
        }
        public void onConfCall(IncomingCallInfoManaged info)
        {
        }
        public void onConfereeStateChanged(ConfereeStateInfoManaged info)
        {
        }
        public void onCallEventReport(CallEventReportInfoManaged info)
        {
        }
        public void onCallReplace(CallReplaceInfoManaged info)
        {
        }
        public void onIMNotification(IMNotificationManaged info)
        {
        }
        /// <summary>
        /// Converted on the calling thread, so only the converted state is captured by the queued
        /// lambda.
        /// </summary>
        public void onConfMgmtStateChanged(ConfMgmtInfoManaged info)
        {
            SDKConfManagmentState state = SDKTypeConverter.NemoFramework2SDK(info);
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        mCallbacks.OnConfManagmentState(state);
                    }
                )
            );
        }
        public void onRecordingStateNotification(RecordStateNotifyManaged info)
        {
        }
        public void onRecordingStateChanged(RecordStateChangedManaged s)
        {
        }
        public void onContentSendLargeDelayDetected(long delay)
        {
        }
        public void onMediaFileEvent(MediaFileEventArgMananged arg)
        {
        }
        public void onAccessServerValidateMailSuccessed()
        {
        }
        public void onAccessServerDeviceConfigChangedNotify(NemoFramework.Module.RestAPI.DeviceConfigs configs)
        {
        }
        public void onAccessServerScheduleMeetingNotify(NemoFramework.Module.RestAPI.ScheduleMeetingContent smContent, NemoFramework.Module.RestAPI.ScheduledMeetingMsgType type)
        {
        }
        public void onAccessServerInviteCallNotify(NemoFramework.Module.RestAPI.CallUrlInfoResponse callInfo)
        {
        }
        public void onAccessServerRebootNotify()
        {
        }
        public void onAccessServerUpgradeNotify()
        {
        }
        public void onAccessServerRecoveryNotify()
        {
        }
        public void onAccessServerRecordControlNotify(bool isStart)
        {
        }
        public void onAccessServerContentControlNotify(bool isStart)
        {
        }
        public void onAccessServerCaptionNotify(CaptionNotify caption)
        {
        }
        public void onAccessServerHandDownNotify()
        {
        }
        /// <summary>
        /// Tracks the access-server link: a drop reports no network to the engine, and a reconnect
        /// reports the local address and may resume a pending call.
        /// </summary>
        public void onAccessServerConnChanged(WSConnectionStatus status)
        {
            mWSconnected = status.IsConnected;

            if (!status.IsConnected)
            {
                // The engine comes from the factory rather than the field here, unlike the other
                // branch.
                NemoServiceFactory.getNemoService().notifyNetworkChanged("",
                    NetworkTypeManaged.NETWORK_NONE,
                    "WSCONN");

                // scenario:
                // 1. call ongoing normally, and wan into backstage
                // 2. wait for about 10 seconds and foreground, 
                // then the app will recall
                // for android, onResume, it will call MakeCall,
                // but the SDK state is still connected, so return without connected status callback
                // and the connecting activity will be finished on sdk state disconnected

                // so when ws receives a never-get-permission error, 
                // and SDK state is still connected, drop the call
                // the fake hangup operation will set the state to Disconnecting
                // and response to the SDK caller with the Disconnected state callback
                if (status.ErrorCode == WSError.WS_ERROR_NEVER_GET_PERMISSION &&
                    mSDKCallState == SDKCallState.Connected)
                {
                    // The state change and dropCall run on the dispatcher thread, after this
                    // handler has returned.
                    mDispatcher.BeginInvoke(
                        new Action(
                            () =>
                            {
                                mSDKCallState = SDKCallState.Disconnecting;
                                mNemoService.dropCall("fromUI");
                            }
                    )
                );

                }

            }
            else
            {
                // The link type is always reported as Wi-Fi with the address from the connection
                // status.
                mNemoService.notifyNetworkChanged(status.LocalIP,
                    NetworkTypeManaged.NETWORK_WIFI,
                    "WSCONN");

                // in some case, restSDKGetUser failed with http response {"error":{"code":"401","message":"Invalid token"}}
                // after this, the requbever believes that the token is invalid
                // and after this, the active.extCallUrlinfo does not work in some cases
                // (in some extention, no invalid token response, then it work), 
                // actually, we have expired and the token has been refreshed
                // but for some simplicity consideration, adding next restSDKGetCallUrlInfo here
                if (mSDKCallState == SDKCallState.Connecting)
                {
                    // In this class this is the step that moves a Connecting call on to the call
                    // URL lookup; the answer arrives in onRestCallUrlInfo.
                    mNemoService.restSDKGetCallUrlInfo(mNumber);
                }
            }
        }
        /// <summary>
        /// Only the best-mic value is forwarded; it is read inside the queued lambda.
        /// </summary>
        public void onMicArrayBestMicChanged(MicArrayBestMicInfoManaged info)
        {
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        mCallbacks.OnMicArrayBestMicChanged(info.bestMic);
                    }
                )
            );
        }
        public void onUdpBlockReport()
        {

        }
        public void onStartMotor(CameraOperateManaged info)
        {
        }
        public void onStopMotor()
        {
        }
        public void onStopTiltCamera()
        {
        }
        public void onStopZoom()
        {
        }

        /// <summary>
        /// The state is stored immediately, before the client is notified, so the content-sharing
        /// guards already see it; the call index, mode and reason are not used.
        /// </summary>
        public void onDualStreamStateChanged(int callIndex, DualStreamStateManaged state,
                                             DualStreamModeManaged mode, DualStreamReasonManaged reason)
        {
            SDKContentState stateSDK = EnumConverter.NemoFramework2SDK(state);

            mSDKContentState = stateSDK;
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        mCallbacks.OnContentState(stateSDK);
                    }
                )
            );
        }

        /// <summary>
        /// The access server is disconnected before reconnecting so the new server configuration
        /// takes effect, and the log server is refreshed afterwards.
        /// </summary>
        public void onRestServerConfigChanged(NemoFramework.Module.RestAPI.ServerConfigResponse serverConfig)
        {
            mNemoService.accessServerDisconnect();
            mNemoService.accessServerConnect();
            mNemoService.logMgrUpdateLogServer();
        }
        public void onRestHtml5UrlChanged(NemoFramework.Module.RestAPI.Html5Urls urls)
        {
        }
        public void onRestUserProfileChanged(NemoFramework.Module.RestAPI.UserProfile p, bool r, NemoFramework.Module.RestAPI.UserDevice n)
        {
        }
        public void onRestRecordAuthResult(NemoFramework.Module.RestAPI.RecordAuthor author, NemoFramework.Module.RestAPI.RestAPIResults result)
        {
        }
        public void onRestChargeStorageResult(NemoFramework.Module.RestAPI.ChargeStorage storage, NemoFramework.Module.RestAPI.RestAPIResults result)
        {
        }
        public void onRestLocalTimeError(NemoFramework.Module.RestAPI.RestAPIResults result)
        {
        }
        public void onRestChangedPasswordResult(NemoFramework.Module.RestAPI.RestAPIResults result)
        {
        }

        /// <summary>
        /// Only failures are reported here, as Disconnected with a mapped error; on success nothing
        /// is sent and the state stays Connecting.
        /// </summary>
        public void onRestLoginResult(NemoFramework.Module.RestAPI.RestAPIResults err)
        {
            mLoginStatus = err;

            if (err != NemoFramework.Module.RestAPI.RestAPIResults.ERR_OK)
            {
                SDKError sdkerr = RestError2SDKError(err);

                mSDKCallState = SDKCallState.Disconnected;

                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnCallState(SDKCallState.Disconnected, sdkerr);
                        }
                    )
                );
            }
        }

        /// <summary>
        /// Reports Disconnected whatever the logout result, carrying the mapped error; ERR_OK gives
        /// NoError, so a normal hangup ends with Disconnected plus NoError.
        /// </summary>
        public void onRestLogoutResult(NemoFramework.Module.RestAPI.RestAPIResults err)
        {
            SDKError sdkerr = RestError2SDKError(err);

            mSDKCallState = SDKCallState.Disconnected;

            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        mCallbacks.OnCallState(SDKCallState.Disconnected, sdkerr);
                    }
                )
            );
        }

        public void onRestNemoRoomLoginResult(long deviceId)
        {
        }

        /// <summary>
        /// Dials the meeting once the number type is known; it is ignored while an engine call is
        /// in any state other than ended or idle, so a late repeat answer cannot start a second
        /// call.
        /// </summary>
        public void onRestCallUrlInfo(NemoFramework.Module.RestAPI.CallUrlInfoResponse urlInfo, NemoFramework.Module.RestAPI.RestAPIResults err)
        {
            if (mCallState != CallStateManaged.CALL_ENDED &&
                mCallState != CallStateManaged.CALL_IDLE)
            {
                return;
            }

            // A lookup failure ends the attempt: state Disconnected plus the mapped error, and no
            // dial.
            if (err != RestAPIResults.ERR_OK)
            {
                SDKError sdkerr = RestError2SDKError(err);

                mSDKCallState = SDKCallState.Disconnected;
                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnCallState(SDKCallState.Disconnected, sdkerr);
                        }
                    )
                );
                return;
            }

            // Builds the dial string: number 12345 of type CONFERENCE with a password required and
            // set to 678 becomes 12345**678@CONFNO; without a password it is 12345@CONFNO, and any
            // other type becomes 12345@NEMONO.
            String  numberStr = mNumber.ToString();
            if ("CONFERENCE".Equals(urlInfo.numberType))
            {
                if (urlInfo.enablePwd && mMeetingPwd != null)
                {
                    numberStr = numberStr + "**" + mMeetingPwd;
                }
                numberStr += "@CONFNO";
            }
            else
            {
                numberStr += "@NEMONO";
            }

            // AudioVideo and HideMode both dial as video, HideMode adding the extra "sdk";
            // ContentOnly dials content only, and any other mode keeps the video default.
            CallModeManaged engineCallMode = CallModeManaged.CALL_MODE_VIDEO;
            String extra = "";
            switch (mCallMode)
            {
                case SDKCallMode.AudioVideo:
                    {
                        engineCallMode = CallModeManaged.CALL_MODE_VIDEO;
                        break;
                    }
                case SDKCallMode.ContentOnly:
                    {
                        engineCallMode = CallModeManaged.CALL_MODE_DUAL_ONLY;
                        break;
                    }
                case SDKCallMode.HideMode:
                    {
                        engineCallMode = CallModeManaged.CALL_MODE_VIDEO;
                        extra = "sdk";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // A null or empty name leaves whatever display name the engine already has.
            if (mDisplayName != null && mDisplayName.Length > 0)
            {
                mNemoService.setDisplayName(mDisplayName);
            }

            mNemoService.makeCall(numberStr,
                                  engineCallMode,
                                  "",
                                  "",
                                  extra,
                                  "");
        }

        /// <summary>
        /// Every update stores the engine state and call index, which Hangup and the
        /// content-sharing calls use.
        /// </summary>
        public void onCallStateChanged(CallStateChangedInfoManaged info)
        {
            mCallState = info.state;
            mCallIndex = info.callIndex;

            // An ended call is not reported here; logging out leads to onRestLogoutResult, which
            // sends Disconnected.
            if (mCallState == CallStateManaged.CALL_ENDED)
            {
                mNemoService.restSDKLogout();
                return;
            }

            // Only CALL_CONNECTED is forwarded; other engine states change the stored fields but
            // send no callback.
            switch (mCallState)
            {
                case CallStateManaged.CALL_CONNECTED:
                    {
                        mSDKCallState = SDKCallState.Connected;

                        mDispatcher.BeginInvoke(
                            new Action(
                                () =>
                                {
                                    mCallbacks.OnCallState(SDKCallState.Connected, SDKError.NoError);
                                }
                            )
                        );
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public void onContentStateChanged(ContentStateInfoManaged info)
        {

        }

        public void onCallMsgSendRequest(SigMsgInfoManaged info)
        {
        }

        public void onWhiteboardStateChanged()
        {

        }

        /// <summary>
        /// The field is written on the dispatcher thread inside the same lock the Input methods
        /// take; because the write is queued, data pushed right after the request may still be
        /// refused until the lambda has run.
        /// </summary>
        public void onVideoStreamRequested(VideoStreamRequestInfoManaged info)
        {
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        lock (this)
                        {
                            if (info.isContent)
                            {
                                mContentVideoCapStreamId = info.sourceId;
                            }
                            else
                            {
                                mPeopleVideoCapStreamId = info.sourceId;
                            }
                        }
                    }
                )
            );
        }

        /// <summary>
        /// Clearing the id makes later InputExternalVideoData calls for that kind return false.
        /// </summary>
        public void onVideoStreamReleased(SourceIDInfoManaged info)
        {
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        lock (this)
                        {
                            if (info.isContent)
                            {
                                mContentVideoCapStreamId = "";
                            }
                            else
                            {
                                mPeopleVideoCapStreamId = "";
                            }
                        }
                    }
                )
            );
        }

        /// <summary>
        /// Mirrors onVideoStreamRequested for audio: the content or people audio id is set on the
        /// dispatcher thread under the lock.
        /// </summary>
        public void onAudioStreamRequested(SourceIDInfoManaged info)
        {
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        lock (this)
                        {
                            if (info.isContent)
                            {
                                mContentAudioCapStreamId = info.sourceId;
                            }
                            else
                            {
                                mPeopleAudioCapStreamId = info.sourceId;
                            }
                        }
                    }
                )
            );
        }

        /// <summary>
        /// Clearing the audio id makes InputExternalAudioData for that kind return false until it
        /// is requested again.
        /// </summary>
        public void onAudioStreamReleased(SourceIDInfoManaged info)
        {
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        lock (this)
                        {
                            if (info.isContent)
                            {
                                mContentAudioCapStreamId = "";
                            }
                            else
                            {
                                mPeopleAudioCapStreamId = "";
                            }
                        }
                    }
                )
            );
        }

        public void onAudioStreamReceived(SourceIDInfoManaged info)
        {

        }
        public void onAudioStreamRemoved(SourceIDInfoManaged info)
        {

        }
        public void onCDRReport(CDREventInfoManaged info)
        {

        }
        public void onEventReport(EventReportInfoManaged info)
        {

        }
        public void onFileReady()
        {

        }
        public void onRecordExpired()
        {

        }
        public void onFaceDetected()
        {

        }
        public void onMotionDetected()
        {

        }
        public void onHowlingDetected()
        {

        }
        public void onSetMicVolumeRequest(MicVolumeInfoManaged info)
        {

        }
        public void onUploadFile()
        {

        }
        public void onEVBiasChange()
        {

        }
        public void onEVBiasReset()
        {

        }
        public void onVideoStatusChange()
        {

        }
        public void onRelayInfoChanged()
        {

        }
        public void onMediaException()
        {

        }
        public void onDummyKeyFrameRequest()
        { 

        }
        /// <summary>
        /// Converted before queuing, so the client receives the SDK form of the roster on the
        /// dispatcher thread.
        /// </summary>
        public void onRosterChanged(RosterInfoManaged info)
        {
            SDKRosterInfo sdkinfo = SDKTypeConverter.NemoFramework2SDK(info);
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        mCallbacks.OnRosterInfo(sdkinfo);
                    }
                )
            );
        }

        /// <summary>
        /// Turns the engine layout into one SDKVideoStreamInfo per layout entry; a null info or
        /// layout list sends nothing.
        /// </summary>
        public void onLayoutChanged(LayoutChangedInfoManaged info)
        {
            int index = 0;
            if(info == null || info.layoutInfos == null)
            {
                return;
            }
            int count = info.layoutInfos.Length;

            SDKVideoStreamInfo[] streams = new SDKVideoStreamInfo[count];
            // All entries are created first and then filled, so the array never holds a null slot.
            for(index = 0; index < count; index++)
            {
                streams[index] = new SDKVideoStreamInfo();
            }

            for(index = 0; index < count; index++)
            {
                streams[index].isContent = info.layoutInfos[index].isContent;
                streams[index].participantId = info.layoutInfos[index].participantId;
                streams[index].videoSourceId = info.layoutInfos[index].dataSourceID;
                streams[index].audioMute = info.layoutInfos[index].isAudioMute;
                streams[index].videoState = EnumConverter.NemoFramework2SDK(info.layoutInfos[index].layoutVideoState);
                // remoteName holds Base64-encoded UTF-8, for example YWJj decodes to the bytes 61
                // 62 63 and so to abc; a null or non-Base64 value makes FromBase64String throw and
                // no streams are sent.
                byte[] nameInBytes = System.Convert.FromBase64String(info.layoutInfos[index].remoteName);
                streams[index].participantName = new UTF8Encoding(false).GetString(nameInBytes);

            }

            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        // participantsCount is read from info when the queued lambda runs, not
                        // when the handler returns.
                        mCallbacks.OnVideoStreams(streams, info.participantsCount);
                    }
                )
            );
        }

        public void onRestNemoNumberChanged(String number, RestAPIResults result)
        {
        }
        public void onRestUserDeviceListChanged(List<UserDevice> devices, RestAPIResults err)
        {
        }
        public void onRestCloudMeetingListChanged(List<CloudMeetingRoom> rooms, RestAPIResults err)
        {
        }
        public void onRestUpgradeEvent(VersionResponse version, RestAPIResults err)
        {
        }
        public void onRestValidatePasswordResult(RestAPIResults err)
        {
        }
        public void onRestEnterpriseContactsResult(EntContResponse enterpriseContacts, RestAPIResults err)
        {
        }
        public void onRestChangedPasswordResult(String newPass, RestAPIResults result)
        {
        }
        public void onRestVerifyVerficationCodeResult(RestAPIResults result)
        {
        }
        public void onRestGetVerficationCodeResult(RestAPIResults result)
        {
        }
        public void onRestRegisterResult(RestAPIResults result)
        {
        }
        public void onRestBindEmailResult(RestAPIResults result)
        {
        }
        public void onRestCheckRegisterFormatResult(RestAPIResults result)
        {
        }
        public void onLogUploadResult(bool result, int errorCode)
        {
        }
        /// <summary>
        /// Step two of the call chain: a null user ends the attempt with Disconnected and the
        /// mapped error, otherwise the returned credentials are used to log in, with the result in
        /// onRestLoginResult.
        /// </summary>
        public void onRestSDKUserResponse(SDKUserResponse resp, NemoFramework.Module.RestAPI.RestAPIResults err)
        {
            mSDKTmpUser = resp;

            if (mSDKTmpUser == null)
            {
                SDKError sdkerr = RestError2SDKError(err);
                mSDKCallState = SDKCallState.Disconnected;
                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnCallState(SDKCallState.Disconnected, sdkerr);
                        }
                    )
                );
                return;
            }

            mNemoService.restSDKLogin(mExtId, mSDKTmpUser.userName, mSDKTmpUser.password);
        }

        /// <summary>
        /// Success is judged by a non-null response rather than by err; on failure the client
        /// receives a null info with the mapped error.
        /// </summary>
        public void onRestSDKConferenceResponse(SDKConferenceResponse resp, NemoFramework.Module.RestAPI.RestAPIResults err)
        {
            if (resp != null)
            {
                SDKConferenceInfo info = new SDKConferenceInfo();
                info.meetingNumber = resp.meetingNumber;
                info.password = resp.password;
                info.shareUrl = resp.shareUrl;

                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnCreateConferenceResult(info, SDKError.NoError);
                        }
                    )
                );
            }
            else
            {
                SDKError sdkerr = RestError2SDKError(err);

                mDispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            mCallbacks.OnCreateConferenceResult(null, sdkerr);
                        }
                    )
                );
            }
        }

        /// <summary>
        /// Only two results map to specific errors: ERR_OK gives NoError and ERR_NETWORK gives
        /// NetworkError; every other REST result becomes ServerError.
        /// </summary>
        private SDKError RestError2SDKError(RestAPIResults restErr)
        {
            SDKError err = SDKError.ServerError;

            switch (restErr)
            {
                case RestAPIResults.ERR_OK:
                    {
                        err = SDKError.NoError;
                        break;
                    }
                case RestAPIResults.ERR_NETWORK:
                    {
                        err = SDKError.NetworkError;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return err;
        }

        public void onContentFrameReady(BitmapSource bs)
        {
        }
        public void onAccessServerUserDeviceChanged(NemoFramework.Module.RestAPI.DeviceUpdateOp type, UserDevice device)
        {
        }
        public void onAccessServerScheduleEventNotify(NemoFramework.Module.RestAPI.ScheduledEvent evt, NemoFramework.Module.RestAPI.ScheduledEventType type)
        {
        }
        public void onDBGetLoginUserListResult(List<DBLoginUserInfo> userList)
        {
        }
        public void onDBGetLoginUserResult(DBLoginUserInfo userInfo)
        {
        }
        public void onDBGetCallRecordInfoListResult(List<DBCallRecordInfo> callRecordList)
        {
        }
        public void onDBScheduleInfoListResult(List<DBScheduleInfo> scheduleInfoList)
        {
        }
        public void onAudioVolumeChanged(MediaDevTypeManaged type, int volume, bool bMute)
        {
        }
        public void onCameraCardHasContent(bool hasContent)
        {

        }

        /// <summary>
        /// Converted on the calling thread; in the queued lambda, a camera that became inactive is
        /// stopped before the client is told about the event.
        /// </summary>
        public void onMediaDeviceChanged(MediaDevEventParamManaged devEvent)
        {
            SDKDeviceEventParam evtParam = new SDKDeviceEventParam();
            evtParam.cameraOrdinal = EnumConverter.NemoFramework2SDK(devEvent.vidCapOrdinal);

            evtParam.devType = EnumConverter.NemoFramework2SDK(devEvent.devType);
            evtParam.evt = EnumConverter.NemoFramework2SDK(devEvent.devEvent);
            mDispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        if(devEvent.devType == MediaDevTypeManaged.MEDIA_TYPE_VID_CAP &&
                            devEvent.devEvent == MediaDevEventManaged.MEDIA_DEVICE_STATE_CHANGED_INACTIVE)
                        {
                            mNemoService.StopCamera(devEvent.vidCapOrdinal);
                        }
                        mCallbacks.OnDeviceEvent(evtParam);
                    }
                )
            );
        }

        public void onVideoCaptureEvent(VideoCaptureDevEventManaged e, VideoCaptureDevEventParamManaged p)
        {

        }

        public void onMediaDeviceError(MediaDevErrorParamManaged errParam)
        {
            
        }
        
        public void onMicConnectionStatusChanged(MicConnectionStatusManaged statusParam)
        {
            
        }

        /// <summary>
        /// Whiteboard events are accepted from the whiteboard callback interface and not forwarded;
        /// none of them reach INemoSDKCallbacks.
        /// </summary>
        public void onWhiteboardStateChanged(WhiteboardStateInfoManaged info)
        {
        }
        public void onWhiteboardServerConnChanged(WSConnectionStatus status)
        {
        }
        public void onWhiteboardOpened(int width, int height)
        {
        }
        public void onWhiteboardClosed()
        {
        }
        public void onWhiteboardLineDrawed(NemoFramework.Module.WebSocket.DrawLineResponseData data)
        {
        }
        public void onWhiteboardAllLinesCleared()
        {
        }
    }
}
