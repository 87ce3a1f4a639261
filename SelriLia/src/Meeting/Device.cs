/*
 * Holds a device's name and an integer code for its type.
 */
namespace SelriLia.Meeting
{
    public class Device
    {
        public string name;
        public int type; //1 麦克风，2 摄像头，4 屏幕共享
        public Device()
        {
        }
    }
}
