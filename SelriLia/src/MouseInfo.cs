using System.Windows.Input;

namespace SelriLia
{
    /// <summary>
    /// 证据图片上的一次鼠标操作（缩放、拖动）；同一发送者视为同一条
    /// </summary>
    public class MouseInfo
    {
        public object Sender { get; set; }

        public MouseEventArgs MouseArgs { get; set; }

        public MouseWheelEventArgs MouseWheelArgs { get; set; }

        public int Angle { get; set; }

        public override bool Equals(object obj)
        {
            return obj is MouseInfo other && Equals(Sender, other.Sender);
        }

        public override int GetHashCode()
        {
            return Sender == null ? 0 : Sender.GetHashCode();
        }
    }
}
