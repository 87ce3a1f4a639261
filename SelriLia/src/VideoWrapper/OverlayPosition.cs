using System.Windows;

namespace SelriLia.VideoWrapper
{
    /// <summary>
    /// Places an overlay window (mute notices, name labels) over its placement target, or over the
    /// parent window when no target is set: the offsets count from the edge the alignment names,
    /// and the size is w x h where given.
    /// </summary>
    internal static class OverlayPosition
    {
        public static void Update(Window overlay, UIElement placementTarget, Window parent, int offsetX, int offsetY, int w, int h, HorizontalAlignment ha, VerticalAlignment va)
        {
            UIElement target = placementTarget ?? parent;
            PresentationSource source = target == null ? null : PresentationSource.FromVisual(target);
            if (source == null)
            {
                // Not on screen yet, so there is no position to follow.
                return;
            }
            Point origin = source.CompositionTarget.TransformFromDevice.Transform(target.PointToScreen(new Point(0, 0)));
            if (w > 0)
            {
                overlay.Width = w;
            }
            if (h > 0)
            {
                overlay.Height = h;
            }
            double width = w > 0 ? w : overlay.ActualWidth;
            double height = h > 0 ? h : overlay.ActualHeight;
            Size area = target.RenderSize;
            overlay.Left = origin.X + (ha == HorizontalAlignment.Right ? area.Width - width - offsetX
                : ha == HorizontalAlignment.Center ? (area.Width - width) / 2 + offsetX : offsetX);
            overlay.Top = origin.Y + (va == VerticalAlignment.Bottom ? area.Height - height - offsetY
                : va == VerticalAlignment.Center ? (area.Height - height) / 2 + offsetY : offsetY);
        }
    }
}
