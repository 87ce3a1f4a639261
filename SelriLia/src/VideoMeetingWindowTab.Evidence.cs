/*
 * Runs the evidence panel of the meeting window: it rebuilds and filters the plaintiff and
 * defendant evidence lists, picks which file page to show, pages through multi-image files, and
 * draws, undoes or clears annotations on the shown page. A selection passes through
 * SetSelectedItem, which refuses while a file is loading and ignores the page already shown.
 * SetCurrentPicShowInfo then records the choice in Target, looks up the page URL and hands it to
 * EvidencePagePresenter. Annotation strokes are kept in EvidenceLineList, one PicLine per file,
 * page and member, while the canvas holds only the strokes of the page in Target. A finished
 * stroke is converted to percentages of IMG_ORIGIN_SIZE, drawn through PostMarkHandler and sent to
 * the other participants over the socket.
 */
using SelriLia.Enum;
using SelriLia.JsonParam;
using SelriLia.JsonParser;
using SelriLia.src.Utils;
using SelriLia.VideoMeetingWindow;

using NemoSDK;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using SelriLia.Http;
using SelriLia.EvidenceFile;
using SelriLia.Meeting;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace SelriLia
{
    /// <summary>
    /// VideoMeetingWindowTab.xaml 的交互逻辑
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, INemoSDKCallbacks
    {
        /// <summary>
        /// Adds incoming plaintiff entries to the full plaintiff list one at a time; each append
        /// re-runs the search filter, and entries whose platformFlag is 1 are skipped.
        /// </summary>
        private void UpdateYGEvidenceListData(List<JsonEvidenceFileInfo> list)
        {
            //待阅读列表
            foreach (JsonEvidenceFileInfo item in list)
            {
                if (item.platformFlag==1)//安卓文件不显示
                {
                    continue;
                }
                UpdateYGEvidenceListSimpleData(item);
            }
        }

        /// <summary>
        /// Common entry point for list clicks and the page arrows. While isLoadingFile is set, the
        /// request is dropped and only a message is shown. Asking for the same storage id and index
        /// as Target does nothing, but another index of the same file still goes through.
        /// </summary>
        private void SetSelectedItem(AscriptionType ascriptionType, string StorageId, string FileNo, string FileName, int Index, ConvertAngleType angle, int PicCount = 0)
        {
            if (isLoadingFile)
            {
                // The message is queued on the dispatcher instead of being shown inline.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    setPopMessage("请等待当前材料加载完毕");
                }));
                return;
            }
            // Both the storage id (ordinal match) and the image index must equal Target to count
            // as a repeat.
            if (string.CompareOrdinal(StorageId, Target.storageId) == 0)
            {
                if (Index == Target.imageIndex)
                    return;
            }
            SetCurrentPicShowInfo(ascriptionType, FileNo, FileName, StorageId, Index, PicCount, angle);
        }

        /// <summary>
        /// 证据列表项点击（EvidenceItemStyle 的 EventSetter）：当前选项卡 0 为原告、1 为被告
        /// </summary>
        private void OnEvidenceItemClick(object sender, MouseButtonEventArgs e)
        {
            // A click whose sender is not a ListViewItem bound to an EvidenceItem is ignored.
            VideoMeetingWindow.EvidenceItem item = (sender as ListViewItem)?.DataContext as VideoMeetingWindow.EvidenceItem;
            if (item == null)
                return;
            // Tab 0 means plaintiff; any other selected tab is treated as defendant.
            AscriptionType type = tabEvidence.SelectedIndex == 0 ? AscriptionType.Plaintiff : AscriptionType.Defendant;
            SetSelectedItem(type, item.storageId, item.FileNo, item.FileName, item.CurrentIndex, item.Angle, item.ChildCount);
        }

        /// <summary>
        /// 记录要显示的文件（页），并显示它：已缓存的直接显示，否则开始下载（下载完成后由 HttpFileEventHandler 再显示）
        /// </summary>
        private void SetCurrentPicShowInfo(AscriptionType ascriptionType, string fileNo, string fileName, string storageId, int index, int picCount, ConvertAngleType angle)
        {
            // Target is written before the page is fetched, so the repeat check and list selection
            // already see the new page while it downloads.
            Target.type = (int)ascriptionType;
            Target.fileNo = fileNo;
            Target.fileName = fileName;
            Target.storageId = storageId;
            Target.imageIndex = index;
            Target.childCount = picCount;
            Target.angle = angle;
            // The URL is filled through ref by the lookup for the chosen side.
            string url = "";
            if (ascriptionType == AscriptionType.Plaintiff)
                EvManager.FindYGEvidencePicUrl(storageId, index, ref url);
            else
                EvManager.FindBGEvidencePicUrl(storageId, index, ref url);
            // Clearing the canvas hides the previous page's strokes; they stay stored in
            // EvidenceLineList.
            LineCanvas.Children.Clear();
            new EvidencePagePresenter { window = this, evidenceArgs = new HttpEvidenceArgs { Type = ascriptionType, FilePath = url, ID = fileNo }, storageId = storageId, fileName = fileName, index = index }.Show();
            // isLoadingFile is true only when the manager reports this page as downloading; a
            // missing state counts as not loading. While it stays true, SetSelectedItem refuses
            // new pages.
            isLoadingFile = EvManager.GetFileState(storageId, index)?.state == EvidenceFile.FileOperationState.FileState_Downloading;
        }

        /// <summary>
        /// 在原告或被告列表中选中正在显示的文件
        /// </summary>
        private void UpdateListItemSelected(AscriptionType ascriptionType, string storageId, int imageIndex, string fileName, string fileNo, int childCount, bool loaded, ConvertAngleType angle)
        {
            // The row is matched by storage id alone, so every page of a multi-image file selects
            // the same row. If no row matches, SelectedItem becomes null and nothing scrolls.
            ListView listView = ascriptionType == AscriptionType.Plaintiff ? YgEvidenceList : BgEvidenceList;
            ObservableCollection<VideoMeetingWindow.EvidenceItem> listData = ascriptionType == AscriptionType.Plaintiff ? YgListData : BgListData;
            VideoMeetingWindow.EvidenceItem item = listData.FirstOrDefault(o => string.CompareOrdinal(o.storageId, storageId) == 0);
            listView.SelectedItem = item;
            if (item != null)
                listView.ScrollIntoView(item);
        }

        /// <summary>
        /// Reselects the plaintiff row for the page currently in Target.
        /// </summary>
        private void CheckYGItemSelectState()
        {
            UpdateListItemSelected(AscriptionType.Plaintiff, Target.storageId, Target.imageIndex, Target.fileName, Target.fileNo, Target.childCount, true, Target.angle);
        }

        /// <summary>
        /// Reselects the defendant row for the page currently in Target.
        /// </summary>
        private void CheckBGItemSelectState()
        {
            UpdateListItemSelected(AscriptionType.Defendant, Target.storageId, Target.imageIndex, Target.fileName, Target.fileNo, Target.childCount, true, Target.angle);
        }

        /// <summary>
        /// 翻页（多份合一的文件按图片序号 1..childCount 显示）
        /// </summary>
        private void OnPageArrowClick(object sender, RoutedEventArgs e)
        {
            // The left arrow steps back one page and any other sender steps forward. For example,
            // at index 3 the left arrow asks for 2 and the right arrow for 4.
            int index = Target.imageIndex + (sender == LeftArrowBtn ? -1 : 1);
            SetSelectedItem((AscriptionType)Target.type, Target.storageId, Target.fileNo, Target.fileName, index, Target.angle, Target.childCount);
        }

        /// <summary>
        /// 在工作线程上刷新原告、被告证据列表（EvidenceListUpdater.Update 等待服务端返回，界面部分投递到界面线程）
        /// </summary>
        private void UpdateEvidenceList(int state)
        {
            // Update runs on the thread pool, so this returns at once and the list changes arrive
            // later.
            System.Threading.Tasks.Task.Run(new Action(new EvidenceListUpdater { window = this, state = state }.Update));
        }

        /// <summary>
        /// 用服务端的证据列表重建原告或被告列表：按上传时间排序编号，再按搜索框过滤显示
        /// </summary>
        private void UpdateEvidenceListData(List<JsonEvidenceFileInfo> list, AscriptionType ascriptionType)
        {
            // The counter is incremented inside Select after ordering by time, so the earliest
            // upload gets "1". Files timed t3, t1, t2 are numbered t1=1, t2=2, t3=3; ToList makes
            // the numbering run exactly once.
            int number = 0;
            ObservableCollection<VideoMeetingWindow.EvidenceItem> items = new ObservableCollection<VideoMeetingWindow.EvidenceItem>(
                list.OrderBy(o => o.time).Select(o => SetEvidenceItem(o, ++number)).ToList());
            if (ascriptionType == AscriptionType.Plaintiff)
                YgAllListData = items;
            else
                BgAllListData = items;
            // The full list is replaced, then the search filter rebuilds the displayed list from
            // it.
            OnSearchCommand(ascriptionType, true);
        }

        private void UpdateYGEvidenceListSimpleData(JsonEvidenceFileInfo info)
        {
            // The new entry continues the numbering: with 4 entries already present, it is
            // numbered "5".
            YgAllListData.Add(SetEvidenceItem(info, YgAllListData.Count + 1));
            OnSearchCommand(AscriptionType.Plaintiff, false);
        }

        /// <summary>
        /// 证据列表项：number 为列表序号；系列案件的证据带上所属案件（groupId）的编号和名称；
        /// 多份合一的文件从第一张图片开始显示
        /// </summary>
        private VideoMeetingWindow.EvidenceItem SetEvidenceItem(JsonEvidenceFileInfo info, int number)
        {
            // With no SeriesCases or no matching case, MeetingNo and MeetingName are left empty.
            SeriesCase seriesCase = mtgInfoManager.mtgInfo.SeriesCases?.FirstOrDefault(new SeriesCaseMatcher { data = info }.IsMatch);
            // Null images are treated as an empty list, which gives ChildCount 0 and CurrentIndex
            // 0.
            List<JsonEvidenceImageInfo> images = info.images ?? new List<JsonEvidenceImageInfo>();
            // FileName falls back to name when fileName is null or empty. CurrentIndex starts at
            // the first image's own index, which need not be 1.
            return new VideoMeetingWindow.EvidenceItem
            {
                FileNo = number.ToString(),
                FileName = string.IsNullOrEmpty(info.fileName) ? info.name : info.fileName,
                storageId = info.storageId,
                Time = info.time,
                source = (int)info.source,
                process = info.process,
                uploadFileId = info.uploadFileId,
                basicFileUrl = info.basicFileUrl,
                ChildCount = images.Count,
                CurrentIndex = images.Count > 0 ? (int)images[0].index : 0,
                MeetingNo = seriesCase?.Id ?? "",
                MeetingName = seriesCase?.Name ?? ""
            };
        }

        /// <summary>
        /// Copies an existing item under a new number and keeps the fields the JSON overload never
        /// sets, such as Angle, ItemBg and ItemState.
        /// </summary>
        private VideoMeetingWindow.EvidenceItem SetEvidenceItem(VideoMeetingWindow.EvidenceItem item, int number)
        {
            return new VideoMeetingWindow.EvidenceItem
            {
                FileNo = number.ToString(), FileName = item.FileName, storageId = item.storageId, Time = item.Time,
                source = item.source, process = item.process, uploadFileId = item.uploadFileId, basicFileUrl = item.basicFileUrl,
                ChildCount = item.ChildCount, CurrentIndex = item.CurrentIndex, Angle = item.Angle,
                MeetingNo = item.MeetingNo, MeetingName = item.MeetingName, ItemBg = item.ItemBg, ItemState = item.ItemState,
                UserNameAndMeetingNoAndName = item.UserNameAndMeetingNoAndName
            };
        }

        #region 批注
        /// <summary>
        /// 批注颜色图例：法官（含法官助理）、当事人、公检法各一种颜色
        /// </summary>
        private void InitLineList()
        {
            // 法官、当事人用语音列表里分组 1、2 的颜色；公检法（分组 5）在树中没有颜色
            _lineList.Add(new EvidenceColorLine { UserType = UserType.Judge, RoleText = "法官", Color = (Color)ColorConverter.ConvertFromString("#cd4b31"), BgColor = "#cd4b31" });
            _lineList.Add(new EvidenceColorLine { UserType = UserType.Appellor, RoleText = "当事人", Color = (Color)ColorConverter.ConvertFromString("#3389ff"), BgColor = "#3389ff" });
            _lineList.Add(new EvidenceColorLine { UserType = UserType.Assessor, RoleText = "公检法", Color = Colors.Green, BgColor = Colors.Green.ToString() });
        }

        /// <summary>
        /// Creates the bucket for this file, page and member on first use, then adds the stroke to
        /// it.
        /// </summary>
        private void AddLine(string storageId, int imageIndex, Polyline line, string memberId)
        {
            FindLineList(storageId, imageIndex, memberId, true).Add(line);
        }

        /// <summary>
        /// 清空所有文件上的全部批注
        /// </summary>
        private void EmptyAllLine()
        {
            // Removes every stored stroke from the canvas, not only the current page's, and then
            // drops all buckets.
            foreach (PicLine picLine in EvidenceLineList)
            {
                foreach (Polyline p in picLine.List)
                {
                    LineCanvas.Children.Remove(p);
                }
            }
            EvidenceLineList.Clear();
        }

        /// <summary>
        /// 法官一方（分组 1）可清空全部批注
        /// </summary>
        private bool CheckRole(User.RoomUser user)
        {
            return user.group == User.RoleGroup.Group_Host;
        }

        /// <summary>
        /// 批注工具按钮随批注权限启用
        /// </summary>
        private void UpdateImageBar()
        {
            PenBtn.IsEnabled = isCanDrawLine;
            RevertBtn.IsEnabled = isCanDrawLine;
            EmptyBtn.IsEnabled = isCanDrawLine;
        }

        /// <summary>
        /// 申请批注：向服务端申请授权，法官的回复（REPLY_MARK_APPLY，授权编号为 MarkEmpowermentId）由 MarkEmpowermentHandler 处理
        /// </summary>
        private async void OnCommentsReqClick(object sender, RoutedEventArgs e)
        {
            MeetingInfo info = mtgInfoManager.mtgInfo;
            // The button stays disabled while approval is pending and is re-enabled only when the
            // request fails.
            CommentsReq.IsEnabled = false;
            Service.Model.OperationApplyModel apply = await Login.IoContainer.Get<Service.IDataService>().OperationApply(info.ReserveId, info.currentId, "mark");
            if (apply == null)
            {
                CommentsReq.IsEnabled = true;
                setPopMessage("批注申请失败，请稍后再试！");
                return;
            }
            // MarkApprovingReq records that a request is outstanding until the reply is handled.
            MarkEmpowermentId = apply.EmpowermentId;
            MarkApprovingReq = true;
            setPopMessage("批注申请已发送，请等待同意。");
        }

        private void OnPenBtnClick(object sender, RoutedEventArgs e)
        {
            // The pen cursor appears only while the pen is checked and annotation is permitted.
            LineCanvas.Cursor = PenBtn.IsChecked == true && isCanDrawLine ? Cursors.Pen : Cursors.Arrow;
        }

        /// <summary>
        /// 画笔选中且有批注权限时，在显示的图片上画一笔（不再拖动、缩放图片）
        /// </summary>
        private void OnLineCanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Drawing starts only with the pen checked, permission granted and a canvas background
            // present.
            if (PenBtn.IsChecked != true || !isCanDrawLine || LineCanvas.Background == null)
                return;
            DrawLine = true;
            // A temporary gray stroke shows the line while the mouse moves.
            drawingLine = new Polyline { Stroke = Brushes.Gray, StrokeThickness = 3.0 };
            drawingLine.Points.Add(e.GetPosition(LineCanvas));
            LineCanvas.Children.Add(drawingLine);
            // Capturing the mouse keeps move and up events arriving even when the pointer leaves
            // the canvas.
            LineCanvas.CaptureMouse();
            e.Handled = true;
        }

        private void OnLineCanvasMouseMove(object sender, MouseEventArgs e)
        {
            // Moves outside a drawing session pass through unhandled.
            if (!DrawLine)
                return;
            drawingLine.Points.Add(e.GetPosition(LineCanvas));
            e.Handled = true;
        }

        /// <summary>
        /// 一笔画完：点换成图片大小的百分比，像收到的批注一样画出（PostMarkHandler），并发给与会各方（POST_MARK）
        /// </summary>
        private void OnLineCanvasMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!DrawLine)
                return;
            DrawLine = false;
            LineCanvas.ReleaseMouseCapture();
            // The temporary stroke is removed; the stroke that remains is the one PostMarkHandler
            // draws from the percentage points, just as for received marks.
            LineCanvas.Children.Remove(drawingLine);
            e.Handled = true;
            MeetingInfo info = mtgInfoManager.mtgInfo;
            // Points are stored as percentages of the original image size. For example, (200,150)
            // on an 800×600 image becomes (25,25).
            JsonSocketMarkPosParam mark = new JsonSocketMarkPosParam
            {
                memberId = info.currentMark,
                JudgeAssistant = info.JudgeAssistant,
                Points = drawingLine.Points.Select(p => new JsonSocketMarkPos { x = p.X * 100.0 / IMG_ORIGIN_SIZE.Width, y = p.Y * 100.0 / IMG_ORIGIN_SIZE.Height }).ToList(),
                target = new JsonSocketFileMark { storageId = Target.storageId, imageIndex = Target.imageIndex, fileWidth = IMG_ORIGIN_SIZE.Width, fileHeight = IMG_ORIGIN_SIZE.Height }
            };
            new PostMarkHandler { window = this, PointData = mark }.Handle();
            // The mark is sent only after it has been applied locally.
            CSSocket.CSSocketService.GetInstance().PostMsgPostMarkPos(info.accountNumber, mark);
        }

        /// <summary>
        /// 撤销（ClearMode 0）或清除（ClearMode 1）本人在当前页的批注，并通知与会各方（POST_CLEAR_MARK）
        /// </summary>
        private void OnRevertOrEmptyBtnClick(object sender, RoutedEventArgs e)
        {
            MeetingInfo info = mtgInfoManager.mtgInfo;
            // The Empty button maps to mode 1 (clear all) and the Revert button to mode 0 (undo
            // one); the local change is made before others are notified.
            uint clearMode = sender == EmptyBtn ? 1u : 0u;
            if (clearMode == 1u)
                EmptyLine(info.currentMark, Target.storageId, Target.imageIndex);
            else
                RevertLine(info.currentMark, Target.storageId, Target.imageIndex);
            JsonSocketCommentClearParam clear = new JsonSocketCommentClearParam
            {
                memberId = info.currentMark,
                ClearMode = clearMode,
                target = new JsonSocketFileMark { storageId = Target.storageId, imageIndex = Target.imageIndex, fileWidth = IMG_ORIGIN_SIZE.Width, fileHeight = IMG_ORIGIN_SIZE.Height }
            };
            CSSocket.CSSocketService.GetInstance().PostMsgPostClearMark(info.accountNumber, clear);
        }

        /// <summary>
        /// 当前页的批注重新画到画布上
        /// </summary>
        private void ShowTargetLines()
        {
            LineCanvas.Children.Clear();
            // Redraws the strokes of every member for the page in Target, matching storage id
            // ordinally and image index exactly.
            foreach (PicLine picLine in EvidenceLineList.Where(o => string.CompareOrdinal(o.storageId, Target.storageId) == 0 && o.imageIndex == Target.imageIndex))
            {
                foreach (Polyline p in picLine.List)
                {
                    LineCanvas.Children.Add(p);
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows evidence errors as a pop-up message.
        /// </summary>
        private void evidenceErrorCallback(string msg)
        {
            setPopMessage(msg);
        }

        // 正在画的一笔
        private Polyline drawingLine;

        /// <summary>
        /// One bucket of strokes per file (storageId), page (imageIndex) and member (user).
        /// </summary>
        private class PicLine
        {
            public int imageIndex = 0;
            public string storageId = null;
            public string user = null;
            public List<Polyline> List = null;
        }

        /// <summary>
        /// 获取批注列表
        /// </summary>
        private List<Polyline> FindLineList(string StorageId, int Index, string User, bool isNeedNew = false)
        {
            List<PicLine> list = this.EvidenceLineList;
            foreach (PicLine picLine in list)
            {
                // Entries for a different file or page are skipped; for the same page, only the
                // entry of the same user is returned, and the first match wins.
                if (string.Compare(StorageId, picLine.storageId) != 0 || Index != picLine.imageIndex)
                    continue;
                else
                {
                    if (string.Compare(User, picLine.user) == 0)
                    {
                        return picLine.List;
                    }
                }
            }
            // Without isNeedNew, a missing bucket returns null, which EmptyLine and RevertLine
            // treat as nothing to remove.
            if (isNeedNew)
            {
                PicLine newPicLine = new PicLine();
                newPicLine.imageIndex = Index;
                newPicLine.storageId = StorageId;

                newPicLine.user = User;
                newPicLine.List = new List<Polyline>();
                this.EvidenceLineList.Add(newPicLine);
                return newPicLine.List;
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// 清除批注
        /// </summary>
        private void EmptyLine(string User, string storageId, int imageIndex = 0)
        {
            // Only the strokes of the given member on this page are affected.
            List<Polyline> list = FindLineList(storageId, imageIndex, User);
            if (list == null)
                return;
            if (list.Count <= 0)
                return;

            foreach (Polyline p in list)
            {
                LineCanvas.Children.Remove(p);
            }
            // The bucket stays in EvidenceLineList but is left empty.
            list.Clear();
        }

        /// <summary>
        /// 撤消
        /// </summary>
        private void RevertLine(string User, string storageId, int imageIndex = 0)
        {
            List<Polyline> list = FindLineList(storageId, imageIndex, User);
            if (list == null)
                return;
            if (list.Count <= 0)
                return;

            // The most recently added stroke is removed, so repeated undo removes strokes newest
            // first.
            Polyline p = list.Last();
            LineCanvas.Children.Remove(p);
            list.Remove(p);
        }

        private void ShareComments_MouseLeave(object sender, MouseEventArgs e)
        {
                // Closes the open tooltip, if there is one, and forgets it so a later leave does
                // nothing.
                if (tip == null)
                    return;
                tip.IsOpen = false;
                tip = null;
        }
    }
}
