/*
 * Keeps one process-wide manager that builds the meeting's video panels and finds them again
 * later. InitVideoWindow rebuilds the panel list with one panel per tag, plus an optional device
 * panel. InitVideoLabel must run after it, because it only attaches name labels to panels already
 * in that list. A label's name comes from the room's users first, then the meeting's clerk list,
 * then the raw mark. The show, hide and lookup methods all walk that same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SelriLia.Meeting;
using SelriLia.Log;
using NemoSDK;
using SelriLia.User;
using SelriLia.src.Models.User;

namespace SelriLia.VideoWrapper
{
    using Visibility = System.Windows.Visibility;

    /// <summary>
    /// 掌管视频窗口，进行窗体创建
    /// </summary>
    partial class VideoWindowManager
    {
        /// <summary>
        /// Marked volatile so that the double-checked lock in GetInstance never lets another thread
        /// see a reference to a half-built instance.
        /// </summary>
        private static volatile VideoWindowManager _instance;
        private static readonly object _lockHelper = new object();

        private Window parentWindow;
        /// <summary>
        /// Panels in creation order: tag panels first, then the device panel if there is one. The
        /// list is emptied and refilled on every InitVideoWindow call.
        /// </summary>
        private List<VideoWindow> listVideoWindow = new List<VideoWindow>();
        private SplitVideoMode splitMode = SplitVideoMode.Split_1;
        private VideoWindow videoWindow;
        public VideoWindow VideoWindow
        {
            get { return videoWindow; }
            set { videoWindow = value; }
        }
        private List<VideoWindow> listDisplayVideoWindow = new List<VideoWindow>();

        /// <summary>
        /// The outer null check skips the lock once the instance exists. The inner check stops two
        /// threads that both saw null from each creating an instance.
        /// </summary>
        public static VideoWindowManager GetInstance()
        {
            if (_instance == null)
            {
                lock (_lockHelper)
                {
                    if (_instance == null)
                    {
                        _instance = new VideoWindowManager();
                    }
                }
            }
            return _instance;
        }

        private bool _MuteState;
        public bool MuteState
        {
            get { return _MuteState; }
            set { _MuteState = value; }
        }


        /// <summary>
        /// 初始化会议窗体
        /// </summary>
        /// <param name="parentWin">子窗体的父窗体</param>
        /// <param name="VideoWindowNum">初始化时创建的默认窗体个数</param>
        public void InitVideoWindow(Window parentWin, int VideoWindowNum, List<object> Tags = null, string judgedev = "",object managerId=null)
        {            
            // Kept so that InitVideoLabel can create its label windows under the same parent
            // window as the panels.
            parentWindow = parentWin;
            // The old panels are dropped before anything is checked. If the tag count differs from
            // VideoWindowNum, the list stays empty and no device panel is added either. For
            // example, VideoWindowNum 4 with 3 tags leaves zero panels.
            listVideoWindow.Clear();
            if (Tags != null && Tags.Count == VideoWindowNum)
            {
                for (int i = 0; i < Tags.Count; i++)
                {
                    VideoWindow videoWindow = new VideoWindow(parentWin);
                    videoWindow.Tag = Tags[i];
                    videoWindow.Tag1 = null;
                    videoWindow.VideoBorder.Background = new SolidColorBrush(Color.FromArgb(255, 232, 232, 232));
                    // The border's Tag points back at its owning panel, so anything holding only
                    // the border can reach the panel.
                    videoWindow.VideoBorder.Tag = videoWindow;
                    videoWindow.StreamState = VideoStreamState.None;
                    listVideoWindow.Add(videoWindow);
                }
                // The device panel is appended after all tag panels, so it is always last.
                // InitVideoLabel only matches marks taken from Tags, so this panel gets a label
                // only if judgedev is also one of the tags.
                if (judgedev.Length > 0)
                {

                    VideoWindow videoWindow = new VideoWindow(parentWin);
                    videoWindow.Tag = judgedev;
                    videoWindow.Tag1 = null;
                    videoWindow.IsDevice = true;
                    videoWindow.VideoBorder.Background = new SolidColorBrush(Color.FromArgb(255, 232, 232, 232));
                    videoWindow.VideoBorder.Tag = videoWindow;
                    videoWindow.StreamState = VideoStreamState.None;
                    listVideoWindow.Add(videoWindow);
                }
            }       
        }


        /// <summary>
        /// 初始化名称显示条窗体
        /// </summary>
        /// <param name="VideoWindowNum">窗体个数</param>
        /// <param name="Tags">标签列表</param>
        public void InitVideoLabel(int VideoWindowNum, List<object> Tags = null)
        {
            try
            {
                // Uses the same count rule as InitVideoWindow; a mismatch does nothing at all.
                if (Tags != null && Tags.Count == VideoWindowNum)
                {
                    string juryText = string.Empty;
                    UserManager user = UserManager.GetInstance();
                    ClerkInfo clerkInfo = new ClerkInfo();
                    // The judge's text for the device panel is found before any panel is labelled,
                    // so it does not depend on where the judge stands in Tags.
                    foreach (object hostTag in Tags)
                    {
                        RoomUser host = new RoomUser();
                        // Only hosts with a non-empty title count. If several hosts match, the one
                        // latest in Tags sets juryText.
                        if (user.GetRoomUserByMark(hostTag as string, ref host) && host.group == RoleGroup.Group_Host && string.Compare("", host.title) != 0)
                        {
                            juryText = host.title + " " + host.name;
                        }
                    }
                    for (int i = 0; i < Tags.Count; i++)
                    {
                        string mark = Tags[i] as string;
                        RoomUser tmpUser = new RoomUser();
                        string tmpName = "";
                        // Name precedence: a room user with a title gives "title name", and a room
                        // user without a title gives just the name. Otherwise a clerk match gives
                        // "juryTitle juryName", and failing both the label shows the mark itself.
                        // An unknown mark "A" therefore reads "A".
                        if (!user.GetRoomUserByMark(mark, ref tmpUser))
                        {
                            // clerkInfo is shared across iterations, but GetClerkByMark resets it on
                            // every call. A failed lookup therefore never leaves the previous
                            // clerk's data behind.
                            if (GetClerkByMark(mark, ref clerkInfo))
                            {
                                tmpName = clerkInfo.juryTitle + " " + clerkInfo.juryName;
                            }
                            else
                            {
                                tmpName = mark;
                            }
                        }
                        else if (string.Compare("", tmpUser.title) == 0)
                        {
                            tmpName = tmpUser.name;
                        }
                        else
                        {
                            tmpName = tmpUser.title + " " + tmpUser.name;
                        }
                        // Every panel whose tag equals the mark is visited, not just the first, so
                        // duplicate tags all get labelled.
                        foreach (VideoWindow videoWindow in listVideoWindow)
                        {
                            string tag = videoWindow.Tag as string;
                            if (string.Compare(mark, tag) == 0)
                            {
                                if (videoWindow.IsDevice)
                                {
                                    // juryText is empty when no participant with a non-empty
                                    // title is in the host group.
                                    tmpName = juryText;
                                }
                                // A label is created only once per panel. Calling this again
                                // leaves an existing label's text unchanged, even if the name has
                                // since changed.
                                if (videoWindow.VideoDisplayLabel == null)
                                {
                                    videoWindow.VideoDisplayLabel = new VideoLabelWindow(parentWindow);
                                    videoWindow.VideoDisplayLabel.SetContent(tmpName);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception stops the rest of the labelling. Panels labelled before the failure
                // keep their labels.
                GalriRel.WriteLog(ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Looks the mark up in the meeting's clerk list. On a miss, refClerk is a fresh empty
        /// ClerkInfo and the method returns false.
        /// </summary>
        public bool GetClerkByMark(string mark, ref ClerkInfo refClerk)
        {
            // Reset first, so that on a miss the caller never keeps data from an earlier lookup.
            refClerk = new ClerkInfo();
            //寻找准备被推送的评委
            MeetingInfo mtgInfo = MeetingInfoManager.GetInstance().mtgInfo;
            // A missing meeting or a null clerk list gives false.
            if (mtgInfo?.Clerks != null)
            {
                foreach (ClerkInfo clerk in mtgInfo.Clerks)
                {
                    // The caller passes a panel's mark, so the clerk's mark is compared.
                    if (clerk.juryMark == mark)
                    {
                        // The first clerk in list order with a matching mark wins.
                        refClerk = clerk;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 隱藏會議窗口
        /// </summary>
        public void HideVideoWindow()
        {
            // Covers the device panel as well, since it sits in the same list.
            foreach (VideoWindow vw in listVideoWindow)
            {
                vw.HideWindowControl();
            }
        }
        /// <summary>
        /// 顯示會議窗口顯示
        /// </summary>
        public void ShowVideoWindow()
        {
            foreach (VideoWindow vw in listVideoWindow)
            {
                vw.ShowWindowControl();
            }
        }

        /// <summary>
        /// 得到所有VideoWindow
        /// </summary>
        /// <returns></returns>
        public List<VideoWindow> GetVideoWindows()
        {
            // The manager's own list is returned, not a copy. Changes the caller makes show up
            // here, and the next InitVideoWindow clears the list the caller is holding.
            return this.listVideoWindow;
        }

        public VideoWindow GetVideoWindow(string tag)
        {
            //返回Tag相同的VideoWindow
            foreach (VideoWindow videoWindow in listVideoWindow)
            {
                // Panels with a null Tag are skipped. The first match in list order is returned,
                // and null is returned if nothing matches.
                if (videoWindow.Tag != null && videoWindow.Tag.Equals(tag))
                {
                    return videoWindow;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts other than 2, 4 and 9 fall back to Split_1. For example, 3 or 6 both give the
        /// single layout.
        /// </summary>
        public SplitVideoMode ConvertVideoMode(int number)
        {
            switch (number)
            {
                case 2:
                    return SplitVideoMode.Split_2;
                case 4:
                    return SplitVideoMode.Split_4;
                case 9:
                    return SplitVideoMode.Split_9;
                default:
                    return SplitVideoMode.Split_1;
            }
        }
    }
}
