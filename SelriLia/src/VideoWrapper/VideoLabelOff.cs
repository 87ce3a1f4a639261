/*
 * A window that follows a parent window: its parent-move and parent-resize handlers re-place it
 * through OverlayPosition.Update, using the stored offsets, size, alignments and placement target.
 * Repositioning runs only while the parent is open and not minimized and this window is visible
 * and not flagged to hide. Once the parent closes, a flag stops all further updates.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SelriLia.VideoWrapper
{
    public partial class VideoLabelOff : Window
    {
        private int mOffsetX = 0;
        private int mOffsetY = 0;

        private int mW = 0;
        private int mH = 0;

        private bool isNeedHide = false;
        public bool IsNeedHide
        {
            get
            {
                return isNeedHide;
            }
            set
            {
                isNeedHide = value;
            }
        }

        private VerticalAlignment mVerticalAlignment = VerticalAlignment.Top;
        private HorizontalAlignment mHorizontalAlignment = HorizontalAlignment.Left;

        private UIElement mPlacementTarget = null;

        /// <summary>
        /// Set by OnParentWinClose and never cleared, so updates stop for good after the parent
        /// closes.
        /// </summary>
        private bool mIsParentClosed = false;

        private Window mParent = null;

       

        public void AddChild(UIElement child)
        {
            mContent.Children.Add(child);
        }


        private string strContent = "";
        private Grid mContent = null;
        public void SetContent(string content)
        {
            strContent = content;
        }

        private void OnParentWinClose(object sender, EventArgs e)
        {
            mIsParentClosed = true;
        }

        /// <summary>
        /// 更新位置
        /// </summary>
        public void UpdatePosition()
        {
            // Passes the current field values; with the defaults these are zero offsets, zero
            // width and height, Top/Left alignment and a null target.
            OverlayPosition.Update(this, mPlacementTarget, mParent, mOffsetX, mOffsetY, mW, mH, mHorizontalAlignment, mVerticalAlignment);
        }

        private void ParentWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // All four conditions must hold; if any fails, the resize is ignored and the window
            // keeps its last place.
            if (!mIsParentClosed && mParent.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }

        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            if (!mIsParentClosed && mParent.WindowState != WindowState.Minimized && this.Visibility == Visibility.Visible && !IsNeedHide)
            {
                UpdatePosition();
            }
        }
    }
}
