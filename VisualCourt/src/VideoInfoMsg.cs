/*
 * Envelope for each JSON message exchanged with the service: a code and a body whose type depends
 * on the message.
 */
namespace VisualCourt
{
    public class VideoInfoMsg<T>
    {
        public MsgType Code { get; set; }
        public T Body { get; set; }
    }
}
