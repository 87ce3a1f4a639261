/*
 * Audit states for a listed file, with None as the default.
 */
namespace SelriLia.FileList
{
    public enum FileAuditState
    {
        None,
        Auditing,
        Audited,
        Unaudited
    }
}
