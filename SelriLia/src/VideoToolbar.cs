/*
 * Presents a toolbar popup for a video area and forwards work to a VideoToolbarViewModel held in
 * DataContext. SetItem records the target rectangle, then passes the info to the view model. The
 * parent-window move handler closes the popup, while the close handler only sets a flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Reflection;
using SelriLia;
using Vlc.DotNet.Wpf;
using System.Windows.Ink;

namespace SelriLia
{
    class VideoToolbar : CCPopup
    {
        private Rect rect;
        private bool isParentClosed;
        private bool isInitEvnetHandler = false;
        private Window parentWindow;

        public void test()
        {
        }



        public void DeleteEventHandler()
        {
            if (DataContext != null)
            {
                (DataContext as VideoToolbarViewModel).DeleteEventHandler();
            }
        }

        /// <summary>
        /// Runs closing then closed, with null arguments, so a moving parent window shuts the
        /// popup.
        /// </summary>
        private void ParentWindow_LocationChanged(object sender, EventArgs e)
        {
            OnClosing(null);
            OnClosed(null);
        }

        private void OnParentWinClose(object sender,EventArgs e)
        {
            isParentClosed = true;
        }

        /// <summary>
        /// The rectangle is stored even when DataContext is null, in which case false is returned.
        /// </summary>
        public bool SetItem(Rect rect, VideoToolbarInfo info)
        {
            this.rect = rect;
            if (DataContext != null)
            {
                return (DataContext as VideoToolbarViewModel).SetItem(info);
            }
            return false;
        }

        /// <summary>
        /// Invokes Popup's non-public UpdatePosition through reflection to re-place the popup
        /// immediately.
        /// </summary>
        private void ForcePositionUpdate()
        {
            typeof(Popup).GetMethod("UpdatePosition",
                    BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        }
        private void RefreshPosition()
        {
            typeof(Popup).GetMethod("UpdatePosition",
                    BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        }
    }
}
