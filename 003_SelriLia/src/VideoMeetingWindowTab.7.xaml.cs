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
        private sealed partial class ag
        {
            public VideoMeetingWindowTab kh;

            public JsonEvidenceFileInfo Data;

            private int index;

            internal void ki()
            {
                VideoMeetingWindow.EvidenceItem evidenceItem;
                int j;
                int i;
                // An ascription of 2 goes to the plaintiff list and 0 goes to the defendant list.
                // Any other value leaves both lists as they are.
                bool flag = Data.ascription == 2u;
                if (flag)
                {
                    kh.EvManager.AddEvidenceInfoListData(AscriptionType.Plaintiff, Data);
                    for (j = 0; j < kh.YgAllListData.Count; j++)
                    {
                        // Any entry with the same storageId is removed first, so that evidence
                        // sent again shows up once. Only the first match is removed.
                        bool flag2 = Data.storageId.Equals(kh.YgAllListData[j].storageId);
                        if (flag2)
                        {
                            kh.YgAllListData.RemoveAt(j);
                            break;
                        }
                    }

                    index = kh.YgAllListData.Count + 1;
                    evidenceItem = kh.SetEvidenceItem(Data, index);
                    kh.YgAllListData.Add(evidenceItem);
                    index = 0;

                    // Sort by Time and then renumber every item from 1, so the new evidence takes
                    // its place by time and not at the end. For example, with items A(9:00),
                    // B(9:10), C(9:20) and a new D(9:05), the order becomes A1, D2, B3, C4. The
                    // number Count + 1 given just above holds only until this pass.
                    kh.YgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(
                        kh.YgAllListData.OrderBy(o => o.Time).ToList());

                    List<VideoMeetingWindow.EvidenceItem> list = new List<VideoMeetingWindow.EvidenceItem>();
                    foreach (VideoMeetingWindow.EvidenceItem current in kh.YgAllListData)
                    {
                        i = index;
                        index = i + 1;
                        list.Add(kh.SetEvidenceItem(current, index));
                    }
                    // The renumbered copies replace the whole collection rather than changing
                    // items in place. OnSearchCommand then rebuilds the shown list from it.
                    kh.YgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(list);
                    kh.OnSearchCommand(AscriptionType.Plaintiff, false);
                }
                else
                {
                    bool flag3 = Data.ascription == 0u;
                    if (flag3)
                    {
                        kh.EvManager.AddEvidenceInfoListData(AscriptionType.Defendant, Data);
                        for (j = 0; j < kh.BgAllListData.Count; j++)
                        {
                            bool flag2 = Data.storageId.Equals(kh.BgAllListData[j].storageId);
                            if (flag2)
                            {
                                kh.BgAllListData.RemoveAt(j);
                                break;
                            }
                        }

                        index = kh.BgAllListData.Count + 1;
                        VideoMeetingWindow.EvidenceItem item = kh.SetEvidenceItem(Data, index);
                        kh.BgAllListData.Add(item);
                        index = 0;

                        // This is the same sort-then-renumber step as the plaintiff branch,
                        // applied to the defendant list.
                        kh.BgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(
                            kh.BgAllListData.OrderBy(o => o.Time).ToList());

                        List<VideoMeetingWindow.EvidenceItem> list2 = new List<VideoMeetingWindow.EvidenceItem>();
                        foreach (VideoMeetingWindow.EvidenceItem current2 in kh.BgAllListData)
                        {
                            i = index;
                            index = i + 1;
                            list2.Add(kh.SetEvidenceItem(current2, index));
                        }

                        kh.BgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(list2);
                        kh.OnSearchCommand(AscriptionType.Defendant, false);
                    }
                }
            }
        }
        #endregion

        #region 证据更新查询
        private sealed class ah
        {
            public JsonEvidenceFileInfo data;

            /// <summary>
            /// This matches a series case whose Id equals the evidence's groupId.
            /// </summary>
            internal bool kj(SeriesCase a)
            {
                return a.Id == data.groupId;
            }
        }
        #endregion

        #region 接收端 更新证据列表的批注权限
        private sealed class ai
        {
            public VideoMeetingWindowTab kk;

            public JsonSocketCommentResParam Data;

            internal void kl()
            {
                // This branch runs for a reply that is not for this client's own pending request,
                // or whenever no request is being approved. A different id with agree true ends
                // this client's drawing right, and the id "Clear" with agree false does the same.
                bool flag = string.CompareOrdinal(kk.MarkEmpowermentId, Data.empowerment.empowermentId) != 0 || !kk.MarkApprovingReq;
                if (flag)
                {
                    bool isAgree = Data.empowerment.agree;
                    if (isAgree)
                    {
                        bool flag2 = kk.isCanDrawLine;
                        if (flag2)
                        {
                            kk.isCanDrawLine = false;
                            string str = "您的批注权限已被解除！";
                            kk.CommentsReq.IsEnabled = true;
                            kk.setPopMessage(str);
                            kk.MarkApprovingReq = false;
                        }
                    }
                    else
                    {
                        bool flag3 = string.CompareOrdinal(Data.empowerment.empowermentId, "Clear") == 0;
                        if (flag3)
                        {
                            kk.MarkApprovingReq = false;
                            kk.CommentsReq.IsEnabled = true;
                            bool flag4 = kk.isCanDrawLine;
                            if (flag4)
                            {
                                kk.isCanDrawLine = false;
                                string str4 = "您的批注权限已被解除！";
                                kk.setPopMessage(str4);
                            }
                        }
                    }
                    kk.UpdateImageBar();
                    kk.PenBtn.IsEnabled = kk.isCanDrawLine;
                    bool? isChecked = kk.PenBtn.IsChecked;

                    // The zoom buttons are refreshed only when the pen is definitely unchecked. A
                    // null IsChecked is skipped.
                    if (isChecked.GetValueOrDefault() == false && isChecked.HasValue)
                    {
                        kk.UpdateZoomBtn();
                    }
                    isChecked = kk.PenBtn.IsChecked;

                    // The pen cursor needs both a checked pen button and a current drawing right.
                    // Any other state falls back to the arrow.
                    if (isChecked.GetValueOrDefault() == true && isChecked.HasValue && kk.isCanDrawLine)
                    {
                        kk.LineCanvas.Cursor = Cursors.Pen;
                        return;
                    }
                    kk.LineCanvas.Cursor = Cursors.Arrow;
                }
                else
                {
                    // This branch handles the reply to this client's own request: the ids match
                    // and an approval is pending.
                    string str5 = "";
                    bool flag5 = string.CompareOrdinal(kk.MarkEmpowermentId, Data.empowerment.empowermentId) == 0;
                    if (flag5)
                    {
                        bool flag6 = Data.empowerment.agree;
                        if (flag6)
                        {
                            kk.isCanDrawLine = true;
                            kk.CommentsReq.IsEnabled = false;
                            str5 = "批注申请通过，请开始批注！";
                        }
                        else
                        {
                            kk.isCanDrawLine = false;
                            // A non-empty remark from the approver is shown in place of the
                            // default refusal text.
                            bool flag7 = Data.empowerment.remark.Any();
                            if (flag7)
                            {
                                str5 = Data.empowerment.remark;
                            }
                            else
                            {
                                str5 = "批注申请未通过！";
                            }
                        }
                        // Once the right is lost, the pen button is also unchecked, so drawing
                        // mode cannot stay active.
                        kk.PenBtn.IsEnabled = kk.isCanDrawLine;
                        bool flag8 = !kk.PenBtn.IsEnabled;
                        if (flag8)
                        {
                            kk.PenBtn.IsChecked = new bool?(false);
                        }
                        kk.setPopMessage(str5);
                        bool isCanDrawLine = kk.isCanDrawLine;
                        if (isCanDrawLine)
                        {
                            kk.CommentsReq.IsEnabled = false;
                        }
                        else
                        {
                            kk.CommentsReq.IsEnabled = true;
                        }
                        // Clearing MarkApprovingReq here lets later replies go through the first
                        // branch again.
                        kk.MarkApprovingReq = false;
                        kk.UpdateImageBar();
                        bool? isChecked = kk.PenBtn.IsChecked;

                        if (isChecked.GetValueOrDefault() == false && isChecked.HasValue)
                        {
                            kk.UpdateZoomBtn();
                        }
                        isChecked = kk.PenBtn.IsChecked;

                        if (isChecked.GetValueOrDefault() == true && isChecked.HasValue && kk.isCanDrawLine)
                        {
                            kk.LineCanvas.Cursor = Cursors.Pen;
                            return;
                        }
                        kk.LineCanvas.Cursor = Cursors.Arrow;
                    }
                }
            }
        }
        #endregion


        #region 增加本地批注 增加批注 批注 
        private sealed class aj
        {
            public VideoMeetingWindowTab km;

            public JsonSocketMarkPosParam PointData;

            internal void kn()
            {
                Polyline polyline = new Polyline();
                int num = 0;
                // There is no break, so the last user whose mark matches decides the group. If
                // none matches, num stays 0, which picks the Appellor colour below.
                foreach (RoomUser user in km.userManager.listUsers)
                {
                    bool flag = PointData.memberId == user.mark;
                    if (flag)
                    {
                        num = user.group;
                        _ = user.title;
                    }
                }

                // The first matching rule in LineList order sets the colour. Group 1 and judge
                // assistants use the Judge colour, groups 0 and 2 use Appellor, and group 5 uses
                // Assessor. If nothing matches, Stroke stays null and WPF draws no visible line.
                foreach (EvidenceColorLine current in km.LineList)
                {
                    bool flag3 = num == 1 && current.UserType == UserType.Judge;
                    if (flag3)
                    {
                        polyline.Stroke = new SolidColorBrush(current.Color);
                        break;
                    }
                    bool flag5 = PointData.JudgeAssistant && current.UserType == UserType.Judge;
                    if (flag5)
                    {
                        polyline.Stroke = new SolidColorBrush(current.Color);
                        break;
                    }
                    bool flag6 = num == 0 || num == 2;
                    if (flag6)
                    {
                        bool flag7 = current.UserType == UserType.Appellor;
                        if (flag7)
                        {
                            polyline.Stroke = new SolidColorBrush(current.Color);
                            break;
                        }
                    }
                    bool flag8 = num == 5 && current.UserType == UserType.Assessor;
                    if (flag8)
                    {
                        polyline.Stroke = new SolidColorBrush(current.Color);
                        break;
                    }
                }

                foreach (JsonSocketMarkPos current2 in PointData.Points)
                {
                    // Points arrive as percentages of the page size and are scaled to the file's
                    // pixel size. For example, x = 50 on a page with fileWidth 800 gives X = 400.
                    polyline.Points.Add(new Point
                    {
                        X = (double)current2.x * PointData.target.fileWidth / 100.0,
                        Y = (double)current2.y * PointData.target.fileHeight / 100.0
                    });
                }
                polyline.StrokeThickness = 3.0;
                polyline.HorizontalAlignment = HorizontalAlignment.Left;
                polyline.VerticalAlignment = VerticalAlignment.Top;
                polyline.StrokeLineJoin = PenLineJoin.Round;
                polyline.StrokeStartLineCap = PenLineCap.Round;
                polyline.StrokeEndLineCap = PenLineCap.Round;
                polyline.UseLayoutRounding = true;
                // The line is always stored under its file and page. It is only placed on the
                // canvas when that same page is the one shown now; other pages get it when they
                // are shown later.
                km.AddLine(PointData.target.storageId, PointData.target.imageIndex, polyline, PointData.memberId);
                bool flag10 = string.CompareOrdinal(km.Target.storageId, PointData.target.storageId) == 0 && km.Target.imageIndex == PointData.target.imageIndex;
                if (flag10)
                {
                    km.LineCanvas.Children.Add(polyline);
                }
            }
        }
        #endregion

        #region 清空批注  接收清空批注消息
        private sealed class ak
        {

            public VideoMeetingWindowTab ko;

            public JsonSocketCommentClearParam Data;

            internal void kp()
            {
                foreach (RoomUser roomUser in ko.mtgInfoManager.mtgInfo.ListRoomUser)
                {
                    GalriRel.WriteLog("接收到清空批注消息,participantId是 ");
                    // Only the first user whose mark equals the sender is handled. The loop
                    // returns after it, and a sender not in the room changes nothing.
                    if (string.Compare(roomUser.mark,Data.memberId)==0)
                    {
                        // When CheckRole passes, the sender may clear everything. Mode 1 empties
                        // every line, and mode 0 reverts only the sender's own line on the given
                        // page.
                        bool flag = ko.CheckRole(roomUser);
                        if (flag)
                        {
                            bool flag2 = Data.ClearMode == 1u;      //1，清空全部批注
                            if (flag2)
                            {
                                ko.EmptyAllLine();

                                if (!ko.mtgInfoManager.mtgInfo.JudgeAssistant)
                                {
                                    ko.setPopMessage("收到法官发送的批注清空消息，批注消息已经清空！");
                                    return;
                                }
                                else
                                {
                                    ko.setPopMessage("收到法官助理发送的批注清空消息，批注消息已经清空！");
                                    return;
                                }
                             
                            }
                            bool flag3 = Data.ClearMode == 0u; //删除本批注
                            if (!flag3)
                            {
                                return;
                            }
                            ko.RevertLine(Data.memberId, Data.target.storageId, Data.target.imageIndex);
                        }
                        else
                        {
                            // For other senders, mode 1 clears only that member's lines on the
                            // given page. Any mode other than 0 or 1 does nothing.
                            bool flag4 = Data.ClearMode == 1u; //清空他人批注
                            if (flag4)
                            {
                                ko.EmptyLine(Data.memberId, Data.target.storageId, Data.target.imageIndex);

                                return;
                            }
                            bool flag5 = Data.ClearMode == 0u; //删除指定批注
                            if (!flag5)
                            {
                                return;
                            }
                            ko.RevertLine(Data.memberId, Data.target.storageId, Data.target.imageIndex);
                        }
                        return;
                    }
                }
            }
        }
        #endregion

        #region 更新证据列表数据
        private sealed class al
        {
            public VideoMeetingWindowTab kq;

            public int state;

            public bool Result;
            public Action kr;

            internal void ks()
            {
                // The loading indicator is queued to the UI thread. The list update below then
                // runs on the calling thread and may block it.
                kq.Dispatcher.BeginInvoke(new Action(kt));
                MeetingInfo meetingInfo = kq.mtgInfoManager.mtgInfo;
                kq.isYGEvidenceListUpdating = true;
                kq.isBGEvidenceListUpdating = true;
                List<string> list = new List<string>();
                // For a series case, evidence is fetched for every case in the series, plus the
                // reserve id only when this is the main case. Otherwise it is fetched for the
                // reserve id alone.
                bool flag = 1 == meetingInfo.IsSerialCase;      //是否为系列案件 
                if (flag)
                {
                    foreach (SeriesCase current in meetingInfo.SeriesCases)
                    {
                        list.Add(current.Id);
                    }
                    bool flag2 = meetingInfo.IsMainCase == 1;
                    if (flag2)
                    {
                        list.Add(meetingInfo.ReserveId);
                    }
                }
                else
                {
                    list.Add(meetingInfo.ReserveId);    //Reserve证据ID
                }

                //--证据更新
                bool ret = kq.EvManager.UpdateEvidenceFileList(state, list, kq.mtgInfoManager.mtgInfo.Source.ToString());

                //--刷新证据列表
                kq.Dispatcher.BeginInvoke(new Action(() =>
                {
                    bool flag3 = ret;
                    if (flag3)
                    {
                        kq.UpdateEvidenceListData(kq.EvManager.GetYGEvidenceListData(), AscriptionType.Plaintiff);
                        kq.UpdateEvidenceListData(kq.EvManager.GetBGEvidenceListData(), AscriptionType.Defendant);
                        kq.YgHintTextVisible = false;
                        kq.BgHintTextVisible = false;
                        kq.BgHintGifVisible = false;
                        kq.YgHintGifVisible = false;
                        Result = true;
                    }
                    else
                    {
                        kq.YgHintText = "证据列表加载失败";
                        kq.BgHintText = "证据列表加载失败";
                        kq.YgHintTextVisible = true;
                        kq.BgHintTextVisible = true;
                        kq.YgEvidenceListVisible = false;
                        kq.BgEvidenceListVisible = false;
                        kq.BgHintGifVisible = false;
                        kq.YgHintGifVisible = false;
                        Result = false;
                    }
                }));
                // These flags are reset right after the refresh is queued, not after it has run.
                kq.isYGEvidenceListUpdating = false;
                kq.isBGEvidenceListUpdating = false;
                kq.YGEvidenceListUpdated = true;
                kq.BGEvidenceListUpdated = true;
                // The instance buttons are UI elements, so their state is set on the UI thread.
                kq.Dispatcher.BeginInvoke(new Action(kq.SetRadioButtonState));
            }
            #region 显示加载中

            internal void kt()
            {
                kq.YgEvidenceListVisible = false;
                kq.YgHintTextVisible = false;
                kq.BgEvidenceListVisible = false;
                kq.BgHintTextVisible = false;
                kq.BgHintGifVisible = true;
                kq.YgHintGifVisible = true;
            }
            #endregion
        }
        #endregion

        #region 处理接收被告方上传证据的请求
        private sealed class an
        {
            public VideoMeetingWindowTab kw;

            public JsonEvidenceFileInfo item;

            internal void kx()
            {
                int num = kw.BgAllListData.Count + 1;
                VideoMeetingWindow.EvidenceItem item = kw.SetEvidenceItem(this.item, num);
                kw.BgAllListData.Add(item);
                num = 0;
                // The new item gets Count + 1 for now. After sorting by Time, every item is
                // renumbered 1..n, so the final number depends on its time and not on arrival
                // order.
                kw.BgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(kw.BgAllListData.OrderBy(o => o.Time).ToList());
                List<VideoMeetingWindow.EvidenceItem> list = new List<VideoMeetingWindow.EvidenceItem>();
                foreach (VideoMeetingWindow.EvidenceItem current in kw.BgAllListData)
                {
                    num++;
                    list.Add(kw.SetEvidenceItem(current, num));
                }
                kw.BgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(list);
                // After an upload is added, the list is shown and the empty-list hint is hidden.
                kw.BgEvidenceListVisible = true;
                kw.BgHintTextVisible = false;
                kw.OnSearchCommand(AscriptionType.Defendant, false);
            }
        }

        #endregion

        #region 处理接收原告方上传证据的请求
        private sealed class ao
        {

            public VideoMeetingWindowTab ky;

            public JsonEvidenceFileInfo item;

            internal void kz()
            {
                int num = ky.YgAllListData.Count + 1;
                VideoMeetingWindow.EvidenceItem item = ky.SetEvidenceItem(this.item, num);
                ky.YgAllListData.Add(item);
                num = 0;

                // This is the same sort-then-renumber step as the defendant handler, applied to
                // the plaintiff list.
                ky.YgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(
                    ky.YgAllListData.OrderBy(o => o.Time).ToList());
                List<VideoMeetingWindow.EvidenceItem> list = new List<VideoMeetingWindow.EvidenceItem>();
                foreach (VideoMeetingWindow.EvidenceItem current in ky.YgAllListData)
                {
                    num++;
                    list.Add(ky.SetEvidenceItem(current, num));
                }
                ky.YgAllListData = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(list);
                ky.YgEvidenceListVisible = true;
                ky.YgHintTextVisible = false;
                ky.OnSearchCommand(AscriptionType.Plaintiff, false);
            }
        }
        #endregion

        #region 删除证据数据 
        private sealed class ap
        {
            public VideoMeetingWindowTab la;

            public string RandomID;

            internal void lb()
            {
                // The search runs from the end of each list, and only an item still marked "上传中"
                // with this RandomID is removed, so finished uploads are never touched. The shown
                // list and the full list are each searched, removing at most one item from each.
                for (int i = this.la.YgListData.Count - 1; i >= 0; i--)
                {
                    VideoMeetingWindow.EvidenceItem evidenceItem = this.la.YgListData.ElementAt(i);
                    bool flag = string.Compare(evidenceItem.FileNo, "上传中") == 0 && string.Compare(evidenceItem.storageId, this.RandomID) == 0;
                    if (flag)
                    {
                        this.la.YgListData.RemoveAt(i);
                        break;
                    }
                }
              
                for (int j = this.la.YgAllListData.Count - 1; j >= 0; j--)
                {
                    VideoMeetingWindow.EvidenceItem evidenceItem2 = this.la.YgAllListData.ElementAt(j);
                    bool flag2 = string.Compare(evidenceItem2.FileNo, "上传中") == 0 && string.Compare(evidenceItem2.storageId, this.RandomID) == 0;
                    if (flag2)
                    {
                        this.la.YgAllListData.RemoveAt(j);
                        return;
                    }
                }
            }
        }

        #endregion

        #region 删除证据数据 
        private sealed class aq
        {
            public VideoMeetingWindowTab lc;

            public string RandomID;

            internal void ld()
            {
                // This is the same placeholder removal as for the plaintiff lists, applied to the
                // defendant lists.
                for (int i = this.lc.BgListData.Count - 1; i >= 0; i--)
                {
                    VideoMeetingWindow.EvidenceItem evidenceItem = this.lc.BgListData.ElementAt(i);
                    bool flag = string.Compare(evidenceItem.FileNo, "上传中") == 0 && string.Compare(evidenceItem.storageId, this.RandomID) == 0;
                    if (flag)
                    {
                        this.lc.BgListData.RemoveAt(i);
                        break;
                    }
                }
             
                for (int j = this.lc.BgAllListData.Count - 1; j >= 0; j--)
                {
                    VideoMeetingWindow.EvidenceItem evidenceItem2 = this.lc.BgAllListData.ElementAt(j);
                    bool flag2 = string.Compare(evidenceItem2.FileNo, "上传中") == 0 && string.Compare(evidenceItem2.storageId, this.RandomID) == 0;
                    if (flag2)
                    {
                        this.lc.BgAllListData.RemoveAt(j);
                        return;
                    }
                }
            }
        }

        #endregion

        #region 消息提示
        private sealed class at
        {
            public VideoMeetingWindowTab le;

            public string str;

            internal void lf()
            {
                this.le.PopStr.Text = this.str;
                this.le.PopPage.Visibility = System.Windows.Visibility.Visible;
                // Each new message restarts the 3-second timer, so a notice always stays for the
                // full 3 seconds after the latest one.
                this.le.Timer.Interval = System.TimeSpan.FromSeconds(3.0);
                bool isEnabled = this.le.Timer.IsEnabled;
                if (isEnabled)
                {
                    this.le.Timer.Stop();
                }
                this.le.Timer.IsEnabled = true;
                this.le.Timer.Start();
            }
        }
        #endregion

        #region 远程显示证据结果返回
        private sealed class au
        {
            public bool isNeedSetImage;

            public JsonEvidenceFileInfo data;

            public int index;

            public string str;
            public VideoMeetingWindowTab lg;
            internal void lh()
            {
                bool flag = this.isNeedSetImage;
                if (flag)
                {
                    // The image is selected only when the caller asks for it. The pop-up message
                    // is shown either way.
                    this.lg.SetSelectedItem((AscriptionType)data.ascription, data.storageId, "", data.fileName, this.index, ConvertAngleType.ConvertAngleType_0, data.images.Count);
                }
                this.lg.setPopMessage(this.str);
            }
        }
        #endregion

        #region SetitemShow
        private sealed class av
        {
            public HttpEvidenceArgs Tmp;

            public string storageId;

            public string fileName;

            public int index;
            public VideoMeetingWindowTab li;
            internal void lj()
            {
                bool flag = this.li.SetItemShow(this.Tmp.Type, this.Tmp.FilePath, this.storageId, this.Tmp.ID, this.fileName, this.li.Target.angle, this.index);
                // The list selection is refreshed from Target whether or not the page loaded, and
                // flag carries the result.
                this.li.UpdateListItemSelected((AscriptionType)this.li.Target.type, this.li.Target.storageId, this.li.Target.imageIndex, this.li.Target.fileName, this.li.Target.fileNo, this.li.Target.childCount, flag, this.li.Target.angle);
                // Arrows appear only for a page that loaded and a file with more than one page.
                // The left arrow is hidden on page 1 and the right arrow on the last page, which
                // is childCount.
                bool flag2 = flag && this.li.Target.childCount > 1;
                if (flag2)
                {
                    bool flag3 = this.index == 1;
                    if (flag3)
                    {
                        this.li.LeftArrowBtn.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else
                    {
                        this.li.LeftArrowBtn.Visibility = System.Windows.Visibility.Visible;
                    }
                    bool flag4 = this.index < this.li.Target.childCount;
                    if (flag4)
                    {
                        this.li.RightArrowBtn.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        this.li.RightArrowBtn.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                else
                {
                    this.li.LeftArrowBtn.Visibility = System.Windows.Visibility.Hidden;
                    this.li.RightArrowBtn.Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }
        #endregion

        #region 处理收到被对方播放远程证据消息
        private sealed class aw
        {
            public string random;

            /// <summary>
            /// This matches an evidence item whose storageId equals random.
            /// </summary>
            internal bool lk(VideoMeetingWindow.EvidenceItem a)
            {
                return a.storageId == this.random;
            }
        }
        #endregion

        #region 如果开启语音识别助理功能，识别到语音文本后会触发这个消息

        private sealed class ax
        {
            public VideoMeetingWindowTab ll;

            public string title;

            public string name;

            public string content;

            public RoomUser usr;

            public bool judgeAssistant;

            internal void lm()
            {

                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Style = (this.ll.Resources["ResultListViewItem"] as Style);
                VoiceRecognitionInfo dataContext = new VoiceRecognitionInfo(title, name, content, usr.group, usr.titleNumber, judgeAssistant);
                listViewItem.Width = ll.ListGridDistinguishResult.Width;
                listViewItem.DataContext = dataContext;
                // While an ASR error row is shown, new lines go in at position 1 so that row stays
                // on top.
                if (ll.isAsrError)
                {
                    ll.LVDistinguishResult.Items.Insert(1, listViewItem);
                }
                else
                {
                    ll.LVDistinguishResult.Items.Insert(0, listViewItem);
                }
                CommonCore.setListviewScrollToTop(ll.LVDistinguishResult);
            }
        }
        #endregion

        #region 语音识别助理文字
        private sealed class ay
        {
            public VideoMeetingWindowTab ln;

            public string msg;

            internal void lo()
            {
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Style = (this.ln.Resources["ResultListViewItem"] as Style);

                GalriRel.WriteLog("当前账号语音识别====> title:" + this.ln.mtgInfoManager.mtgInfo.currentTitle + " name:" + this.ln.mtgInfoManager.mtgInfo.currentName + " message:" + this.msg);
                VoiceRecognitionInfo dataContext = new VoiceRecognitionInfo(MeetingInfoManager.GetInstance().mtgInfo.currentTitle, MeetingInfoManager.GetInstance().mtgInfo.currentName, this.msg, this.ln.mtgInfoManager.mtgInfo.currentGroup, this.ln.mtgInfoManager.mtgInfo.currentTitleNumber, false);
                listViewItem.Width = this.ln.ListGridDistinguishResult.Width;
                listViewItem.DataContext = dataContext;
                this.ln.LVDistinguishResult.Items.Insert(0, listViewItem);
                CommonCore.setListviewScrollToTop(this.ln.LVDistinguishResult);
            }
        }
        #endregion

        #region 手动输入语音笔录文字
        private sealed class az
        {
            public VideoMeetingWindowTab lp;

            public string content;

            internal void lq()
            {
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Style = (this.lp.Resources["ResultListViewItem"] as Style);

                VoiceRecognitionInfo dataContext = new VoiceRecognitionInfo(this.lp.mtgInfoManager.mtgInfo.currentTitle, this.lp.mtgInfoManager.mtgInfo.currentName, this.content, this.lp.mtgInfoManager.mtgInfo.currentGroup, this.lp.mtgInfoManager.mtgInfo.currentTitleNumber, false);
                // The width is fixed at 350 here, while the recognised-speech lines take the width
                // of the result grid.
                listViewItem.Width = 350;
                listViewItem.DataContext = dataContext;
                // The latest typed text is also kept in voicetext.
                lp.voicetext = this.content;
                this.lp.LVDistinguishResult.Items.Insert(0, listViewItem);
                CommonCore.setListviewScrollToTop(this.lp.LVDistinguishResult);
            }
        }

        #endregion
    }
}
