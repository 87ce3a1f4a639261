/*
 * Classifies file suffixes against one static table that every instance shares; instances hold no
 * state of their own. GetFileType scans that table for a case-insensitive match and returns a new
 * FileInfo built from the first matching entry, or null. GetFileSuffixes and GetAllFileSuffixex
 * return the stored suffixes in table order, with and without a category filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelriLia.FileWrapper
{
    class FileTypeInfo
    {
        public FileInfo GetFileType(string suffix)
        {
            FileInfo type = null;

            for (int i = 0; i < fileInfoArray.Length; i++)
            {
                // Both sides are upper-cased, so ".PDF" matches ".pdf", but the leading dot must
                // be present; a null suffix throws here.
                if (String.Compare(fileInfoArray[i].suffix.ToUpper(), suffix.ToUpper()) == 0)
                {                    
                    // A fresh FileInfo is returned so that callers using its public setters cannot
                    // change the shared table entry.
                    type = new FileInfo(fileInfoArray[i].fileType, fileInfoArray[i].fileCategory, fileInfoArray[i].suffix);
                    break;
                }
            }

            return type;
        }


        /// <summary>
        /// Results follow table order: for FileCategory.Video that is .3gp, .mp4, .avi, .wmv,
        /// .mpeg, .mov, because .mov sits at the end; a category with no entries, such as None,
        /// gives an empty list.
        /// </summary>
        public List<string> GetFileSuffixes(FileCategory fileCategory)
        {
            List<string> suffixes = new List<string>();

            for (int i = 0; i < fileInfoArray.Length; i++)
            {
                if (fileCategory == fileInfoArray[i].fileCategory)
                {
                    suffixes.Add(fileInfoArray[i].suffix);
                }
            }

            return suffixes;
        }

        
        /// <summary>
        /// Returns all 25 table suffixes in table order, each once, as stored with the dot and in
        /// lower case.
        /// </summary>
        public List<string> GetAllFileSuffixex()
        {
            List<string> suffixes = new List<string>();

            for (int i = 0; i < fileInfoArray.Length; i++)
            {
                suffixes.Add(fileInfoArray[i].suffix);
            }

            return suffixes;
        }


        /// <summary>
        /// Every suffix here is distinct, so GetFileType finds at most one entry, and entry order
        /// only decides the order of the suffix lists; a new type needs its dotted suffix and its
        /// category added here.
        /// </summary>
        private static FileInfo[] fileInfoArray =
        {
            //Doc 
            new FileInfo(FileType.Doc, FileCategory.File,".doc"),
            
            //Docx 
	        new FileInfo(FileType.Docx, FileCategory.File,".docx"),
	
	        //Xls 
	        new FileInfo(FileType.Xls, FileCategory.File,".xls"),
	
	        //Xlsx 
	        new FileInfo(FileType.Xlsx, FileCategory.File,".xlsx"),
	
	        //Ppt 
	        new FileInfo(FileType.Ppt, FileCategory.File,".ppt"),
	
	        //Pptx 
	        new FileInfo(FileType.Pptx, FileCategory.File,".pptx"),
	
	        //Txt 
	        new FileInfo(FileType.Txt,FileCategory.File,".txt"),
	
	        //Wps 
	        new FileInfo(FileType.Wps,FileCategory.File,".wps"),
	
	        //Pdf 
	        new FileInfo(FileType.Pdf,FileCategory.File,".pdf"), 
	
	        
	        //////////////music/////////////////// 
	
	        //Mp3 
            new FileInfo(FileType.Mp3,FileCategory.Audio,".mp3"), 
	
	        //Amr 
	        new FileInfo(FileType.Amr,FileCategory.Audio,".amr"), 		
	
	        //Wav 
	        new FileInfo(FileType.Wav,FileCategory.Audio,".wav"), 
	
	        //Ogg 
	        new FileInfo(FileType.Ogg,FileCategory.Audio,".ogg"), 
	
	        
	        //////////////picture////////////////// 
	
	        //Jpg 
	        new FileInfo(FileType.Jpg,FileCategory.Photo,".jpg"), 
	
	        //Jpeg 
            new FileInfo(FileType.Jpeg,FileCategory.Photo,".jpeg"), 
	
	        //Png 
	        new FileInfo(FileType.Png,FileCategory.Photo,".png"), 
	
	        //Bmp 
	        new FileInfo(FileType.Bmp,FileCategory.Photo,".bmp"), 
	
	        
	        //////////////video//////////////////// 
	
	        //3gp 
	        new FileInfo(FileType.Gp3,FileCategory.Video,".3gp"), 
	
            //Mp4 
	        new FileInfo(FileType.Mp4,FileCategory.Video,".mp4"), 
	
	        //Avi 
	        new FileInfo(FileType.Avi,FileCategory.Video,".avi"), 
	
            //Wmv 
	        new FileInfo(FileType.Wmv,FileCategory.Video,".wmv"), 
	
	        //Mpeg 
	        new FileInfo(FileType.Mpeg,FileCategory.Video,".mpeg"), 
	
	        
	        /////////////other///////////////////// 
	
	        //zip 
	        new FileInfo(FileType.Zip,FileCategory.Zip,".zip"), 
	
	        //rar 
	        new FileInfo(FileType.Rar,FileCategory.Zip,".rar"), 

            //mov 
            new FileInfo(FileType.Mov,FileCategory.Video,".mov")
        };


    }
}
