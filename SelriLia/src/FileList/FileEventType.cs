/*
 * Kinds of file-list events; the last two report the initial load.
 */
namespace SelriLia.FileList
{
    public enum FileEventType
    {
        None,
        FileUpdate,
        FileInvalidate,
        FilePublic,
        FileRename,
        FileDelete,
        FileListInitOk,
        FileListInitError
    }
}
