/*
 * Pairs a dotted file suffix with its FileType and FileCategory. The only usable constructor sets
 * all three, because the parameterless one is private.
 */
namespace SelriLia.FileWrapper
{
    class FileInfo
    {
        public FileType fileType
        {
            get;
            set;
        }

        public FileCategory fileCategory
        {
            get;
            set;
        }

        public string suffix
        {
            get;
            set;
        }

        #region
        private FileInfo()
        {
        }

        public FileInfo(FileType fileType, FileCategory fileCategory, string suffix)
        {
            this.suffix = suffix;
            this.fileType = fileType;
            this.fileCategory = fileCategory;
        }
        #endregion

    }
}
