namespace SelriLia.Http
{
    public enum HttpEvidenceFileTaskType
    {
        DOWN_FILE,
        UP_FILE
    }

    public enum HttpFileTaskType
    {
        DOWN_FILE
    }

    public enum HttpFileEventType
    {
        OK
    }
}
