/*
 * Holds placement state for an overlay window kept over a parent window: offsets, size,
 * alignments, a placement target, a hide flag and whether the parent has closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SelriLia.VideoWrapper
{
    public class VideoShadow : System.Windows.Window
    {
        private int mOffsetX = 0;
        private int mOffsetY = 0;
        private int mW;
        private int mH;
        private bool isNeedHide = false;

        public bool IsNeedHide
        {
            get { return this.isNeedHide; }
            set { this.isNeedHide = value; }
        }


        private System.Windows.VerticalAlignment mVerticalAlignment;
        private System.Windows.HorizontalAlignment mHorizontalAlignment;
        private System.Windows.UIElement mPlacementTarget;

        private bool mIsParentClosed;
        private System.Windows.Window mParent = null;

        /// <summary>
        /// Marks the parent as closed when its close event fires; nothing here clears the flag
        /// again.
        /// </summary>
        private void OnParentWinClose(object sender, EventArgs e)
        {
            mIsParentClosed = true;
        }

        private string strContent;

        private System.Windows.Controls.Grid mContent;
    }
}
