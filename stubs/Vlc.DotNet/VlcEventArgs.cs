// Stand-in for Vlc.DotNet.Core.VlcEventArgs<T>: the value a player event carries.
namespace Vlc.DotNet.Core
{
    public class VlcEventArgs<T> : System.EventArgs
    {
        public VlcEventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }
}
