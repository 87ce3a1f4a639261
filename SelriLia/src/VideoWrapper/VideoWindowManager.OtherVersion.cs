// Out of the build (see README): VideoWindowManager members of another version that nothing
// calls. They need the layout helper VideoDisplayTemplate (out of the build), the static
// VideoLayout, the meeting mode and IsOnlineJudge, and VideoWindow's border members, none of
// which this version holds.
using System.Collections.Generic;
using SelriLia.Meeting;
using SelriLia.User;

namespace SelriLia.VideoWrapper
{
    partial class VideoWindowManager
    {
        /// <summary>
        /// Each display call below goes straight to this helper. Where the helper needs the
        /// manager, this object is passed along with the call.
        /// </summary>
        private VideoDisplayTemplate videoDisplay;

        /// <summary>
        /// 会议管理类
        /// </summary>
        private MeetingInfoManager mtgInfoManager;

        /// <summary>
        /// 清除所有的窗体
        /// </summary>
        public void ClearVideoWindow()
        {
            // Three lists are emptied in turn: the helper's own, this manager's listVideoWindow,
            // and the list on the static VideoLayout, which all managers share.
            videoDisplay.ClearVideoWindow();

            listVideoWindow.Clear();
            VideoLayout.ClearListVideoWindow();
        }

        /// <summary>
        /// 根据布局方式，重新布置视频窗体
        /// </summary>
        /// <param name="splitMode"></param>
        /// <param name="listVideoWindow"></param>
        public void SplitVideoWindow(SplitVideoMode splitMode, List<VideoWindow> listVideoWindow, int TabControlPosition)
        {
            videoDisplay.SplitVideoWindow(this, splitMode, listVideoWindow, TabControlPosition);
        }

        public void SetVideoDisplaySize(double width, double height)
        {
            videoDisplay.SetVideoDisplaySize(width, height);
        }

        public void setListDisplayVideoWindow(List<VideoWindow> listDisplayVideoWindow)
        {
            // The caller's list is stored by reference and not copied. Later changes the caller
            // makes to it show up here.
            this.listDisplayVideoWindow = listDisplayVideoWindow;
        }

        /// <summary>
        /// 根据Tag取得一个没有显示画面的VideoWindow
        /// </summary>
        /// <param name="Tag"></param>
        /// <returns></returns>
        public VideoWindow GetEmptyVideoWindow(object Tag)
        {
            return videoDisplay.GetEmptyVideoWindow(this, Tag);
        }

        public void CreateVideoLabel(VideoWindow videoWindow, string content)
        {
            videoDisplay.CreateVideoLabel(this, videoWindow, content);
        }

        /// <summary>
        /// 初始化静音覆盖窗体
        /// </summary>
        /// <param name="judgeMarks">准备要覆盖窗体的标签列表</param>
        public void InitVoiceMuteWindow(List<string> judgeMarks)
        {
            UserManager user = UserManager.GetInstance();
            // In online-judge mode, every non-judge tile is muted, but a judge tile is muted only
            // when its Tag, read as a string, appears in judgeMarks. Outside that mode, every tile
            // gets voice state None and the normal border. A Tag that is not a string reads as
            // null, so it matches no mark unless judgeMarks itself contains null.
            foreach (VideoWindow vw in listVideoWindow)
            {
                if (IsOnlineJudge(user.mtgInfo.mtgMode))
                {
                    if (vw.IsJudge)
                    {
                        if (judgeMarks.Contains(vw.Tag as string))
                        {
                            // IsSelf is set to false only on the muted paths. The paths that leave
                            // a tile unmuted keep its IsSelf as it was.
                            vw.IsSelf = false;
                            vw.VoiceState = VideoVoiceState.Mute;
                            vw.SetMuteBorderVisible();
                        }
                        else
                        {
                            vw.VoiceState = VideoVoiceState.None;
                            vw.SetNomalBorderVisible();
                        }
                    }
                    else
                    {
                        vw.IsSelf = false;
                        vw.VoiceState = VideoVoiceState.Mute;
                        vw.SetMuteBorderVisible();
                    }
                }
                else {
                    vw.VoiceState = VideoVoiceState.None;
                    vw.SetNomalBorderVisible();
                }
            }
        }
        /// <summary>
        /// 初始化视频覆盖窗体
        /// </summary>
        /// <param name="judgeMarks"></param>
        public void InitVideoMuteWindow(List<string> judgeMarks)
        {
            UserManager user = UserManager.GetInstance();
            // The choice is the same as in InitVoiceMuteWindow, applied to the stream state and
            // the video border. The one difference is outside online-judge mode: there every tile
            // is given the muted-video state and border, not the normal one.
            foreach (VideoWindow vw in listVideoWindow)
            {
                if (IsOnlineJudge(user.mtgInfo.mtgMode))
                {
                    if (vw.IsJudge)
                    {
                        if (judgeMarks.Contains(vw.Tag as string))
                        {
                            vw.IsSelf = false;
                            vw.StreamState = VideoStreamState.Video_Mute;
                            vw.SetMuteVideoBorderVisible();
                        }
                        else
                        {
                            vw.StreamState = VideoStreamState.Video;
                            vw.SetNomalBorderVisible();
                        }
                    }
                    else
                    {
                        vw.IsSelf = false;
                        vw.StreamState = VideoStreamState.Video_Mute;
                        vw.SetMuteVideoBorderVisible();
                    }
                }
                else
                {
                    vw.StreamState = VideoStreamState.Video_Mute;
                    vw.SetMuteVideoBorderVisible();
                }
            }
        }

        /// <summary>
        /// This is the public entry to the private UpdateVideoWindow, which passes only the tab
        /// position on to the helper.
        /// </summary>
        public void UpdateDisplayArea(int TabControlPosition)
        {
            UpdateVideoWindow(TabControlPosition);
        }
        public void ClearDispVideoList()
        {
            // Since setListDisplayVideoWindow keeps only a reference, this empties the very list
            // the caller passed in.
            listDisplayVideoWindow.Clear();
        }
        private void UpdateVideoWindow(int TabControlPosition)
        {
            videoDisplay.UpdateVideoWindow(TabControlPosition);
        }

        public void ClearBorderLayout()
        {
            videoDisplay.ClearBorderLayout();
        }
        public void ShowDisplayLabel()
        {
            videoDisplay.ShowDisplayLabel();
        }

        /// <summary>
        /// onetotwo mtg 更新 视频窗口
        /// </summary>
        /// <param name="splitMode"></param>
        /// <param name="listVideoWindow"></param>
        public void SplitVideoWindowPos(SplitVideoMode splitMode, List<VideoWindow> listVideoWindow)
        {
            // Unlike SplitVideoWindow, this call passes no tab position to the helper.
            videoDisplay.SplitVideoWindowPos(this, splitMode, listVideoWindow);
        }
    }
}
