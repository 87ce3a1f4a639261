/*
 * Meeting lifecycle states. The explicit 5 on OutOfData equals its implicit position.
 */
namespace SelriLia.Enum
{
    public enum MeetingState
    {
        Idle,
        Start,
        Pause,
        Stop,
        End,
        OutOfData = 5
    }
}
