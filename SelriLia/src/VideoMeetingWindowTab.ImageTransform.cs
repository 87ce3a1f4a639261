/*
 * Zooms, drags and rotates the displayed picture in the meeting window, and shows a QR code image.
 * Mouse-wheel turns, left-button releases on IMG1 and the magnify and narrow buttons all call
 * DowheelZoom. DowheelZoom rebuilds a scale, translate and rotate TransformGroup, then calls
 * caculateZoomCenter, which records the current scale and resets to the identity transform once
 * the picture is smaller than IMG_ORIGIN_SIZE. Dragging goes through Domousemove, which keeps
 * ismoving, dragStart and dragStartOffset across mouse-move events. MouseList holds wheel records
 * per sender and, with nowTransIndex, decides whether nowScaleX and nowScaleY are refreshed.
 * Rotation steps Target.angle in quarter turns and writes it to IMG's RotateTransform.
 */
using SelriLia.src.Utils;
using SelriLia.Utils;
using SelriLia.VideoMeeting;
using SelriLia.VideoWrapper;
using SelriLia.MessageBus;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NemoSDK;


namespace SelriLia
{
    /// <summary>
    /// VideoMeetingWindowTab.xaml 的交互逻辑
    /// </summary>
    public partial class VideoMeetingWindowTab : Window, INotifyPropertyChanged, INemoSDKCallbacks
    {
        private void createQRCodeImg(JsonSignatureParamObject signatureParamObj)
        {
            // Dispatcher.Invoke runs the update synchronously on the window's UI thread, so this
            // method can be called from any thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                img_qrcode.Visibility = Visibility.Visible;

                // The QR code is built from the signature's storageId at 200 by 200.
                img_qrcode.Source = src.Common.CommonCore.CreateUrlQRCodeImage(signatureParamObj.storageId, 200, 200);

            }));
        }

        private Size oldSize;
        /// <summary>
        /// Wheel events add or replace one record per sender here. Left-button release and
        /// RevertAngle remove records. caculateZoomCenter checks the count.
        /// </summary>
        List<MouseInfo> MouseList { get; set; }

        private void IMG1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            imgMouseInfo = new MouseInfo();

            imgMouseInfo.Sender = sender;

            imgMouseInfo.MouseArgs = e;
            // If this control has a wheel record, the record is dropped and nowTransIndex is
            // lowered by 2 (from 2 to 0). caculateZoomCenter then takes the new scale from the
            // transform.
            if (MouseList.FirstOrDefault(p => p.Sender == imgMouseInfo.Sender) != null)
            {
                MouseList.Remove(MouseList.First(p => p.Sender == imgMouseInfo.Sender));
                nowTransIndex -= 2;
            }
            // Releasing the left button zooms in by 10% about the cursor, measured in the
            // control's own coordinates.
            DowheelZoom(((ContentControl)sender).RenderTransform as TransformGroup, e.GetPosition((IInputElement)sender), 1.1);
        }

        /// <summary>
        /// 移动状态
        /// </summary>
        private bool ismoving = false;
        /// <summary>
        /// 移动开始
        /// </summary>
        private Point dragStart;
        /// <summary>
        /// Translate offset when dragging began; each later move adds the pointer's displacement
        /// from dragStart to it.
        /// </summary>
        private Point dragStartOffset;
        /// <summary>
        /// 对象
        /// </summary>
        private ContentControl draggedControl;

        bool isSetColor = false;

        private void IMG1_MouseMove(object sender, MouseEventArgs e)
        {
            draggedControl = (ContentControl)sender;
            imgMouseInfo = new MouseInfo();
            imgMouseInfo.Sender = sender;
            imgMouseInfo.MouseArgs = e;
            if (MouseList.FirstOrDefault(p => p.Equals(imgMouseInfo)) != null)
            {
                Domousemove((ContentControl)MouseList.FirstOrDefault(p => p.Sender == imgMouseInfo.Sender).Sender,
                   imgMouseInfo.MouseArgs, this.IMG1.RenderTransform as TransformGroup, Target.angle);
            }
            // With nowTransIndex back at 2, caculateZoomCenter refreshes the stored scale only
            // while MouseList holds at most one entry.
            nowTransIndex = 2;
            // The drag always moves IMG1's transform, whichever control raised the event.
            Domousemove((ContentControl)sender, e, this.IMG1.RenderTransform as TransformGroup, Target.angle);
            if (ismoving)
            {
                draggedControl.Cursor = System.Windows.Input.Cursors.ScrollAll;
            }
        }

        private void IMG1_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            imgMouseInfo = new MouseInfo();
            imgMouseInfo.Sender = sender;
            imgMouseInfo.MouseWheelArgs = e;
            // When the sender has no record, FirstOrDefault gives null and IndexOf(null) gives -1,
            // so the record is added.
            int i = MouseList.IndexOf((MouseList.FirstOrDefault(p => p.Sender == imgMouseInfo.Sender)));
            if (i >= 0)
            {
                MouseList[i] = imgMouseInfo;
            }
            else
            {
                MouseList.Add(imgMouseInfo);
            }
            // A wheel notch of Delta 120 gives a factor of 1.1; -120 gives 0.9.
            DowheelZoom(((ContentControl)sender).RenderTransform as TransformGroup, e.GetPosition((IInputElement)sender),
                e.Delta / 1200.0 + 1);
        }

        private void Domousemove(ContentControl img, MouseEventArgs e, SelriLia.src.Utils.ConvertAngleType angle)
        {
            Domousemove(img, e, this.IMG1.RenderTransform as TransformGroup, angle);
        }

        // 缩放状态：当前鼠标操作、缩放记录序号、当前比例、原始大小、旋转角度、背景变换中心
        private MouseInfo imgMouseInfo;
        private int nowTransIndex = 2;
        private double nowScaleX = 1;
        private double nowScaleY = 1;
        private Size IMG_ORIGIN_SIZE;
        private int angleToSet;
        private double bgTransCenterX = 0.5;
        private double bgTransCenterY = 0.5;

        /// <summary>
        /// 按住左键拖动图片：平移量取自按下时的位置（在父元素 IMG 的坐标中，已含旋转），松开后结束
        /// </summary>
        private void Domousemove(ContentControl img, MouseEventArgs e, TransformGroup group, SelriLia.src.Utils.ConvertAngleType angle)
        {
            if (group == null)
                return;
            // Any move without the left button ends the drag, so the next press records a fresh
            // start point.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                ismoving = false;
                img.Cursor = Cursors.Arrow;
                return;
            }
            Point position = e.GetPosition(IMG);
            TranslateTransform translate = group.Children.OfType<TranslateTransform>().First();
            // The first pressed move only records the start point and the current offset without
            // moving anything, so the picture does not jump.
            if (!ismoving)
            {
                ismoving = true;
                dragStart = position;
                dragStartOffset = new Point(translate.X, translate.Y);
                return;
            }
            // For example, start (50, 50), offset (10, 0) and pointer (80, 40) give X = 40 and Y =
            // -10.
            translate.X = dragStartOffset.X + position.X - dragStart.X;
            translate.Y = dragStartOffset.Y + position.Y - dragStart.Y;
        }

        /// <summary>
        /// 放大后（比例大于 1）才可水平、垂直拖动
        /// </summary>
        private void UpdateMoveStatus()
        {
            isCanHMouseMove = nowScaleX > 1;
            isCanVMouseMove = nowScaleY > 1;
        }

        private void DowheelZoom(TransformGroup group, Point point, double delta)
        {
            // group must be non-null and hold a ScaleTransform, a TranslateTransform and a
            // RotateTransform, or First throws. Casting to float turns products beyond float's
            // range into infinity, so a zoom that would overflow is ignored entirely.
            if (!float.IsInfinity((float)(delta * group.Children.OfType<ScaleTransform>().First<ScaleTransform>().ScaleX)) &&
                !float.IsInfinity((float)(delta * group.Children.OfType<ScaleTransform>().First<ScaleTransform>().ScaleY)))
            {
                double angle = group.Children.OfType<RotateTransform>().First<RotateTransform>().Angle;
                ScaleTransform oldScale = group.Children.OfType<ScaleTransform>().First<ScaleTransform>();
                TranslateTransform oldTranslate = group.Children.OfType<TranslateTransform>().First<TranslateTransform>();
                // WPF applies the children in the order they are added back: scale, then
                // translate, then rotate. Rotation therefore happens last, about the origin, with
                // the angle read above carried over.
                group.Children.Clear();
                ScaleTransform scaleTransform = new ScaleTransform();
                // The new scale builds on the previous one.
                scaleTransform.ScaleX = oldScale.ScaleX * delta;
                scaleTransform.ScaleY = oldScale.ScaleY * delta;
                group.Children.Add(scaleTransform);
                TranslateTransform translateTransform = new TranslateTransform();
                // Zooming about the point keeps it fixed: for example, point.X = 100, an old X of 0
                // and delta = 1.1 give X = -10.
                translateTransform.X = point.X - (point.X - oldTranslate.X) * delta;
                translateTransform.Y = point.Y - (point.Y - oldTranslate.Y) * delta;
                group.Children.Add(translateTransform);
                RotateTransform rotateTransform = new RotateTransform();
                rotateTransform.Angle = angle;
                group.Children.Add(rotateTransform);
                caculateZoomCenter(group);
            }
        }

        private void caculateZoomCenter(TransformGroup group)
        {
            // When nowTransIndex is 2 and MouseList has two or more entries, the stored scale
            // keeps its older value, and the size check below uses that value.
            if (0 >= nowTransIndex || 1 >= MouseList.Count)
            {
                nowScaleX = group.Children.OfType<ScaleTransform>().First<ScaleTransform>().ScaleX;
                nowScaleY = group.Children.OfType<ScaleTransform>().First<ScaleTransform>().ScaleY;
            }

            // 当图片缩小至1倍时，自动更改状态以及缩小比例
            if (0 >= this.IMG.Width || 0 >= this.IMG.Height || (IMG.Width * nowScaleX) < IMG_ORIGIN_SIZE.Width || (IMG.Height * nowScaleY) < IMG_ORIGIN_SIZE.Height)
            {
                // RevertZoom resets IMG1. The lines below force the passed group's scale, which
                // may belong to IMG, back to 1 and keep its translation.
                RevertZoom();
                group.Children.OfType<ScaleTransform>().First<ScaleTransform>().ScaleX = 1;
                group.Children.OfType<ScaleTransform>().First<ScaleTransform>().ScaleY = 1;
            }

            UpdateZoomBtn();
        }

        private void UpdateZoomBtn()
        {

        }

        private void RevertZoom()
        {
            this.imgMouseInfo = new MouseInfo();
            this.imgMouseInfo.Sender = this.IMG1;
            // Replaces IMG1's whole transform with identity scale, translate and rotate, dropping
            // any pan and zoom.
            this.IMG1.RenderTransform = new TransformGroup()
            {
                Children =
                  {
                    new ScaleTransform(),
                    new TranslateTransform(),
                    new RotateTransform()
                  }
            };
            TransformGroup renderTransform = this.IMG1.RenderTransform as TransformGroup;
            this.IMG1.Width /= this.IMG1.RenderTransform.Value.M11;
            this.IMG1.Height /= this.IMG1.RenderTransform.Value.M22;
            this.imgMouseInfo.Angle = 0;
            nowTransIndex = 2;
            // The scale is 1 again before the zoom below checks it, so a kept smaller scale does
            // not bring the check back here.
            nowScaleX = 1;
            nowScaleY = 1;
            // A zoom by 1.0 about the origin leaves the new transform as it is, but runs
            // caculateZoomCenter again on it.
            DowheelZoom(renderTransform, new Point(0.0, 0.0), 1.0);
            if (tip != null) tip.IsOpen = false;
        }

        /// <summary>
        /// Resets IMG1 and IMG to identity and turns the border upright. Also drops IMG1's
        /// MouseList record and clears the colour and background-centre state.
        /// </summary>
        private void RevertAngle(ConvertAngleType angle)
        {
            imgMouseInfo = new MouseInfo();
            imgMouseInfo.Angle = 0;
            imgMouseInfo.Sender = this.IMG1;
            this.IMG1.RenderTransform = new TransformGroup()
            {
                Children =
                  {
                    new ScaleTransform(),
                    new TranslateTransform(),
                    new RotateTransform()
                  }
            };

            // The zoom buttons scale IMG, so the next picture starts from its identity transform too.
            this.IMG.RenderTransform = new TransformGroup { Children = { new ScaleTransform(), new TranslateTransform(), new RotateTransform() } };

            this.docImgBorder.RenderTransform = new RotateTransform(imgMouseInfo.Angle);
            TransformGroup renderTransform = this.IMG1.RenderTransform as TransformGroup;
            this.IMG1.Width /= this.IMG1.RenderTransform.Value.M11;
            this.IMG1.Height /= this.IMG1.RenderTransform.Value.M22;
            angleToSet = 0;
            nowTransIndex = 2;
            // When no record exists, FirstOrDefault gives null, and List.Remove(null) then removes
            // nothing.
            MouseList.Remove(MouseList.FirstOrDefault(p=>p.Sender==imgMouseInfo.Sender));
            DowheelZoom(renderTransform, new Point(0.0, 0.0), 1.0);
            // The magnify button is enabled again for the next picture.
            this.MagnifyPicBtn.IsEnabled = true;
            bgTransCenterX = 0.5;
            bgTransCenterY = 0.5;
            isSetColor = false;       
            // The size check runs once more after the state above is reset.
            caculateZoomCenter(renderTransform);
            // tip is closed only when it exists.
            if (tip != null) tip.IsOpen = false;
        }

        private void MagnifyPic_Click(object sender, RoutedEventArgs e)
        {
            nowTransIndex = 2;
            // Zooms IMG in by 10% about its top-left corner (0, 0).
            DowheelZoom(this.IMG.RenderTransform as TransformGroup, new Point(0.0, 0.0), 1.1);
        }

        private void NarrowPic_Click(object sender, RoutedEventArgs e)
        {
            nowTransIndex = 2;
            // A 0.9 step that leaves IMG below its original size snaps its scale back to 1 in
            // caculateZoomCenter.
            DowheelZoom(this.IMG.RenderTransform as TransformGroup, new Point(0.0, 0.0), 0.9);
        }

        private void PicTurnLeft_Click(object sender, RoutedEventArgs e)
        {
                // Every left turn sets the stack panel to vertical; turning right leaves its
                // orientation unchanged.
                docStackPanel.Orientation = Orientation.Vertical;
                // 向左旋转 90 度：角度序号减一（ANGLE_0..ANGLE_270），图片按序号 × 90 度旋转
                Target.angle = (ConvertAngleType)(((int)Target.angle + 3) % 4);
                (this.IMG.RenderTransform as TransformGroup).Children.OfType<RotateTransform>().First().Angle = (int)Target.angle * 90;

        }

        private void PicTurnRight_Click(object sender, RoutedEventArgs e)
        {
            // 向右旋转 90 度：角度序号加一
            Target.angle = (ConvertAngleType)(((int)Target.angle + 1) % 4);
            (this.IMG.RenderTransform as TransformGroup).Children.OfType<RotateTransform>().First().Angle = (int)Target.angle * 90;
        }
    }
}
