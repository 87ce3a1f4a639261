// Out of the build (not in SelriLia.csproj, see README): members of VideoMeetingWindowTab from another
// version that nothing calls and that need subsystems this tree does not hold (the desk panel, the
// attestor windows, the newer SDK's callback types, the video toolbar). Kept here unchanged.
// OnEnterMeetingError/OnTimerAccountErrorHint: MainLoginWindow has this version's enter-meeting error path.
using System;
using System.Windows;
using System.Windows.Controls;
using NemoSDK;

namespace SelriLia
{
    public partial class VideoMeetingWindowTab
    {
        private void OnTimerAccountErrorHint(object sender, EventArgs e)
        {
            // A timer tick is reported the same way as an authentication failure at meeting entry.
            OnEnterMeetingError(SDKError.SDKERR_AUTH_FAIL);
        }
        private void OnEnterMeetingError(SDKError error)
        {
            string hostname = LocalValueShared.instance().GetCurrentMeetingDetailInfo().MeetIntroduceInfo.HostName;

            string details = hostname + I18nManager.GetString("videomeeting_20181024_2") + "子" + I18nManager.GetString("videomeeting_20181024_2v")
                +  SDKErrorCode.CreateMessage(error);
            // ShowDialog blocks until the user closes the dialog, so the meeting window closes
            // only after the message has been read.
            LargeSureCancle inviteTip = new LargeSureCancle(details) { Style = FindResource("LargeDialogStyle") as Style };
            inviteTip.Owner = this;
            inviteTip.ShowDialog();
            CloseWindow();
        }
        private void ContinueDownloaded(string storageId, string FileName, int index, Enum.AscriptionType ascriptionType, string FileNo,string url)
        {
            // initType maps the file kind to a download route: "0" for desk share, "1" for a share
            // with no item at the index, "3" for a share with an item at the index, and "2" for
            // every other ascription type.
            string initType = "2";
            ControlPanelDesk cdd = GetContentControlPanelDesktop();
            if (ascriptionType == Enum.AscriptionType.Share)
            {
                initType = "1";
                var contentShare = cdd.GetDocItemByIndex(index);
                if (contentShare != null)
                {
                    initType = "3";
                }
            }
            else if (ascriptionType == Enum.AscriptionType.DeskShare)
            {
                initType = "0";
            }

            // In route "0" the file is saved straight to disk by the desk panel.
            if (0 == String.Compare(initType, "0"))
            {
                cdd.downLoadToDisk("0", storageId, FileName, index);
            }
            else if (0 == String.Compare(initType, "1"))
            {
                var contentShare = cdd.GetDocItemByIndex(index);
                if (contentShare is ControlPanelDesk.DocContent)
                {
                    cdd.downLoadToDisk("1", storageId, FileName, index);
                }
                else if (contentShare is ControlPanelDesk._Attestor.RESTManager.LawfulFileItem)
                {
                    downloadLawfulFileByDataId(storageId, FileName, FileNo);
                }
            }
            else if (0 == String.Compare(initType, "2"))
            {
                // Route "2" downloads by url rather than by storageId, so url must be set for
                // non-share files.
                downloadNormalFileByDataId(url, FileNo, FileName);
            }
            else if (0 == String.Compare(initType, "3"))
            {
                //共享文件
                var contentShare = cdd.GetDocItemByIndex(index);
                // The item's runtime type decides the route: conference items are saved by the
                // desk panel, and lawful files are fetched by data id with FileNo.
                if (contentShare is ControlPanelDesk.ConferenceContent.ConferenceItem)
                {
                    cdd.downLoadToDisk("1", storageId, FileName, index);
                }
                else if (contentShare is ControlPanelDesk._Attestor.RESTManager.LawfulFileItem)
                {
                    downloadLawfulFileByDataId(storageId, FileName, FileNo);
                }
            }
        }

