/*
 * Call connection states and error codes, plus a delegate type that receives one of each together.
 */
namespace SelriLia.Platform
{
    public enum PlatformCallState
    {
        Idle,
        Connected,
        Disconnected,
        Connecting
    }

    public enum PlatformError
    {
        None,
        NetworkError
    }

    public delegate void CallStateDelegate(PlatformCallState callState, PlatformError error);
}
