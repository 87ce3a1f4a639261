/*
 * Nested handler classes that apply incoming meeting messages to the video meeting window. The
 * caller fills in public fields first: the owning window and, where present, a parsed message
 * object in Data or a mark. It then calls Handle() or IsMatch(). The handlers cover starting or
 * revoking a signature, replies to screen share requests, ending a share, summoning or dismissing
 * a witness, removing a litigant, and opening or closing the full-screen share window. They read
 * and write window state directly (meeting info flags, video tiles, QR controls, the share window
 * field and the call state), so the results depend on what the window currently holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Shapes;
using SelriLia.HeartBeat;
using SelriLia.JsonParam;
using SelriLia.Log;
using SelriLia.Login;
using SelriLia.Meeting;
using SelriLia.Platform;
using SelriLia.Platform.Nemo;
using SelriLia.ScreenShare;
using SelriLia.src.Managers.Page;
using SelriLia.src.Models.Socket;
using SelriLia.src.Models.User;
using SelriLia.User;
using SelriLia.VideoMeeting;
using SelriLia.VideoWrapper;
using NemoSDK;

namespace SelriLia;

public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, INemoSDKCallbacks {
    /// <summary>
    /// Updates the record or agreement signature flag and its QR code controls from a signature
    /// message. Data and window must be set before Handle.
    /// </summary>
    private sealed class SignatureMessageHandler
    {
        public JsonSignatureSignParamObject Data;

        public VideoMeetingWindowTab window;

        internal void Handle()
        {
            // True means signing was started and false means it was revoked. A noteType that is
            // neither Record nor Agreement changes nothing.
            if (Data.signatrueState)
            {
                GalriRel.WriteLog("收到发起签名消息");
                if (Data.noteType == (int)Enum.MediationNoteType.Record)
                {
                    window.mtgInfoManager.mtgInfo.IsSignature = true;
                    // The prompt is suppressed only for a witness (title equal to Witness_Title)
                    // whose AttestorConnect is false. Every other user sees it.
                    if (!UserConfig.Witness_Title.Equals(window.userManager.currentUserTitleNumber) || window.mtgInfoManager.mtgInfo.AttestorConnect)
                    {
                        window.setPopMessage("笔录已发起签名，请扫描右上方二维码开始签名。");
                    }
                    // Source 1 shows the record QR in QrBorder. Other sources reuse the agreement
                    // QR controls for the record, and only while the record panel is visible.
                    if (window.mtgInfoManager.mtgInfo.Source == 1)
                    {
                        window.QrBorder.Visibility = Visibility.Visible;
                        window.QrShowBtn.Visibility = Visibility.Hidden;
                        window.QrHideBtn.Visibility = Visibility.Visible;
                        return;
                    }
                    if (window.MediationRecordVisible)
                    {
                        window.AgreementQrBorder.Visibility = Visibility.Visible;
                        window.AgreementQrShowBtn.Visibility = Visibility.Hidden;
                        window.AgreementQrHideBtn.Visibility = Visibility.Visible;
                        return;
                    }
                }
                else if (Data.noteType == (int)Enum.MediationNoteType.Agreement)
                {
                    window.mtgInfoManager.mtgInfo.AgreementSignature = true;
                    if (!UserConfig.Witness_Title.Equals(window.userManager.currentUserTitleNumber) || window.mtgInfoManager.mtgInfo.AttestorConnect)
                    {
                        window.setPopMessage("协议已发起签名，请扫描右上方二维码开始签名。");
                    }
                    // The agreement QR is shown only while the agreement panel is visible; the
                    // flag on the line above is set either way.
                    if (window.MediationAgreementVisible)
                    {
                        window.AgreementQrShowBtn.Visibility = Visibility.Hidden;
                        window.AgreementQrHideBtn.Visibility = Visibility.Visible;
                        window.AgreementQrBorder.Visibility = Visibility.Visible;
                        return;
                    }
                }
            }
            else
            {
                // The revoke path mirrors the start path but hides the QR controls before the
                // prompt.
                GalriRel.WriteLog("收到撤销签名消息");
                if (Data.noteType == (int)Enum.MediationNoteType.Record)
                {
                    window.mtgInfoManager.mtgInfo.IsSignature = false;
                    if (window.mtgInfoManager.mtgInfo.Source == 1)
                    {
                        window.QrBorder.Visibility = Visibility.Hidden;
                        window.QrShowBtn.Visibility = Visibility.Visible;
                        window.QrHideBtn.Visibility = Visibility.Hidden;
                    }
                    else if (window.MediationRecordVisible)
                    {
                        window.AgreementQrBorder.Visibility = Visibility.Hidden;
                        window.AgreementQrShowBtn.Visibility = Visibility.Visible;
                        window.AgreementQrHideBtn.Visibility = Visibility.Hidden;
                    }
                    // Same suppression rule as when signing starts: a witness who is not yet
                    // connected gets no message.
                    if (!UserConfig.Witness_Title.Equals(window.userManager.currentUserTitleNumber) || window.mtgInfoManager.mtgInfo.AttestorConnect)
                    {
                        window.setPopMessage("笔录已撤销签名。");
                    }
                }
                else if (Data.noteType == (int)Enum.MediationNoteType.Agreement)
                {
                    window.mtgInfoManager.mtgInfo.AgreementSignature = false;
                    if (window.MediationAgreementVisible)
                    {
                        window.AgreementQrShowBtn.Visibility = Visibility.Visible;
                        window.AgreementQrHideBtn.Visibility = Visibility.Hidden;
                        window.AgreementQrBorder.Visibility = Visibility.Hidden;
                    }
                    if (!UserConfig.Witness_Title.Equals(window.userManager.currentUserTitleNumber) || window.mtgInfoManager.mtgInfo.AttestorConnect)
                    {
                        window.setPopMessage("协议已撤销签名。");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles the reply to this window's screen share request. It starts capture when the request
    /// is approved, or shows the reason when it is refused.
    /// </summary>
    private sealed class ShareEmpowermentHandler
    {
        public VideoMeetingWindowTab window;

        public JsonSocketCommentResParam Data;

        internal void Handle()
        {
            // The exact, case-sensitive id match means replies to other requests only run the
            // reset at the end.
            if (string.CompareOrdinal(window.ShareEmpowermentId, Data.empowerment.empowermentId) == 0)
            {
                if (Data.empowerment.agree)
                {
                    // Approval is useless without a connected SDK call. The reset is repeated here
                    // because the early return skips the one at the end.
                    if (window.nemoManager.GetCallState() != SDKCallState.Connected)
                    {
                        window.ShareApply = false;
                        window.EnableCommentsShare();
                        GalriRel.WriteLog("开启屏幕共享失败，小鱼断开连接");
                        window.setPopMessage("开启屏幕共享失败，请稍后再试！");
                        return;
                    }
                    window.setPopMessage("开始屏幕共享！");
                    // Idle starts screen capture. When Sending with a video input share, the user
                    // is told to close that device first. When Sending with type None, capture
                    // starts. Any other state does nothing, although the start message has already
                    // been shown.
                    switch (window.nemoManager.ContentState)
                    {
                        case SDKContentState.Idle:
                            window.nemoManager.StartContentSharing(ContentShareType.ContentScreenCapture, "", "");
                            break;
                        case SDKContentState.Sending:
                            if (window.nemoManager.Type == ContentShareType.ContentVideoInput)
                            {
                                window.setPopMessage("请先关闭高拍仪。");
                            }
                            else if (window.nemoManager.Type == ContentShareType.None)
                            {
                                window.nemoManager.StartContentSharing(ContentShareType.ContentScreenCapture, "", "");
                            }
                            break;
                    }
                }
                else if (Data.empowerment.remark.Any())
                {
                    window.setPopMessage(Data.empowerment.remark);
                }
                else
                {
                    window.setPopMessage("屏幕共享申请未通过！");
                }
            }
            // Clearing ShareApply and re-enabling the share control on every path that reaches
            // here lets the user apply again.
            window.ShareApply = false;
            window.EnableCommentsShare();
        }
    }

    /// <summary>
    /// Stops the local screen share when a clear message names this user with ClearMode 0.
    /// </summary>
    private sealed class EndScreenShareHandler
    {
        public VideoMeetingWindowTab window;

        public JsonSocketCommentClearParam Data;

        internal void Handle()
        {
            LoginManager.GetInstance();
            // All three conditions are needed: the message must target this member, use mode 0,
            // and a share window must be open to stop.
            if (string.Compare(window.mtgInfoManager.mtgInfo.currentMark, Data.memberId) == 0 && Data.ClearMode == 0 && window.ssw != null)
            {
                window.ssw.StopScreenShare();
                window.ShareApply = false;
            }
        }
    }

    /// <summary>
    /// Applies a summon (result true) or dismissal (result false) of a witness. A message about
    /// another member only matters when it is a dismissal, which removes that member's tile. A
    /// message about this user connects or tears down the call.
    /// </summary>
    private sealed class JudgeCallAttestorHandler
    {
        public JsonJudgeCallAttestorParamObject Data;

        public MeetingInfo mtgInfo;

        public VideoMeetingWindowTab window;

        internal void Handle()
        {
            if (Data.mark != mtgInfo.currentMark)
            {
                if (Data.result)
                {
                    return;
                }
                {
                    // Only the first tile with a matching mark is removed. Leaving the loop
                    // straight after Remove keeps the enumeration from continuing over a changed
                    // collection.
                    foreach (VideoDisplayUserInfo item in window.listDisplayUserInfo)
                    {
                        if (string.Compare(Data.mark, item.UserMark) == 0)
                        {
                            GalriRel.WriteLog("删除被踢出的证人：" + item.VideoSourceId);
                            VideoWindow videoWindow = window.videoWindowManager.GetVideoWindow(item.UserMark);
                            if (videoWindow != null)
                            {
                                videoWindow.StreamState = VideoStreamState.None;
                                videoWindow.IsVideoMute = false;
                            }
                            window.listDisplayUserInfo.Remove(item);
                            break;
                        }
                    }
                    // The display area is re-split even when no tile matched.
                    window.SpliteVideoDisplayArea(withExitSpeech: false);
                    return;
                }
            }
            // The user's own video mute flag is cleared before either branch runs.
            window.userManager.SetVideoMuteState(Data.mark, state: false);
            if (Data.result)
            {
                mtgInfo.AttestorConnect = true;
                window.isReceiveMessage = true;
                window.videoWindowManager.MuteState = false;
                window.IsMute = false;
                // The camera display is run on a pool thread and not awaited, so the code below
                // continues right away.
                _ = Task.Run(window.delayShowCamerVideo);
                // Only a Disconnected call goes on to dial, so a repeated summons during
                // Connecting or Connected does nothing more.
                if (window.mState != SDKCallState.Disconnected)
                {
                    return;
                }
                // When the meeting is paused, the muted placeholder panel with status labels
                // replaces the live video. Source 1 uses trial wording and other sources use
                // mediation wording.
                if (mtgInfo.MtgState == Enum.MeetingState.Pause)
                {
                    window.BorderFrame2.Visibility = Visibility.Visible;
                    window.CountdownGrid.Visibility = Visibility.Hidden;
                    window.BorderFrameVoice.Visibility = Visibility.Collapsed;
                    window.BorderVideo.Visibility = Visibility.Collapsed;
                    window.SPVideoMute.Visibility = Visibility.Visible;
                    window.SPVideoMuteLabel1.Content = ((mtgInfo.Source != 1) ? "调解暂停中" : "庭审休庭中");
                    // AttestorConnect was set true above, so this condition is false here and the
                    // second label ends up Hidden.
                    window.SPVideoMuteLabel2.Visibility = (UserConfig.Witness_Title.Equals(window.userManager.currentUserTitleNumber) && !mtgInfo.AttestorConnect) ? Visibility.Visible : Visibility.Hidden;
                    if (window.mtgInfoManager.mtgInfo.Source == 1)
                    {
                        window.SPVideoMuteLabel1.Content = ((window.mtgInfoManager.mtgInfo.MtgState == Enum.MeetingState.Pause) ? "庭审休庭中" : "庭审进行中");
                        window.SPVideoMuteLabel2.Content = (window.mtgInfoManager.mtgInfo.JudgeAssistant ? "请等待传唤" : "请等待传唤");
                    }
                    else
                    {
                        window.SPVideoMuteLabel1.Content = "调解进行中";
                        window.SPVideoMuteLabel2.Content = (window.mtgInfoManager.mtgInfo.JudgeAssistant ? "请等待传唤" : "请等待传唤");
                    }
                    // Passing null sender and args runs the same handling as a click on the video
                    // meeting button.
                    window.OnVideoMeetingButtonClicked(null, null);
                    VideoWindow ownWindow = window.videoWindowManager.GetVideoWindow(window.mtgInfoManager.mtgInfo.currentMark);
                    // The user's own tile switches to voice mute with the mic muted, unless it is
                    // already video-muted. Its border child is cleared and then set to the first
                    // camera's element.
                    if (ownWindow != null && VideoStreamState.VideoMute != ownWindow.StreamState)
                    {
                        ownWindow.VideoBorder.Child = null;
                        ownWindow.StreamState = VideoStreamState.VoiceMute;
                        GalriRel.WriteLog("设置自己静音13");
                        window.nemoManager.SetMicMute(mute: true);
                        ownWindow.VideoBorder.Child = window.nemoManager.GetVideoElement4Camera(SDKCameraOrdinal.First);
                    }
                    // Hides the window controls of all video tiles while the meeting is paused.
                    foreach (VideoWindow videoWindow in window.videoWindowManager.GetVideoWindows())
                    {
                        videoWindow.HideWindowControl();
                    }
                }
                else
                {
                    window.SPVideoMute.Visibility = Visibility.Collapsed;
                    window.BorderVideo.Visibility = Visibility.Visible;
                    GalriRel.WriteLog("法官传唤证人");
                }
                // Setting Connecting before Call makes a second summons stop at the Disconnected
                // check above.
                window.mState = SDKCallState.Connecting;
                string currentId = mtgInfo.currentId;
                string currentUserDisName = mtgInfo.GetCurrentUserDisName();
                // The call details are stored in a static field of NemoSdkManager, which is then
                // passed to Call.
                NemoSdkManager.callInfo = new NemoSdkManager.NemoSdkCallInfo
                {
                    ainemoNumber = mtgInfo.PlatInfo.ainemoNumber,
                    userId = currentId,
                    userDisName = currentUserDisName,
                    ainemoPassword = mtgInfo.PlatInfo.ainemoPassword
                };
                window.nemoManager.Call(NemoSdkManager.callInfo, SDKCallMode.AudioVideo);
                // The distinguish-result list is emptied at the start of each new call.
                window.LVDistinguishResult.Items.Clear();
                // The law window is raised only when ssf is null.
                if (window.ssf == null)
                {
                    PageLogicManager.GetInstance().showLawWindowTop();
                }
            }
            else
            {
                // Dismissal clears the connection flags first. Only a Connected call is hung up
                // and its video hidden; in any other state only the waiting labels are refreshed.
                window.isReceiveMessage = false;
                mtgInfo.AttestorConnect = false;
                VideoMeetingStatus.isVideoMute = false;
                if (window.mState == SDKCallState.Connected)
                {
                    window.nemoManager.Hangup();
                    GalriRel.WriteLog("接到屏蔽视频消息，挂断小鱼");
                }
                else
                {
                    if (mtgInfo.Source == 1)
                    {
                        window.SPVideoMuteLabel1.Content = ((mtgInfo.MtgState == Enum.MeetingState.Pause) ? "庭审休庭中" : "庭审进行中");
                        window.SPVideoMuteLabel2.Content = (mtgInfo.JudgeAssistant ? "请等待传唤" : "请等待传唤");
                    }
                    else
                    {
                        window.SPVideoMuteLabel1.Content = "调解进行中";
                        window.SPVideoMuteLabel2.Content = (mtgInfo.JudgeAssistant ? "请等待传唤" : "请等待传唤");
                    }
                    return;
                }
                // Runs after hang-up: the camera hide goes to a pool thread, then the video tiles
                // are muted and hidden and the placeholder panel is shown.
                _ = Task.Run(window.delayHideCamerVideo);
                window.videoWindowManager.MuteState = true;
                window.videoWindowManager.HideVideoWindow();
                window.BorderVideo.Visibility = Visibility.Collapsed;
                // AttestorConnect is now false, so a witness sees the second label and other users
                // do not.
                window.SPVideoMuteLabel2.Visibility = (UserConfig.Witness_Title.Equals(window.userManager.currentUserTitleNumber) && !mtgInfo.AttestorConnect) ? Visibility.Visible : Visibility.Hidden;
                window.SPVideoMute.Visibility = Visibility.Visible;
                if (mtgInfo.Source == 1)
                {
                    window.SPVideoMuteLabel1.Content = ((mtgInfo.MtgState == Enum.MeetingState.Pause) ? "庭审休庭中" : "庭审进行中");
                }
                else
                {
                    window.SPVideoMuteLabel1.Content = "调解进行中";
                }
                window.SPVideoMuteLabel2.Content = (mtgInfo.JudgeAssistant ? "请等待传唤" : "请等待传唤");
                window.OnVideoMeetingButtonClicked(null, null);
            }
        }
    }

    /// <summary>
    /// Removes another member's video tile when a litigant is removed. A message naming this user
    /// is ignored.
    /// </summary>
    private sealed class LitigantRemovedHandler
    {
        public VideoMeetingWindowTab window;

        public JsonLitigantParamObject Data;

        internal void Handle()
        {
            if (Data.mark != window.mtgInfoManager.mtgInfo.currentMark)
            {
                foreach (VideoDisplayUserInfo item in window.listDisplayUserInfo)
                {
                    // Only the first matching tile is reset and removed. The break stops the loop
                    // over the list that was just changed.
                    if (string.Compare(Data.mark, item.UserMark) == 0)
                    {
                        GalriRel.WriteLog("删除被踢出的证人：" + item.VideoSourceId);
                        VideoWindow videoWindow = window.videoWindowManager.GetVideoWindow(item.UserMark);
                        if (videoWindow != null)
                        {
                            videoWindow.StreamState = VideoStreamState.None;
                            videoWindow.IsVideoMute = false;
                        }
                        window.listDisplayUserInfo.Remove(item);
                        break;
                    }
                }
                // The layout is re-split after the loop even when nothing matched.
                window.SpliteVideoDisplayArea(withExitSpeech: false);
            }
        }
    }

    /// <summary>
    /// Opens or closes the full-monitor screen share window, which lives in window.ssw.
    /// </summary>
    private sealed class ScreenShareToggleHandler
    {
        public VideoMeetingWindowTab window;

        internal void Handle()
        {
            if (window.ssw != null)
            {
                // Topmost is dropped before closing and the field is nulled, so the next toggle
                // builds a fresh window. The return skips minimizing the main window.
                window.ssw.Topmost = false;
                window.ssw.Close();
                window.ssw = null;
                return;
            }
            else
            {
                window.ssw = new ScreenShareWindow();
                window.ssw.Topmost = true;
                window.ssw.Owner = window;
                window.ssw.ShowInTaskbar = false;
                window.ssw.WindowStartupLocation = WindowStartupLocation.Manual;
                // The window is placed and sized to MonitorInfo.monitorRect. A negative origin is
                // clamped to 0 below; for example, X = -1920 becomes Left = 0 while the width
                // stays the same.
                window.ssw.Left = MonitorInfo.monitorRect.X;
                window.ssw.Top = MonitorInfo.monitorRect.Y;
                window.ssw.Width = MonitorInfo.monitorRect.Width;
                window.ssw.Height = MonitorInfo.monitorRect.Height;
                // Subscribing to Closed lets the main window react when the share window is closed
                // by other means.
                window.ssw.Closed += window.OnScreenShareWindowClosed;
                if (window.ssw.Left < 0.0)
                {
                    window.ssw.Left = 0.0;
                }
                if (window.ssw.Top < 0.0)
                {
                    window.ssw.Top = 0.0;
                }
            }
            // The main window is minimized before the share window is shown and activated.
            window.WindowState = WindowState.Minimized;
            window.ssw.Show();
            window.ssw.Activate();
        }
    }

    /// <summary>
    /// A predicate that matches a RoomUser whose mark equals the stored mark, which must be set
    /// before use.
    /// </summary>
    private sealed class RoomUserMarkMatcher
    {
        public string mark;

        internal bool IsMatch(RoomUser o)
        {
            // string.Equals compares ordinally, so case matters.
            return o.mark.Equals(mark);
        }
    }

}
