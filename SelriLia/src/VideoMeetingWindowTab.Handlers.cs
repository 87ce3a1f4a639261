/*
 * Nested helper classes that the meeting window fills with one event's data and then runs, usually
 * on its Dispatcher, to change shared window state. That state includes the plaintiff (Yg) and
 * defendant (Bg) evidence lists, the annotation permission flags isCanDrawLine and
 * MarkApprovingReq, the page held in Target with its LineCanvas strokes, and the voice recognition
 * result list. Each helper has public fields that must all be set before its single Handle, Show,
 * Update, Remove or IsMatch method is called. Helpers that set control properties must run on the
 * window's UI thread. EvidenceListUpdater.Update instead does its loading call on the calling
 * thread and queues its UI work through Dispatcher.BeginInvoke.
 */
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using NemoSDK;
using Newtonsoft.Json.Linq;
using SelriLia.Notes.AsrServer;
using SelriLia.Common;
using SelriLia.EvidenceFile;
using SelriLia.Enum;
using SelriLia.Http;
using SelriLia.Log;
using SelriLia.Meeting;
using SelriLia.JsonParam;
using SelriLia.JsonParser;
using SelriLia.src.Utils;
using SelriLia.src.Common;
using SelriLia.src.Models.Socket;
using SelriLia.User;
using SelriLia.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Threading;
using SelriLia.Notes;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace SelriLia
{
    /// <summary>
    /// VideoMeetingWindowTab.xaml 的交互逻辑
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, INemoSDKCallbacks
    {

        #region 添加新的证据 将证据列表中的序号更换至最后 
        /// <summary>
        /// Adds one uploaded evidence file to the plaintiff or defendant list, replacing any entry
        /// with the same storageId, then sorts the list by Time and renumbers it from 1. An
        /// ascription that is neither Plaintiff nor Defendant leaves everything unchanged.
        /// </summary>
        private sealed class NewFileUploadHandler
        {
            public VideoMeetingWindowTab window;

            public JsonEvidenceFileInfo Data;

            /// <summary>
            /// The counter is reused, first for the new item's provisional number and then for the
            /// renumbering pass, so after Handle it holds the count of the rebuilt list.
            /// </summary>
            private int index;

            internal void Handle()
            {
                VideoMeetingWindow.EvidenceItem evidenceItem;
                int j;
                // The integer ascription is cast to the enum here; the plaintiff branch updates
                // EvManager first and then rebuilds YgAllListData.
                if ((AscriptionType)Data.ascription == AscriptionType.Plaintiff)
                {
                    window.EvManager.AddEvidenceInfoListData(AscriptionType.Plaintiff, Data);
                    // Only the first entry with the same storageId is removed, so a re-sent file
                    // replaces its old row instead of appearing twice. A null Data.storageId would
                    // throw on Equals.
                    for (j = 0; j < window.YgAllListData.Count; j++)
                    {
                        if (Data.storageId.Equals(window.YgAllListData[j].storageId))
                        {
                            window.YgAllListData.RemoveAt(j);
                            break;
                        }
                    }

                    // The provisional number is Count + 1 after any removal, so with 3 rows left
                    // the new item gets 4; the renumbering below overwrites it anyway.
                    index = window.YgAllListData.Count + 1;
                    evidenceItem = window.SetEvidenceItem(Data, index);
                    window.YgAllListData.Add(evidenceItem);
                    index = 0;

                    // OrderBy is a stable sort, so rows with equal Time keep their order, and the
                    // newly appended item stays after older rows that share its Time.
                    window.YgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(
                        window.YgAllListData.OrderBy(o => o.Time).ToList());

                    // Every row is passed back through SetEvidenceItem with its 1-based position
                    // in time order; for example, a new item whose Time is earliest becomes 1 and
                    // the former 1 and 2 become 2 and 3.
                    List<VideoMeetingWindow.EvidenceItem> list = new List<VideoMeetingWindow.EvidenceItem>();
                    foreach (VideoMeetingWindow.EvidenceItem current in window.YgAllListData)
                    {
                        index++;
                        list.Add(window.SetEvidenceItem(current, index));
                    }
                    // The property gets a new collection instance, not in-place edits, so anything
                    // holding the earlier collection keeps the old contents.
                    window.YgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(list);
                    // Only after the list is rebuilt is it handed to OnSearchCommand for the
                    // plaintiff side.
                    window.OnSearchCommand(AscriptionType.Plaintiff, false);
                }
                else
                {
                    // The defendant branch repeats the plaintiff steps in the same order on
                    // EvManager and BgAllListData.
                    if ((AscriptionType)Data.ascription == AscriptionType.Defendant)
                    {
                        window.EvManager.AddEvidenceInfoListData(AscriptionType.Defendant, Data);
                        for (j = 0; j < window.BgAllListData.Count; j++)
                        {
                            if (Data.storageId.Equals(window.BgAllListData[j].storageId))
                            {
                                window.BgAllListData.RemoveAt(j);
                                break;
                            }
                        }

                        index = window.BgAllListData.Count + 1;
                        VideoMeetingWindow.EvidenceItem item = window.SetEvidenceItem(Data, index);
                        window.BgAllListData.Add(item);
                        index = 0;

                        window.BgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(
                            window.BgAllListData.OrderBy(o => o.Time).ToList());

                        List<VideoMeetingWindow.EvidenceItem> list = new List<VideoMeetingWindow.EvidenceItem>();
                        foreach (VideoMeetingWindow.EvidenceItem current in window.BgAllListData)
                        {
                            index++;
                            list.Add(window.SetEvidenceItem(current, index));
                        }

                        window.BgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(list);
                        window.OnSearchCommand(AscriptionType.Defendant, false);
                    }
                }
            }
        }
        #endregion

        #region 证据更新查询
        /// <summary>
        /// Predicate object: a series case matches when its Id equals data.groupId by string value,
        /// so data must be set before IsMatch is used.
        /// </summary>
        private sealed class SeriesCaseMatcher
        {
            public JsonEvidenceFileInfo data;

            internal bool IsMatch(SeriesCase a)
            {
                return a.Id == data.groupId;
            }
        }
        #endregion

        #region 接收端 更新证据列表的批注权限
        /// <summary>
        /// Applies an annotation permission message. The first path treats it as a host-side grant
        /// or withdrawal; the second answers this client's own pending request with the same
        /// empowermentId.
        /// </summary>
        private sealed class MarkEmpowermentHandler
        {
            public VideoMeetingWindowTab window;

            public JsonSocketCommentResParam Data;

            internal void Handle()
            {
                // The first path runs when the ids differ or no request is pending; only an equal
                // id while MarkApprovingReq is true reaches the else path.
                if (string.CompareOrdinal(window.MarkEmpowermentId, Data.empowerment.empowermentId) != 0 || !window.MarkApprovingReq)
                {
                    // On this path an agree message only acts when drawing is currently allowed,
                    // and then it withdraws the permission, re-enables the request button and
                    // clears the pending flag.
                    if (Data.empowerment.agree)
                    {
                        if (window.isCanDrawLine)
                        {
                            window.isCanDrawLine = false;
                            window.CommentsReq.IsEnabled = true;
                            window.setPopMessage("您的批注权限已被解除！");
                            window.MarkApprovingReq = false;
                        }
                    }
                    else
                    {
                        // A refusal here only acts when its id is the literal "Clear"; it clears
                        // the pending flag and re-enables the request button, and it withdraws
                        // drawing with a message only if drawing was allowed. Any other refused id
                        // changes no state before the refresh below.
                        if (string.CompareOrdinal(Data.empowerment.empowermentId, "Clear") == 0)
                        {
                            window.MarkApprovingReq = false;
                            window.CommentsReq.IsEnabled = true;
                            if (window.isCanDrawLine)
                            {
                                window.isCanDrawLine = false;
                                window.setPopMessage("您的批注权限已被解除！");
                            }
                        }
                    }
                    // Whatever branch ran, the image bar is refreshed and the pen button's enabled
                    // state follows isCanDrawLine.
                    window.UpdateImageBar();
                    window.PenBtn.IsEnabled = window.isCanDrawLine;

                    // IsChecked is a nullable bool, so a null state matches neither this test nor
                    // the one below: the zoom button is not updated and the cursor falls through
                    // to Arrow.
                    if (window.PenBtn.IsChecked == false)
                    {
                        window.UpdateZoomBtn();
                    }

                    // The pen cursor is used only when the pen is checked and drawing is allowed;
                    // the return skips the Arrow assignment.
                    if (window.PenBtn.IsChecked == true && window.isCanDrawLine)
                    {
                        window.LineCanvas.Cursor = Cursors.Pen;
                        return;
                    }
                    window.LineCanvas.Cursor = Cursors.Arrow;
                }
                else
                {
                    // Reached only when the ids match and a request is pending, so the message
                    // answers this client's own request.
                    string message = "";
                    if (string.CompareOrdinal(window.MarkEmpowermentId, Data.empowerment.empowermentId) == 0)
                    {
                        if (Data.empowerment.agree)
                        {
                            window.isCanDrawLine = true;
                            window.CommentsReq.IsEnabled = false;
                            message = "批注申请通过，请开始批注！";
                        }
                        else
                        {
                            window.isCanDrawLine = false;
                            // Any() on the remark string is true when it has at least one
                            // character; an empty remark falls back to the default refusal text.
                            if (Data.empowerment.remark.Any())
                            {
                                message = Data.empowerment.remark;
                            }
                            else
                            {
                                message = "批注申请未通过！";
                            }
                        }
                        // Once the button is disabled, unchecking it keeps a refused user from
                        // being left in pen mode.
                        window.PenBtn.IsEnabled = window.isCanDrawLine;
                        if (!window.PenBtn.IsEnabled)
                        {
                            window.PenBtn.IsChecked = false;
                        }
                        window.setPopMessage(message);
                        // The request button is enabled exactly when drawing is not allowed, so a
                        // granted user cannot ask again and a refused one can.
                        if (window.isCanDrawLine)
                        {
                            window.CommentsReq.IsEnabled = false;
                        }
                        else
                        {
                            window.CommentsReq.IsEnabled = true;
                        }
                        // Clearing the pending flag means a repeat message with the same id is
                        // then handled by the first path.
                        window.MarkApprovingReq = false;
                        window.UpdateImageBar();

                        if (window.PenBtn.IsChecked == false)
                        {
                            window.UpdateZoomBtn();
                        }

                        if (window.PenBtn.IsChecked == true && window.isCanDrawLine)
                        {
                            window.LineCanvas.Cursor = Cursors.Pen;
                            return;
                        }
                        window.LineCanvas.Cursor = Cursors.Arrow;
                    }
                }
            }
        }
        #endregion


        #region 增加本地批注 增加批注 批注 
        /// <summary>
        /// Turns one received stroke into a Polyline, colours it by the sender's role, stores it
        /// with AddLine and draws it at once when it belongs to the page shown in Target.
        /// </summary>
        private sealed class PostMarkHandler
        {
            public VideoMeetingWindowTab window;

            public JsonSocketMarkPosParam PointData;

            internal void Handle()
            {
                Polyline polyline = new Polyline();
                int userGroup = 0;
                // There is no break, so the last user whose mark matches decides the group. If
                // none matches, userGroup stays 0, which picks the Appellor colour below.
                foreach (RoomUser user in window.userManager.listUsers)
                {
                    if (PointData.memberId == user.mark)
                    {
                        userGroup = user.group;
                    }
                }

                // For each LineList entry in order the rules are tried: host group or the
                // JudgeAssistant flag take the Judge colour, group 0 or 2 the Appellor colour, and
                // group 5 the Assessor colour. The first entry that satisfies a rule wins, and if
                // none does, Stroke stays null.
                foreach (EvidenceColorLine current in window.LineList)
                {
                    if (userGroup == RoleGroup.Group_Host && current.UserType == UserType.Judge)
                    {
                        polyline.Stroke = new SolidColorBrush(current.Color);
                        break;
                    }
                    if (PointData.JudgeAssistant && current.UserType == UserType.Judge)
                    {
                        polyline.Stroke = new SolidColorBrush(current.Color);
                        break;
                    }
                    if (userGroup == 0 || userGroup == 2)
                    {
                        if (current.UserType == UserType.Appellor)
                        {
                            polyline.Stroke = new SolidColorBrush(current.Color);
                            break;
                        }
                    }
                    if (userGroup == 5 && current.UserType == UserType.Assessor)
                    {
                        polyline.Stroke = new SolidColorBrush(current.Color);
                        break;
                    }
                }

                // Point values are percentages of the target file's size: x = 25 with fileWidth
                // 800 gives 25 * 800 / 100 = 200. The cast to double keeps the fraction. Points
                // keep the order of the message.
                foreach (JsonSocketMarkPos point in PointData.Points)
                {
                    polyline.Points.Add(new Point
                    {
                        X = (double)point.x * PointData.target.fileWidth / 100.0,
                        Y = (double)point.y * PointData.target.fileHeight / 100.0
                    });
                }
                // Every received stroke gets the same fixed drawing style: 3 pixels wide with
                // round joins and caps.
                polyline.StrokeThickness = 3.0;
                polyline.HorizontalAlignment = HorizontalAlignment.Left;
                polyline.VerticalAlignment = VerticalAlignment.Top;
                polyline.StrokeLineJoin = PenLineJoin.Round;
                polyline.StrokeStartLineCap = PenLineCap.Round;
                polyline.StrokeEndLineCap = PenLineCap.Round;
                polyline.UseLayoutRounding = true;
                // AddLine receives every stroke with its storageId, image index and sender,
                // whether or not it is visible now.
                window.AddLine(PointData.target.storageId, PointData.target.imageIndex, polyline, PointData.memberId);
                // Only a stroke whose storageId matches ordinally and whose image index is the
                // current one goes onto LineCanvas; others are only stored.
                if (string.CompareOrdinal(window.Target.storageId, PointData.target.storageId) == 0 && window.Target.imageIndex == PointData.target.imageIndex)
                {
                    window.LineCanvas.Children.Add(polyline);
                }
            }
        }
        #endregion

        #region 清空批注  接收清空批注消息
        /// <summary>
        /// Handles a clear-annotations message. The sender is looked up among the room users by
        /// mark, and CheckRole on that user picks between clearing broadly and clearing only the
        /// sender's strokes. ClearMode 1 clears, 0 reverts one stroke, and any other mode does
        /// nothing.
        /// </summary>
        private sealed class ClearMarkHandler
        {

            public VideoMeetingWindowTab window;

            public JsonSocketCommentClearParam Data;

            internal void Handle()
            {
                foreach (RoomUser roomUser in window.mtgInfoManager.mtgInfo.ListRoomUser)
                {
                    // The log line is written for every user checked, before the match test, so it
                    // can appear several times for one message.
                    GalriRel.WriteLog("接收到清空批注消息,participantId是 ");
                    // string.Compare returns 0 for equal strings, and two nulls also compare
                    // equal. Only the first matching user is handled, and nothing happens if none
                    // matches.
                    if (string.Compare(roomUser.mark,Data.memberId)==0)
                    {
                        if (window.CheckRole(roomUser))
                        {
                            // EmptyAllLine takes no page or member, unlike the EmptyLine call in
                            // the other branch.
                            if (Data.ClearMode == 1u)      //1，清空全部批注
                            {
                                window.EmptyAllLine();

                                // The popup wording depends on this client's own JudgeAssistant
                                // flag, not on who sent the message.
                                if (!window.mtgInfoManager.mtgInfo.JudgeAssistant)
                                {
                                    window.setPopMessage("收到法官发送的批注清空消息，批注消息已经清空！");
                                    return;
                                }
                                else
                                {
                                    window.setPopMessage("收到法官助理发送的批注清空消息，批注消息已经清空！");
                                    return;
                                }
                             
                            }
                            // Mode 0 reverts the sender's stroke on the target page; every other
                            // mode ends here without change.
                            if (Data.ClearMode != 0u) //只有 0 删除本批注
                            {
                                return;
                            }
                            window.RevertLine(Data.memberId, Data.target.storageId, Data.target.imageIndex);
                        }
                        else
                        {
                            // Here mode 1 empties only the sender's strokes on the named file and
                            // page.
                            if (Data.ClearMode == 1u) //清空他人批注
                            {
                                window.EmptyLine(Data.memberId, Data.target.storageId, Data.target.imageIndex);

                                return;
                            }
                            if (Data.ClearMode != 0u) //只有 0 删除指定批注
                            {
                                return;
                            }
                            window.RevertLine(Data.memberId, Data.target.storageId, Data.target.imageIndex);
                        }
                        // Ends the search after the first user whose mark matches.
                        return;
                    }
                }
            }
        }
        #endregion

        #region 更新证据列表数据
        /// <summary>
        /// Reloads both evidence lists through EvManager and shows loading, success or failure in
        /// the window. Update runs its loading call on the calling thread and queues every UI
        /// change on the window's Dispatcher.
        /// </summary>
        private sealed class EvidenceListUpdater
        {
            public VideoMeetingWindowTab window;

            /// <summary>
            /// Passed unchanged to UpdateEvidenceFileList as its first argument.
            /// </summary>
            public int state;

            /// <summary>
            /// Written only inside the queued refresh delegate, so it reflects this run only after
            /// that delegate has executed on the UI thread.
            /// </summary>
            public bool Result;

            internal void Update()
            {
                // BeginInvoke only queues ShowLoading; it runs later on the UI thread, not before
                // the next line.
                window.Dispatcher.BeginInvoke(new Action(ShowLoading));
                MeetingInfo meetingInfo = window.mtgInfoManager.mtgInfo;
                // Both updating flags are set before the load and reset after the refresh is
                // queued, so they can already be false before the lists on screen change.
                window.isYGEvidenceListUpdating = true;
                window.isBGEvidenceListUpdating = true;
                List<string> list = new List<string>();
                // For a series case the ids are every series case Id, plus ReserveId only when
                // IsMainCase is 1; two series cases in a main case give three ids. Otherwise the
                // list holds just ReserveId.
                if (1 == meetingInfo.IsSerialCase)      //是否为系列案件 
                {
                    foreach (SeriesCase current in meetingInfo.SeriesCases)
                    {
                        list.Add(current.Id);
                    }
                    if (meetingInfo.IsMainCase == 1)
                    {
                        list.Add(meetingInfo.ReserveId);
                    }
                }
                else
                {
                    list.Add(meetingInfo.ReserveId);    //Reserve证据ID
                }

                //--证据更新
                bool ret = window.EvManager.UpdateEvidenceFileList(state, list, window.mtgInfoManager.mtgInfo.Source.ToString());

                //--刷新证据列表
                window.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // On success the EvManager data is pushed into both lists and all hints are
                    // hidden; the list visibility flags are left as they were. On failure both
                    // lists are hidden and the error text is shown.
                    if (ret)
                    {
                        window.UpdateEvidenceListData(window.EvManager.GetYGEvidenceListData(), AscriptionType.Plaintiff);
                        window.UpdateEvidenceListData(window.EvManager.GetBGEvidenceListData(), AscriptionType.Defendant);
                        window.YgHintTextVisible = false;
                        window.BgHintTextVisible = false;
                        window.BgHintGifVisible = false;
                        window.YgHintGifVisible = false;
                        Result = true;
                    }
                    else
                    {
                        window.YgHintText = "证据列表加载失败";
                        window.BgHintText = "证据列表加载失败";
                        window.YgHintTextVisible = true;
                        window.BgHintTextVisible = true;
                        window.YgEvidenceListVisible = false;
                        window.BgEvidenceListVisible = false;
                        window.BgHintGifVisible = false;
                        window.YgHintGifVisible = false;
                        Result = false;
                    }
                }));
                // These lines run right after the refresh is queued, not after it has run.
                window.isYGEvidenceListUpdating = false;
                window.isBGEvidenceListUpdating = false;
                window.YGEvidenceListUpdated = true;
                window.BGEvidenceListUpdated = true;
                // The instance buttons are UI elements, so their state is set on the UI thread.
                window.Dispatcher.BeginInvoke(new Action(window.SetRadioButtonState));
            }
            #region 显示加载中

            /// <summary>
            /// Hides both lists and hint texts and turns on both HintGif flags; it runs through the
            /// Dispatcher queue before the refresh delegate.
            /// </summary>
            internal void ShowLoading()
            {
                window.YgEvidenceListVisible = false;
                window.YgHintTextVisible = false;
                window.BgEvidenceListVisible = false;
                window.BgHintTextVisible = false;
                window.BgHintGifVisible = true;
                window.YgHintGifVisible = true;
            }
            #endregion
        }
        #endregion

        #region 处理接收被告方上传证据的请求
        /// <summary>
        /// Appends one defendant item without checking for an existing storageId, then sorts by
        /// Time, renumbers from 1 and makes the defendant list visible.
        /// </summary>
        private sealed class DefendantUploadHandler
        {
            public VideoMeetingWindowTab window;

            public JsonEvidenceFileInfo item;

            internal void Handle()
            {
                // The local item shadows the field; this.item is the received file and item is the
                // row built from it.
                int number = window.BgAllListData.Count + 1;
                VideoMeetingWindow.EvidenceItem item = window.SetEvidenceItem(this.item, number);
                window.BgAllListData.Add(item);
                number = 0;
                window.BgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(window.BgAllListData.OrderBy(o => o.Time).ToList());
                List<VideoMeetingWindow.EvidenceItem> list = new List<VideoMeetingWindow.EvidenceItem>();
                foreach (VideoMeetingWindow.EvidenceItem current in window.BgAllListData)
                {
                    number++;
                    list.Add(window.SetEvidenceItem(current, number));
                }
                window.BgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(list);
                window.BgEvidenceListVisible = true;
                window.BgHintTextVisible = false;
                window.OnSearchCommand(AscriptionType.Defendant, false);
            }
        }

        #endregion

        #region 处理接收原告方上传证据的请求
        /// <summary>
        /// Plaintiff counterpart: appends without a storageId check, sorts by Time, renumbers from
        /// 1 and shows the plaintiff list.
        /// </summary>
        private sealed class PlaintiffUploadHandler
        {

            public VideoMeetingWindowTab window;

            public JsonEvidenceFileInfo item;

            internal void Handle()
            {
                int number = window.YgAllListData.Count + 1;
                VideoMeetingWindow.EvidenceItem item = window.SetEvidenceItem(this.item, number);
                window.YgAllListData.Add(item);
                number = 0;

                window.YgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(
                    window.YgAllListData.OrderBy(o => o.Time).ToList());
                List<VideoMeetingWindow.EvidenceItem> list = new List<VideoMeetingWindow.EvidenceItem>();
                foreach (VideoMeetingWindow.EvidenceItem current in window.YgAllListData)
                {
                    number++;
                    list.Add(window.SetEvidenceItem(current, number));
                }
                window.YgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(list);
                window.YgEvidenceListVisible = true;
                window.YgHintTextVisible = false;
                window.OnSearchCommand(AscriptionType.Plaintiff, false);
            }
        }
        #endregion

        #region 删除证据数据 
        /// <summary>
        /// Removes the placeholder row whose FileNo is "上传中" and whose storageId equals RandomID,
        /// at most one from YgListData and one from YgAllListData.
        /// </summary>
        private sealed class PlaintiffPlaceholderRemover
        {
            public VideoMeetingWindowTab window;

            public string RandomID;

            internal void Remove()
            {
                // The scan runs from the end, so if several rows match, the last one is removed;
                // going backwards also keeps RemoveAt from shifting rows still to be checked.
                for (int i = this.window.YgListData.Count - 1; i >= 0; i--)
                {
                    VideoMeetingWindow.EvidenceItem evidenceItem = this.window.YgListData.ElementAt(i);
                    if (string.Compare(evidenceItem.FileNo, "上传中") == 0 && string.Compare(evidenceItem.storageId, this.RandomID) == 0)
                    {
                        this.window.YgListData.RemoveAt(i);
                        break;
                    }
                }
              
                for (int j = this.window.YgAllListData.Count - 1; j >= 0; j--)
                {
                    VideoMeetingWindow.EvidenceItem evidenceItem = this.window.YgAllListData.ElementAt(j);
                    if (string.Compare(evidenceItem.FileNo, "上传中") == 0 && string.Compare(evidenceItem.storageId, this.RandomID) == 0)
                    {
                        this.window.YgAllListData.RemoveAt(j);
                        return;
                    }
                }
            }
        }

        #endregion

        #region 删除证据数据 
        /// <summary>
        /// Defendant counterpart: removes at most one matching placeholder row from BgListData and
        /// one from BgAllListData, scanning each from the end.
        /// </summary>
        private sealed class DefendantPlaceholderRemover
        {
            public VideoMeetingWindowTab window;

            public string RandomID;

            internal void Remove()
            {
                for (int i = this.window.BgListData.Count - 1; i >= 0; i--)
                {
                    VideoMeetingWindow.EvidenceItem evidenceItem = this.window.BgListData.ElementAt(i);
                    if (string.Compare(evidenceItem.FileNo, "上传中") == 0 && string.Compare(evidenceItem.storageId, this.RandomID) == 0)
                    {
                        this.window.BgListData.RemoveAt(i);
                        break;
                    }
                }
             
                for (int j = this.window.BgAllListData.Count - 1; j >= 0; j--)
                {
                    VideoMeetingWindow.EvidenceItem evidenceItem = this.window.BgAllListData.ElementAt(j);
                    if (string.Compare(evidenceItem.FileNo, "上传中") == 0 && string.Compare(evidenceItem.storageId, this.RandomID) == 0)
                    {
                        this.window.BgAllListData.RemoveAt(j);
                        return;
                    }
                }
            }
        }

        #endregion

        #region 消息提示
        /// <summary>
        /// Shows message in the popup and restarts the window Timer with a 3-second interval.
        /// </summary>
        private sealed class PopMessagePresenter
        {
            public VideoMeetingWindowTab window;

            public string message;

            internal void Show()
            {
                this.window.PopStr.Text = this.message;
                this.window.PopPage.Visibility = System.Windows.Visibility.Visible;
                this.window.Timer.Interval = System.TimeSpan.FromSeconds(3.0);
                // Stopping an enabled timer before starting it again makes the 3-second count
                // begin from this message, so a newer message replaces the text and gets the full
                // time.
                if (this.window.Timer.IsEnabled)
                {
                    this.window.Timer.Stop();
                }
                this.window.Timer.IsEnabled = true;
                this.window.Timer.Start();
            }
        }
        #endregion

        #region 远程显示证据结果返回
        /// <summary>
        /// Shows the result of a remote evidence display: it selects the evidence page when asked,
        /// then always shows str as a popup.
        /// </summary>
        private sealed class RemoteEvidenceShowHandler
        {
            public bool isNeedSetImage;

            public JsonEvidenceFileInfo data;

            public int index;

            public string str;
            public VideoMeetingWindowTab window;
            internal void Handle()
            {
                if (this.isNeedSetImage)
                {
                    // The selection uses the file's ascription, storageId, name, the given page
                    // index, a 0 angle and the page count from data.images, so images must not be
                    // null on this path.
                    this.window.SetSelectedItem((AscriptionType)data.ascription, data.storageId, "", data.fileName, this.index, ConvertAngleType.ANGLE_0, data.images.Count);
                }
                this.window.setPopMessage(this.str);
            }
        }
        #endregion

        #region SetitemShow
        /// <summary>
        /// Loads one page of an evidence file with Target's angle, updates the list selection, then
        /// sets the page arrows from index and Target.childCount.
        /// </summary>
        private sealed class EvidencePagePresenter
        {
            public HttpEvidenceArgs evidenceArgs;

            public string storageId;

            public string fileName;

            public int index;
            public VideoMeetingWindowTab window;
            internal void Show()
            {
                bool loaded = this.window.SetItemShow(this.evidenceArgs.Type, this.evidenceArgs.FilePath, this.storageId, this.evidenceArgs.ID, this.fileName, this.window.Target.angle, this.index);
                // The list selection is refreshed from Target whether or not the page loaded, and
                // loaded carries the result.
                this.window.UpdateListItemSelected((AscriptionType)this.window.Target.type, this.window.Target.storageId, this.window.Target.imageIndex, this.window.Target.fileName, this.window.Target.fileNo, this.window.Target.childCount, loaded, this.window.Target.angle);
                // Arrows appear only for a loaded multi-page file; index is 1-based, so with
                // childCount 3, index 1 shows only the right arrow and index 3 only the left.
                if (loaded && this.window.Target.childCount > 1)
                {
                    if (this.index == 1)
                    {
                        this.window.LeftArrowBtn.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.window.LeftArrowBtn.Visibility = System.Windows.Visibility.Visible;
                    }
                    if (this.index < this.window.Target.childCount)
                    {
                        this.window.RightArrowBtn.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        this.window.RightArrowBtn.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                else
                {
                    this.window.LeftArrowBtn.Visibility = System.Windows.Visibility.Hidden;
                    this.window.RightArrowBtn.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
        #endregion

        #region 处理收到被对方播放远程证据消息
        /// <summary>
        /// Predicate object used to find an evidence row by storageId; storageId must be set first.
        /// </summary>
        private sealed class EvidenceStorageIdMatcher
        {
            public string storageId;

            /// <summary>
            /// This matches an evidence item with this storageId.
            /// </summary>
            internal bool IsMatch(VideoMeetingWindow.EvidenceItem a)
            {
                // String == compares by value and ordinally, so case differences do not match.
                return a.storageId == this.storageId;
            }
        }
        #endregion

        #region 如果开启语音识别助理功能，识别到语音文本后会触发这个消息

        /// <summary>
        /// Adds one recognised speech line from the sender in usr to the result list and scrolls it
        /// to the top; usr must not be null, since its group and titleNumber are read.
        /// </summary>
        private sealed class VoiceRecognizeHandler
        {
            public VideoMeetingWindowTab window;

            public string title;

            public string name;

            public string content;

            public RoomUser usr;

            public bool judgeAssistant;

            internal void Handle()
            {

                ListViewItem listViewItem = new ListViewItem();
                // The as cast gives a null style when the resource is missing or is not a Style.
                listViewItem.Style = (this.window.Resources["ResultListViewItem"] as Style);
                VoiceRecognitionInfo dataContext = new VoiceRecognitionInfo(title, name, content, usr.group, usr.titleNumber, judgeAssistant);
                listViewItem.Width = window.ListGridDistinguishResult.Width;
                listViewItem.DataContext = dataContext;
                // With isAsrError set, the new row goes in at position 1, below whatever row is at
                // the top; otherwise it becomes the top row.
                if (window.isAsrError)
                {
                    window.LVDistinguishResult.Items.Insert(1, listViewItem);
                }
                else
                {
                    window.LVDistinguishResult.Items.Insert(0, listViewItem);
                }
                CommonCore.setListviewScrollToTop(window.LVDistinguishResult);
            }
        }
        #endregion

        #region 语音识别助理文字
        /// <summary>
        /// Adds a line recognised from this account's own speech. Title and name come from
        /// MeetingInfoManager.GetInstance(), while group and title number come from the window's
        /// mtgInfoManager.
        /// </summary>
        private sealed class OwnVoiceWordsHandler
        {
            public VideoMeetingWindowTab window;

            public string msg;

            internal void Handle()
            {
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Style = (this.window.Resources["ResultListViewItem"] as Style);

                GalriRel.WriteLog("当前账号语音识别====> title:" + this.window.mtgInfoManager.mtgInfo.currentTitle + " name:" + this.window.mtgInfoManager.mtgInfo.currentName + " message:" + this.msg);
                VoiceRecognitionInfo dataContext = new VoiceRecognitionInfo(MeetingInfoManager.GetInstance().mtgInfo.currentTitle, MeetingInfoManager.GetInstance().mtgInfo.currentName, this.msg, this.window.mtgInfoManager.mtgInfo.currentGroup, this.window.mtgInfoManager.mtgInfo.currentTitleNumber, false);
                listViewItem.Width = this.window.ListGridDistinguishResult.Width;
                listViewItem.DataContext = dataContext;
                // Unlike VoiceRecognizeHandler, this always inserts at the top, whatever
                // isAsrError is.
                this.window.LVDistinguishResult.Items.Insert(0, listViewItem);
                CommonCore.setListviewScrollToTop(this.window.LVDistinguishResult);
            }
        }
        #endregion

        #region 手动输入语音笔录文字
        /// <summary>
        /// Adds a manually typed line under the current account's title and name, always at the
        /// top, and stores its text in window.voicetext.
        /// </summary>
        private sealed class TypedVoiceTextHandler
        {
            public VideoMeetingWindowTab window;

            public string content;

            internal void Handle()
            {
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Style = (this.window.Resources["ResultListViewItem"] as Style);

                VoiceRecognitionInfo dataContext = new VoiceRecognitionInfo(this.window.mtgInfoManager.mtgInfo.currentTitle, this.window.mtgInfoManager.mtgInfo.currentName, this.content, this.window.mtgInfoManager.mtgInfo.currentGroup, this.window.mtgInfoManager.mtgInfo.currentTitleNumber, false);
                // The width is a fixed 350 here, while the recognition handlers copy
                // ListGridDistinguishResult.Width.
                listViewItem.Width = 350;
                listViewItem.DataContext = dataContext;
                window.voicetext = this.content;
                this.window.LVDistinguishResult.Items.Insert(0, listViewItem);
                CommonCore.setListviewScrollToTop(this.window.LVDistinguishResult);
            }
        }

        #endregion
    }
}
