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

namespace SelriLia
{
    /// <summary>
    /// VideoMeetingWindowTab.xaml 的交互逻辑
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, INemoSDKCallbacks
    {
        private void UpdateYGEvidenceListData(List<JsonEvidenceFileInfo> list)
        {
            //待阅读列表
            foreach (JsonEvidenceFileInfo item in list)
            {
                // A platform flag of 1 marks a file uploaded from Android, which is left out of
                // the reading list.
                if (item.platformFlag==1)//安卓文件不显示
                {
                    continue;
                }
                UpdateYGEvidenceListSimpleData(item);
            }
        }

        private void SetSelectedItem(AscriptionType ascriptionType, string StorageId, string FileNo, string FileName, int Index, ConvertAngleType angle, int PicCount = 0)
        {
            // While a file is loading, page changes are refused and only a message is queued on
            // the UI thread.
            if (isLoadingFile)
            {
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    setPopMessage("请等待当前材料加载完毕");
                }));
                return;
            }
            // Choosing the page already shown does nothing, which avoids reloading the same image.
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
            VideoMeetingWindow.EvidenceItem item = (sender as ListViewItem)?.DataContext as VideoMeetingWindow.EvidenceItem;
            if (item == null)
                return;
            AscriptionType type = tabEvidence.SelectedIndex == 0 ? AscriptionType.Plaintiff : AscriptionType.Defendant;
            SetSelectedItem(type, item.storageId, item.FileNo, item.FileName, item.CurrentIndex, item.Angle, item.ChildCount);
        }

        private void evidenceErrorCallback(string msg)
        {
            setPopMessage(msg);
        }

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
            // Annotations are kept per (storage id, page index, user) triple, so each
            // participant's strokes on a page live in their own list.
            List<PicLine> list = this.EvidenceLineList;
            foreach (PicLine picLine in list)
            {
                // Pages of other files, or other pages of the same file, are skipped; only an
                // exact storage id and index match reaches the user check.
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
            // A lookup that finds nothing creates an empty list only when the caller asks for it;
            // clear and undo pass false and stop on null.
            if (isNeedNew)
            {
                PicLine newPicLine = new PicLine();
                newPicLine.imageIndex = Index;
                newPicLine.storageId = StorageId;

                newPicLine.user = User;
                newPicLine.List = new List<Polyline>();
                // The new list is registered before returning, so later strokes added to it are
                // found by the next lookup.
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
            List<Polyline> list = FindLineList(storageId, imageIndex, User);
            if (list == null)
                return;
            if (list.Count <= 0)
                return;

            foreach (Polyline p in list)
            {
                // Strokes are taken off the canvas before the list is emptied; clearing the list
                // alone would leave them drawn.
                LineCanvas.Children.Remove(p);
            }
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

            // Undo removes only the user's most recent stroke, since strokes are appended in
            // drawing order.
            Polyline p = list.Last();
            LineCanvas.Children.Remove(p);
            bool b = list.Remove(p);
        }

        private void ShareComments_MouseLeave(object sender, MouseEventArgs e)
        {
                if (tip == null)
                    return;
                tip.IsOpen = false;
                tip = null;
        }
    }
}
