/*
 * Evidence file entry returned by UpdateEvidenceFileList, bound by Newtonsoft through its public
 * field names. Strings default to empty and numbers to zero when a key is missing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelriLia.Service.Model
{
    public class JsonEvidenceFileInfo
    {
        public String stlb = "";
        public String groupId = "";
        public String memberId = "";
        public string name = "";
        public string suffix = "";
        public uint ascription = 0;
        public string status = "";
        public String originalFileUrl = "";
        public String basicFileUrl = "";
        public String storageId = "";
        public String uploadFileId = "";
        public String process = "";
        public long time = 0;
        public uint source = 0;
        public String uploadName = "";

        public String wjbs = "";
        public int wjlx = 0;
        public String uploader = "";
        public String authorizeStatus = "";

        /// <summary>
        /// Pre-created so a file with no images yields an empty list.
        /// </summary>
        public List<JsonEvidenceImageInfo> images = new List<JsonEvidenceImageInfo>();
        /// <summary>
        /// No initializer, so this stays null when the response lacks it.
        /// </summary>
        public String type;
    }

    /// <summary>
    /// Page image with unsigned index and URL.
    /// </summary>
    public class JsonEvidenceImageInfo
    {
        public uint index = 0;
        public string url = "";
    }
}
