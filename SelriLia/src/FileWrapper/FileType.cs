/*
 * File formats, one member each. None is zero, and later members count up from one in declaration
 * order.
 */
namespace SelriLia.FileWrapper
{
    public enum FileType
    {
        None,
        Doc,
        Docx,
        Xls,
        Xlsx,
        Ppt,
        Pptx,
        Txt,
        Wps,
        Mp3,
        Amr,
        Ogg,
        Wav,
        Jpg,
        Jpeg,
        Png,
        Bmp,
        Pdf,
        Gp3,
        Mp4,
        Avi,
        Wmv,
        Mpeg,
        Zip,
        Rar,
        Mov
    }
}
