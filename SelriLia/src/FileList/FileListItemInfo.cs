/*
 * Holds one file entry's metadata as public fields and fills in its audit state and type
 * classification from raw strings. SetFileStatus maps the server's status text onto FileAuditState
 * and reports whether the text was known. SetFileTypeInfo looks the suffix up in the shared
 * FileTypeInfo table. It copies type and category from the matching entry, or returns false on a
 * miss.
 */
using System;

namespace SelriLia.FileList
{
    #region FileListItemInfo
    public class FileListItemInfo
    {
        public string fileId = "";

        public string fileName = "";

        public string fileSuffix = "";

        public string fileUsedName = "";

        public FileAuditState fileStatus = FileAuditState.None;

        public uint fileSize = 0;

        public Int64 fileUploadTime = 0;

        public string fileDownloadUrl = "";

        public string fileUploaderId = "";

        public string fileUploaderName = "";

        public FileWrapper.FileType fileType = FileWrapper.FileType.None;

        public FileWrapper.FileCategory fileCategory = FileWrapper.FileCategory.None;

        public bool SetFileStatus(string status)
        {
            //审核状态是字符串，需要对其进行转换
            if (String.Compare("approving", status) == 0)
                fileStatus = FileAuditState.Auditing;
            else if (String.Compare("approved", status) == 0)
                fileStatus = FileAuditState.Audited;
            else if (String.Compare("disapproved", status) == 0)
                fileStatus = FileAuditState.Unaudited;
            else
            {
                // Any other text lands here and overwrites the previous status with None,
                // including null and different casing such as "Approved", because the compare is
                // case-sensitive.
                fileStatus = FileAuditState.None;

                return false;
            }

            return true;
        }

        public bool SetFileTypeInfo(string suffix)
        {
            FileWrapper.FileTypeInfo fileTypeInfo = new FileWrapper.FileTypeInfo();

            FileWrapper.FileInfo info = fileTypeInfo.GetFileType(suffix);

            // The table stores suffixes with their leading dot, so ".pdf" matches and "pdf" yields
            // null; on a miss fileType and fileCategory keep their earlier values, and a null
            // suffix throws inside GetFileType.
            if (info == null)
                return false;

            fileType = info.fileType;
            fileCategory = info.fileCategory;

            return true;

        }

    }
    #endregion

}
