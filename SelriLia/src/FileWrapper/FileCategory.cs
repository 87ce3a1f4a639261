/*
 * Broad groups of file kinds, with None as the zero value.
 */
namespace SelriLia.FileWrapper
{
    public enum FileCategory
    {
        None,
        File,
        Video,
        Audio,
        Photo,
        Zip
    }
}