        private void LeftArrow_Click(object sender, RoutedEventArgs e)
        {
            setStackControlColor(0);
            showDocList();
            showControlPanelDesktopList();
        }
        #region 重连
        private void OnSocketReplayShareHandler(MessageArgs args)
        {
            // Socket messages can arrive off the UI thread. The handler calls itself again through
            // the dispatcher, so the body after the check always runs on the UI thread.
            if (this.Dispatcher.CheckAccess() == false)
            {
                this.Dispatcher.Invoke(() =>
                {
                    OnSocketReplayShareHandler(args);
                });
            }
            else
            {
                // Witness handling runs only when hasAttestorCount is not "-1".
                if (0 != String.Compare(Setting.Instance().hasAttestorCount, "-1"))
                {
                    // The old witness window is destroyed before a new one is created, so a replay
                    // rebuilds it from scratch instead of stacking a second window.
                    destoryAttestorWindow();
                    createAttestorWindow();
                    EventBus.Publish(new EventArgsSocketUtils.SocketRePlayAttestorEventArgs());
                }
            }
        }

        private void OnSocketEndShareHandler(MessageArgs args)
        {
            // This handler marshals with Invoke unconditionally rather than checking access first.
            this.Dispatcher.Invoke(new Action(() =>
            {
                ControlPanelDesk.instance().changeScrollTab(scrollDownloadFile.Name);

                // Full screen is left before the share ends, so the tool window's full-screen flag
                // is cleared together with it.
                exitFullScreen();
                this.ToolWindow.FullScreenSource = false; 

                ControlPanelDesk.instance().endShare();
            }));
        }

        private void OnSocketJudgeCallAttestorHandler(MessageArgs args)
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                this.Dispatcher.Invoke(() =>
                {
                    OnSocketJudgeCallAttestorHandler(args);
                });

            }
            else
            {
                //AttestorCount
                if (0 != String.Compare(Setting.Instance().hasAttestorCount, "-1"))
                {
                    // The window is created before the connect event is published, so subscribers
                    // find it already in place.
                    createAttestorWindow();
                    EventBus.Publish(new EventArgsSocketUtils.SocketConnectAttestorEventArgs());
                }
            }
        }
        // receiving a socket message about attestor quit
        private void OnSocketAttestorQuitHandler(MessageArgs args)
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                this.Dispatcher.Invoke(() =>
                {
                    OnSocketAttestorQuitHandler(args);
                });

            }
            else
            {
                //AttestorCount
                if (0 != String.Compare(Setting.Instance().hasAttestorCount, "-1"))
                {
                    // The window is removed before the disconnect event is published.
                    destoryAttestorWindow();
                    EventBus.Publish(new EventArgsSocketUtils.SocketDisconnectAttestorEventArgs());

                }
            }
        }
        #endregion

        private void SetQrCodeVisvible(bool needHint)
        {

            // The panel opens only when the current group's role equals 20. For every other role
            // this returns and leaves visibility unchanged.
            if (SelfManagement.UserManager.GetInstance().currentGroup.role != 20) return;

            this.QrCover.Visibility = System.Windows.Visibility.Visible;
            this.QrShow.Visibility = System.Windows.Visibility.Visible;
            this.QrHideBtn.Visibility = System.Windows.Visibility.Visible;
        }
        public void OnAddCalleeSate(NemoSDK.SDKAddCalleeSate state)
        {
        }

        /// <summary>
        /// Second OnCallState overload, taking a single info object instead of a state and an
        /// error.
        /// </summary>
        public void OnCallState(NemoSDK.SDKCallStateInfo callStateInfo)
        {
            
        }

        public void OnMeetingRoomInfo(NemoSDK.SDKMeetingRoomInfo info)
        {
            
        }

        public void onLicenseActivationResult(bool succeeded, NemoSDK.SDKLicenseInfo result)
        {
            
        }

        public void onLicenseInfo(NemoSDK.SDKLicenseInfo info)
        {
            
        }

        public void OnCaptionNotification(NemoSDK.SDKCaptionNotify capNotify)
        {
            
        }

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
