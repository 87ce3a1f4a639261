/*
 * Helpers for the meeting window. Three predicates filter room users by comparing group, title
 * number and mark with the current meeting info. ResetMeetingState and LeaveMeeting tear down a
 * session: they clear the player, stop the call only when mState is Connected, and end with Clear.
 * The remaining methods toggle arrows, buttons, frames and radio buttons, and test evidence items
 * against the YG and BG search texts. Nothing here guards against null fields on the users or
 * items passed in.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SelriLia.CSSocket;
using SelriLia.Http;
using SelriLia.Log;
using SelriLia.src.Managers.Page;
using SelriLia.src.Models.User;
using SelriLia.User;
using SelriLia.UserConrol;
using SelriLia.VideoMeeting;
using SelriLia.VideoMeetingWindow;
using SelriLia.VideoWrapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NemoSDK;
using ToolTip = System.Windows.Controls.ToolTip;
using WriteableBitmap = System.Windows.Media.Imaging.WriteableBitmap;namespace SelriLia
{
    /// <summary>
    /// Interaction logic for VideoMeetingWindowTab.xaml
    /// </summary>
    public partial class VideoMeetingWindowTab : System.Windows.Window, INotifyPropertyChanged, INemoSDKCallbacks
    {
		/// <summary>
		/// Closes the file window and then the hint window, in that order.
		/// </summary>
		private void CloseFileAndHintWindows()
		{
			CloseFileWindow();
			CloseHintWindow();
		}
		/// <summary>
		/// Setting ssw to null after Close makes a repeated call do nothing, since the null check
		/// skips it.
		/// </summary>
		private void CloseSswWindow()
		{
			if (this.ssw != null)
			{
				this.ssw.Close();
				this.ssw = null;
			}
		}
		/// <summary>
		/// All three conditions must hold. The group equals currentGroup, the title is Witness or
		/// OtherIdentify, and the mark matches currentMark exactly under ordinal comparison. A null
		/// group throws, because Equals is called on it.
		/// </summary>
		private bool IsCurrentWitnessOrOtherIdentity(SelriLia.User.RoomUser o)
		{
			return o.group.Equals(this.mtgInfoManager.mtgInfo.currentGroup) && (o.titleNumber == SelriLia.src.Models.User.UserConfig.Witness_Title || o.titleNumber == SelriLia.src.Models.User.UserConfig.OtherIdentify_Title) && string.CompareOrdinal(o.mark, this.mtgInfoManager.mtgInfo.currentMark) == 0;
		}
		/// <summary>
		/// This is the title complement of the witness filter within the current group. The mark is
		/// not checked, so every non-witness of the group matches.
		/// </summary>
		private bool IsCurrentGroupNonWitness(SelriLia.User.RoomUser o)
		{
			return o.group.Equals(this.mtgInfoManager.mtgInfo.currentGroup) && o.titleNumber != SelriLia.src.Models.User.UserConfig.Witness_Title && o.titleNumber != SelriLia.src.Models.User.UserConfig.OtherIdentify_Title;
		}
		/// <summary>
		/// This is a union, not an intersection. Juror, Rmpsy and host users match even when they
		/// belong to another group.
		/// </summary>
		private bool IsCurrentGroupOrJurorOrRmpsy(SelriLia.User.RoomUser o)
		{
			return o.group.Equals(this.mtgInfoManager.mtgInfo.currentGroup) || o.group == SelriLia.src.Models.User.UserConfig.JurorGroup || o.group == SelriLia.src.Models.User.UserConfig.RmpsyGroup || o.group == RoleGroup.Group_Host;
		}
		/// <summary>
		/// Full reset between sessions. It clears the evidence lists, the drawing canvas and every
		/// session flag, and re-enables only CommentsReq while the pen, revert and empty buttons
		/// stay disabled.
		/// </summary>
		private void ResetMeetingState()
		{
			this.stopVideoMeetingCountDown();
			this.player.SetVisible(Visibility.Hidden);
			this.player.ClearMedia();
			this.YgListData.Clear();
			this.BgListData.Clear();
			this.YgAllListData.Clear();
			this.BgAllListData.Clear();
			this.LineCanvas.Children.Clear();
			this.LineCanvas.Background = null;
			this.LineList.Clear();
			this.MarkApprovingReq = false;
			this.isMarkRecv = false;
			this.isAsrError = false;
			this.isReceiveMessage = false;
			this.isCanDrawLine = false;
			this.MarkApprovingReq = false;
			this.isCanDrawLine = false;
			this.CommentsReq.IsEnabled = true;
			this.PenBtn.IsEnabled = false;
			this.RevertBtn.IsEnabled = false;
			this.EmptyBtn.IsEnabled = false;
			this.LVDistinguishResult.Items.Clear();
			this.voiceRecognitionListManager.UnInit();
			// Hangup runs only for a connected call, so resetting while idle does not touch the
			// SDK.
			if (this.mState == SDKCallState.Connected)
			{
				this.nemoManager.Hangup();
				GalriRel.WriteLog("Handup挂断小鱼");
			}
			this.isInVideoMeetingWindow = false;
			this.isNemoConnectEnd = false;
			this.isShowEnd = false;
			this.DisposeBrowser();
			this.SPVideoMute.Visibility = Visibility.Collapsed;
			this.videoWindowManager.MuteState = false;
			this.Clear();
			// After local cleanup, a user holding the witness title tells the server they left. It
			// posts ATTESTOR_QUIT carrying the reservation id and the current mark.
			if (SelriLia.src.Models.User.UserConfig.Witness_Title.Equals(this.userManager.currentUserTitleNumber))
			{
				SelriLia.src.Models.Socket.JsonLitigantParamObject jsonLitigantParamObject = new SelriLia.src.Models.Socket.JsonLitigantParamObject();
				jsonLitigantParamObject.reserveId = this.mtgInfoManager.mtgInfo.ReserveId;
				jsonLitigantParamObject.mark = this.mtgInfoManager.mtgInfo.currentMark;
				SelriLia.CSSocket.CSSocketService.GetInstance().PostMsg(this.mtgInfoManager.mtgInfo.accountNumber, jsonLitigantParamObject, SelriLia.src.Models.Socket.SocketActionType.ATTESTOR_QUIT);
			}
		}
		/// <summary>
		/// Lighter teardown than ResetMeetingState. It keeps the lists, canvas and flags, but stops
		/// speech recognition and closes the file, hint and shadow windows.
		/// </summary>
		private void LeaveMeeting()
		{
			this.player.SetVisible(Visibility.Hidden);
			this.player.ClearMedia();
			// The text handler is detached before Stop, and IsOpen is cleared afterwards, so a
			// later call skips this block.
			if (this.asrManager.IsOpen)
			{
				this.asrManager.textEventHandler = null;
				this.asrManager.Stop();
				this.asrManager.IsOpen = false;
			}
			if (this.mState == SDKCallState.Connected)
			{
				this.nemoManager.Hangup();
				GalriRel.WriteLog("Handup挂断小鱼");
			}
			this.isInVideoMeetingWindow = false;
			this.CloseFileWindow();
			this.CloseHintWindow();
			this.closeShadowWindow();
			this.Clear();
		}
		/// <summary>
		/// Looks up the user whose mark is currentMark. IsMute is set whenever that user is found.
		/// The SDK microphone is muted, and the stream marked VoiceMute, only if that user's video
		/// window is in the Received state.
		/// </summary>
		private void MuteOnJudgeQuit()
		{
			SelriLia.User.RoomUser roomUser = new SelriLia.User.RoomUser();
			if (this.userManager.GetRoomUserByMark(this.mtgInfoManager.mtgInfo.currentMark, ref roomUser))
			{
				GalriRel.WriteLog("接收到法官退出消息，麦克风屏蔽");
				this.IsMute = true;
				SelriLia.VideoWrapper.VideoWindow videoWindow = this.videoWindowManager.GetVideoWindow(roomUser.mark);
				if (videoWindow != null && videoWindow.StreamState == SelriLia.VideoWrapper.VideoStreamState.Received)
				{
					this.nemoManager.SetMicMute(true);
					videoWindow.StreamState = SelriLia.VideoWrapper.VideoStreamState.VoiceMute;
					this.SpliteVideoDisplayArea(false);
					// The law window is raised only while ssf is null.
					if (this.ssf == null)
					{
						PageLogicManager.GetInstance().showLawWindowTop();
					}
				}
			}
		}
		private void ShowVoiceFrame()
		{
			this.BorderFrame2.Visibility = Visibility.Collapsed;
			this.BorderFrameVoice.Visibility = Visibility.Visible;
		}
		private void ConfirmClose()
		{
			// The window closes only on an explicit yes. Any other answer leaves the meeting open.
			// ClosedEvent is copied before the null check and then called with false after OnClose.
			if (this.ShowHintWindow("确定退出？") == MessageBoxResult.IDYES)
			{
				this.OnClose();
				VideoWindowClose action = this.ClosedEvent;
				if (action != null)
				{
					action(false);
				}
			}
		}
		/// <summary>
		/// Tab index 0 is the YG evidence list, so its selection is checked only while that tab is
		/// shown.
		/// </summary>
		private void CheckYgSelectionIfActive()
		{
			if (this.tabEvidence.SelectedIndex == 0)
			{
				this.CheckYGItemSelectState();
			}
		}
		/// <summary>
		/// Tab index 1 is the BG evidence list.
		/// </summary>
		private void CheckBgSelectionIfActive()
		{
			if (this.tabEvidence.SelectedIndex == 1)
			{
				this.CheckBGItemSelectState();
			}
		}
		private void ShowFileMessage()
		{
			this.FileMessageVisible = true;
		}
		private void HideLeftArrow()
		{
			this.LeftArrowBtn.Visibility = Visibility.Collapsed;
		}
		private void ShowLeftArrow()
		{
			this.LeftArrowBtn.Visibility = Visibility.Visible;
		}
		private void ShowRightArrow()
		{
			this.RightArrowBtn.Visibility = Visibility.Visible;
		}
		private void HideRightArrow()
		{
			this.RightArrowBtn.Visibility = Visibility.Collapsed;
		}
		/// <summary>
		/// Resets the indicator to level 5 unless video is globally muted. In that case the current
		/// level is left unchanged.
		/// </summary>
		private void ResetNetworkIndicator()
		{
			if (!SelriLia.VideoMeeting.VideoMeetingStatus.isVideoMute)
			{
				this.OnNetworkIndicatorLevel(5);
			}
		}
		private void DisableCommentsShare()
		{
			this.CommentsShare.IsEnabled = false;
		}
		private void EnableCommentsShare()
		{
			this.CommentsShare.IsEnabled = true;
		}
		/// <summary>
		/// Both instance buttons are enabled together, and only when both evidence lists report
		/// updated. If only one list is updated, both stay disabled with an arrow cursor.
		/// </summary>
		private void SetRadioButtonState()
		{
			if (this.YGEvidenceListUpdated && this.BGEvidenceListUpdated)
			{
				this.FirstInstance.IsEnabled = true;
				this.SecondInstance.IsEnabled = true;
				this.FirstInstance.Cursor = Cursors.Hand;
				this.SecondInstance.Cursor = Cursors.Hand;
			}
			else
			{
				this.FirstInstance.IsEnabled = false;
				this.SecondInstance.IsEnabled = false;
				this.FirstInstance.Cursor = Cursors.Arrow;
				this.SecondInstance.Cursor = Cursors.Arrow;
			}
		}
		/// <summary>
		/// string.Contains is ordinal and case-sensitive. An empty search text matches every item,
		/// and a null one throws. The same holds for each predicate below.
		/// </summary>
		private bool YgFileNameMatches(EvidenceItem a)
		{
			return a.FileName.Contains(this.YgSearchText);
		}
		private bool YgMeetingNoMatches(EvidenceItem a)
		{
			return a.MeetingNo.Contains(this.YgSearchText);
		}
		private bool YgMeetingNameMatches(EvidenceItem a)
		{
			return a.MeetingName.Contains(this.YgSearchText);
		}
		private bool BgFileNameMatches(EvidenceItem a)
		{
			return a.FileName.Contains(this.BgSearchText);
		}
		private bool BgMeetingNoMatches(EvidenceItem a)
		{
			return a.MeetingNo.Contains(this.BgSearchText);
		}
		private bool BgMeetingNameMatches(EvidenceItem a)
		{
			return a.MeetingName.Contains(this.BgSearchText);
		}
	}
}
