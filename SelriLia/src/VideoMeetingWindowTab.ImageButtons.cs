/*
 * Zooms the annotation canvas through a transform group and shows hover tooltips for the image
 * toolbar buttons. DoPushZoom expects a group whose first child is a ScaleTransform and whose
 * second is a TranslateTransform. It changes both, enables or disables the zoom buttons based on
 * the new scale, and then refreshes the move status. The mouse-move handlers open fixed-label
 * tooltips, and the mouse-leave handler closes them.
 */
using SelriLia.src.Utils;
using NemoSDK;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.ComponentModel;

namespace SelriLia
{
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, INemoSDKCallbacks
    {
        #region  ribbon

        /// <summary>
        /// Adds delta to both scale factors and shifts the translation to offset the size change.
        /// With isPush the translation is recomputed from the whole scale; otherwise it is moved by
        /// one step's worth.
        /// </summary>
        private void DoPushZoom(TransformGroup group, double delta, bool isPush = false)
        {
            var scale = group.Children[0] as ScaleTransform;
            scale.ScaleX += delta;
            scale.ScaleY += delta;
            var translate = group.Children[1] as TranslateTransform;

            // Half of one step's size change: on an 800-wide canvas, delta 0.1 adds 80 pixels of
            // width, so the shift is 40.
            double xoffset = LineCanvas.ActualWidth * delta / 2;
            double yoffset = LineCanvas.ActualHeight * delta / 2;
            if (isPush) //for scroll
            {
                // Absolute offset from the total scale, so repeated calls do not accumulate
                // translation.
                translate.X = -1 * LineCanvas.ActualWidth * (scale.ScaleX - 1) / 2;
                translate.Y = -1 * LineCanvas.ActualHeight * (scale.ScaleX - 1) / 2;
                caculateZoomCenter(group);
            }
            else
            {
                translate.X -= xoffset;
                translate.Y -= yoffset;
            }
            // Checks ScaleX after one more step of the same delta. For example, ScaleX 0.15 with
            // delta -0.1 gives 0.05, which is below 0.1, so NarrowPicBtn is disabled.
            if (scale.ScaleX + delta < 0.1)
            {
                NarrowPicBtn.IsEnabled = false;
            }
            else if (scale.ScaleX + delta > 1.8)
            {
                MagnifyPicBtn.IsEnabled = false;
            }
            else
            {
                NarrowPicBtn.IsEnabled = true;
                MagnifyPicBtn.IsEnabled = true;
            }
            UpdateMoveStatus();
        }
        #endregion

        #region Btn Status

        private void ShowTooltipMagnifyPicBtn_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ShowTooltip("放大");
        }

        private void ShowTooltipNarrowPicBtn_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ShowTooltip("缩小");
        }

        private void ShowTooltipRevertBtn_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ShowTooltip("撤销前一条批注");
        }

        private void ShowTooltipBtn_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ShowTooltip("清除所有批注");
        }

        private void ShowTooltipPicTurnLeftBtn_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ShowTooltip("向左旋转");
        }

        private void ShowTooltipPicTurnRightBtn_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ShowTooltip("向右旋转");
        }

        /// <summary>
        /// Closes any open tooltip and drops the reference, so a second leave does nothing.
        /// </summary>
        private void Share_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (tip != null)
            {
                tip.IsOpen = false;
                tip = null;
            }
        }
        #endregion

        /// <summary>
        /// Clears the stored reference once the settings window has closed.
        /// </summary>
        private void OnSettingsWindowClosed(object sender, EventArgs e)
        {
            settingsWindow = null;
        }
    }
}
