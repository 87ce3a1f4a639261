/*
 * Runs the evidence search and signature-QR controls of the meeting window. OnSearchCommand
 * rebuilds the plaintiff (Yg) or defendant (Bg) visible list from that side's full list. An empty
 * query copies every item. Otherwise, items matching any of three predicates are merged without
 * duplicates and sorted by Time, or a hint replaces the list when nothing matches. Keyboard and
 * paste handlers constrain the text boxes, and the Bg text-input handler unticks the list's
 * checkboxes, found with FindVisualChild. OnQrButtonClick toggles one of two QR panels together
 * with its show/hide button pair.
 */
using SelriLia.Common;
using SelriLia.Enum;
using log4net;
using Newtonsoft.Json;
using NemoSDK;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace SelriLia
{
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, INemoSDKCallbacks
    {
        private void QrShow_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering swaps in the image from the application's Resources and reveals the cover
            // and the hide button together.
            this.QrShow.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/dsy_03.png"));
            this.QrCover.Visibility = System.Windows.Visibility.Visible;
            this.QrHideBtn.Visibility = System.Windows.Visibility.Visible;
        }
        private void QrHide_MouseEnter(object sender, MouseEventArgs e)
        {
            this.QrHide.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// type selects one side; the two blocks touch disjoint state, so only the block matching
        /// type runs. isNeedScroll only controls whether the first visible row is scrolled into
        /// view afterwards.
        /// </summary>
        private void OnSearchCommand(AscriptionType type, bool isNeedScroll = false)
        {
            if (type == AscriptionType.Plaintiff)
            {
                // Clearing first means every call rebuilds the visible list from YgAllListData, so
                // results never accumulate across searches.
                YgListData.Clear();
                // An empty search restores every item in its stored order, with no time sort.
                if (string.IsNullOrEmpty(YgSearchText))
                {
                    foreach (var a in YgAllListData)
                    {
                        YgListData.Add(a);
                    }
                    YgEvidenceListVisible = true;
                    YgHintTextVisible = false;
                    // Scrolling is skipped when the list control shows no items, so ScrollIntoView
                    // runs only on a populated list.
                    if (YgEvidenceList.Items == null || YgEvidenceList.Items.Count == 0)
                        return;
                    if (isNeedScroll && YgListData.Count > 0)
                        YgEvidenceList.ScrollIntoView(YgListData[0]);
                    return;
                }
                // Each predicate scans the whole list separately, so an item matching both name
                // and number lands in two of these lists.
                var ygName = YgAllListData.Where(YgFileNameMatches).ToList<VideoMeetingWindow.EvidenceItem>();
                var ygCode = YgAllListData.Where(YgMeetingNoMatches).ToList<VideoMeetingWindow.EvidenceItem>();
                var ygMeeting = YgAllListData.Where(YgMeetingNameMatches).ToList<VideoMeetingWindow.EvidenceItem>();
                // Union drops duplicates by EvidenceItem's default equality and keeps first-seen
                // order. For example, name matches {A,B}, number matches {B,C} and meeting matches
                // {} give {A,B,C}.
                var ygCollector = ygName.Union<VideoMeetingWindow.EvidenceItem>(ygCode).ToList<VideoMeetingWindow.EvidenceItem>().
                    Union<VideoMeetingWindow.EvidenceItem>(ygMeeting).ToList<VideoMeetingWindow.EvidenceItem>();
                // With no matches, YgListData stays empty from the earlier Clear, and the hint
                // text is shown in place of the list.
                if (ygCollector.Count == 0)
                {
                    YgEvidenceListVisible = false;
                    YgHintText = "未查询到此数据";
                    YgHintTextVisible = true;
                    return;
                }
                // OrderBy is stable and ascending: A at 10:05 and C at 09:00 give C, A, while
                // items with equal Time keep their union order.
                ygCollector = new List<VideoMeetingWindow.EvidenceItem>(ygCollector.OrderBy((VideoMeetingWindow.EvidenceItem o) => o.Time).ToList<VideoMeetingWindow.EvidenceItem>());
                foreach (var a in ygCollector)
                {
                    YgListData.Add(a);
                }
                YgEvidenceListVisible = true;
                YgHintTextVisible = false;
                if (YgEvidenceList.Items == null || YgEvidenceList.Items.Count == 0)
                    return;
                if (isNeedScroll && YgListData.Count > 0)
                    YgEvidenceList.ScrollIntoView(YgListData[0]);
            }
            // Mirrors the plaintiff branch exactly, using the Bg members and the Bg predicates.
            if (type == AscriptionType.Defendant)
            {
                BgListData.Clear();
                if (string.IsNullOrEmpty(BgSearchText))
                {
                    foreach (var a in BgAllListData)
                    {
                        BgListData.Add(a);
                    }
                    BgEvidenceListVisible = true;
                    BgHintTextVisible = false;
                    if (BgEvidenceList.Items == null || BgEvidenceList.Items.Count == 0)
                        return;
                    if (isNeedScroll && BgListData.Count > 0)
                        BgEvidenceList.ScrollIntoView(BgListData[0]);
                    return;
                }
                var bgName = BgAllListData.Where(BgFileNameMatches).ToList<VideoMeetingWindow.EvidenceItem>();
                var bgCode = BgAllListData.Where(BgMeetingNoMatches).ToList<VideoMeetingWindow.EvidenceItem>();
                var bgMeeting = BgAllListData.Where(BgMeetingNameMatches).ToList<VideoMeetingWindow.EvidenceItem>();
                var bgCollector = bgName.Union<VideoMeetingWindow.EvidenceItem>(bgCode).ToList<VideoMeetingWindow.EvidenceItem>().
                    Union<VideoMeetingWindow.EvidenceItem>(bgMeeting).ToList<VideoMeetingWindow.EvidenceItem>();
                if (bgCollector.Count == 0)
                {
                    BgEvidenceListVisible = false;
                    BgHintText = "未查询到此数据";
                    BgHintTextVisible = true;
                    return;
                }
                bgCollector = new List<VideoMeetingWindow.EvidenceItem>(bgCollector.OrderBy((VideoMeetingWindow.EvidenceItem o) => o.Time).ToList<VideoMeetingWindow.EvidenceItem>());
                foreach (var a in bgCollector)
                {
                    BgListData.Add(a);
                }
                BgEvidenceListVisible = true;
                BgHintTextVisible = false;
                if (BgEvidenceList.Items == null || BgEvidenceList.Items.Count == 0) 
                    return;
                if (isNeedScroll && BgListData.Count > 0) 
                    BgEvidenceList.ScrollIntoView(BgListData[0]);
            }
        }
        private void OnSearchTextPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pastes with no string format are cancelled, while text pastes pass through
            // unchanged.
            if (!e.DataObject.GetDataPresent(typeof(string)))
            {
                e.CancelCommand();
            }
        }
        private void OnBgPreTextInput(object sender, TextCompositionEventArgs e)
        {
            // ContainerFromItem returns null for items whose containers are not generated, so only
            // realized rows yield a CheckBox to untick.
            foreach (var o in this.BgEvidenceList.Items)
            {
                var container = this.BgEvidenceList.ItemContainerGenerator.ContainerFromItem(o);
                var checkBox = this.FindVisualChild<CheckBox>(container);
                // IsChecked is bool?, and `== false` matches only false, so indeterminate (null)
                // boxes are also forced to false below.
                if (checkBox == null || checkBox.IsChecked == false)
                {
                    continue;
                }
                checkBox.IsChecked = false;
            }
        }
        /// <summary>
        /// 在可视树中找第一个 T 类型的子元素（列表项中的 CheckBox）
        /// </summary>
        private T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                return null;
            // The search is depth-first pre-order: each child is tested, then its whole subtree,
            // before the next sibling. The result is therefore the first match in that order, not
            // the shallowest.
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? FindVisualChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
        private void OnTextPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Marking Return handled in the preview stage keeps the text box from acting on Enter.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                e.Handled = true;
            }
        }
        private void OnAgreementMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// 显示/隐藏签名二维码（笔录 QrBorder，协议 AgreementQrBorder）
        /// </summary>
        private void OnQrButtonClick(object sender, RoutedEventArgs e)
        {
            // show is true only for the two show buttons, and agreement picks the panel.
            // AgreementQrHideBtn gives show=false and agreement=true: the agreement border and its
            // hide button become Hidden, and its show button becomes Visible. Hidden keeps layout
            // space, unlike Collapsed.
            bool show = sender == QrShowBtn || sender == AgreementQrShowBtn;
            bool agreement = sender == AgreementQrShowBtn || sender == AgreementQrHideBtn;
            (agreement ? AgreementQrBorder : QrBorder).Visibility = show ? Visibility.Visible : Visibility.Hidden;
            (agreement ? AgreementQrShowBtn : QrShowBtn).Visibility = show ? Visibility.Hidden : Visibility.Visible;
            (agreement ? AgreementQrHideBtn : QrHideBtn).Visibility = show ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
