/*
 * Carries one file-transfer event: its type, byte counts and the caller's Tag.
 */
namespace SelriLia.Http
{
    public class HttpFileEventArgs
    {
        public HttpFileEventType type = HttpFileEventType.OK;

        public long totalBytes = 0;

        public long nowBytes = 0;

        public object Tag = null;
    }

}
