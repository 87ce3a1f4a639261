/*
 * Holds a window type and a static settings class. The window keeps placement state: offsets,
 * width, height, alignments, a placement target and a parent window. It also has a hide flag and
 * records when its parent has closed. The config class holds the content colour channels, the font
 * family and size, the content-area size, and two run-time settable values.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SelriLia.Guide
{
    class FaceBackground : Window
    {
        private int mOffsetX;
        private int mOffsetY;
        private int mW;
        private int mH;
        /// <summary>
        /// Starts as false. The IsNeedHide property reads and writes it directly, with no other
        /// effect.
        /// </summary>
        private bool isNeedHide = false;
        public bool IsNeedHide
        {
            get { return isNeedHide; }
            set { this.isNeedHide = value; }
        }
        private VerticalAlignment mVerticalAlignment;
        private HorizontalAlignment mHorizontalAlignment;
        private UIElement mPlacementTarget;
        private bool mIsParentClosed;
        private Window mParent;

        public void AddChild(UIElement child)
        {
        }

        public void SetPosition(int x_offset,
            int y_offset,
            int w,
            int h,
            HorizontalAlignment ha,
            VerticalAlignment va,
            UIElement placementTarget)
        {

        }

        /// <summary>
        /// Has the EventHandler shape, so it can be attached to the parent window's close event. It
        /// only records that the parent has closed.
        /// </summary>
        private void OnParentWinClose(object sender, EventArgs e)
        {
            mIsParentClosed = true;
        }

        System.Windows.Controls.Image img;
        String strContent = System.String.Empty;

        private Grid mContent;
    }

    internal class FaceBackgroundConfig
    {
        /// <summary>
        /// Red, green and blue parts of the content colour. These are static fields with no
        /// initialiser, so each one is zero until it is assigned.
        /// </summary>
        public static byte ContentColorR;
        public static byte ContentColorG;
        public static byte ContentColorB;

        public const string ContentFontFamily = "微软雅黑";
        public const int ContentFontSize = 15;
        public const double ContentAreaWidth = 220;
        public const double ContentAreaHeight = 30;
        /// <summary>
        /// These are static fields, not constants, so they can change at run time. Until set, they
        /// hold 0 and null.
        /// </summary>
        public static int LENGTH_VIDEO_LABEL_DISPLAY;
        public static string ContentVideoMute;
    }
}
