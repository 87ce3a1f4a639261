/*
 * Declares the data shapes for evidence exchanges: authorization action parameters and their
 * result, uploaded evidence file records with page images, and file list payloads. Response types
 * derive from JsonParser or JsonParserObject and carry their payload in a Data member, either a
 * single record or a list. Several ParseObject overrides only call the base implementation, so
 * parsing behaviour comes entirely from the base classes. Several parameter types are empty
 * subclasses that add no fields.
 */
using System;
using System.Collections.Generic;
using SelriLia.JsonParam;

namespace SelriLia.JsonParser
{
    ////////////////////////以下是证据交互//////////////////////////
    ////////////////////////查看证据//////////////////////////
    class JsonEvidenceParamObject
    {
    }

    /// <summary>
    /// Request parameters for answering an authorization; its response payload,
    /// JsonEvidenceActionRes, also carries an empowermentId.
    /// </summary>
    class EvidenceActionEmpowermentParamObject
    {
        public string empowermentId;//授权id
        public bool agree; //授权状态
    }

    class JsonEvidenceActionRes
    {
        public string empowermentId;
    }

    class JsonEvidenceActionResObject : JsonParser
    {
        public JsonEvidenceActionRes Data;

        /// <summary>
        /// Takes over the other object's Data by reference, so both objects then share the same
        /// JsonEvidenceActionRes instance rather than separate copies.
        /// </summary>
        private void Copy(JsonEvidenceActionResObject obj)
        {
            Data = obj.Data;
        }
    }

    /////////////////////////证据发送标记状态/////////////////////////
    class JsonEvidencePostMarkResObject : JsonParser
    {
        /// <summary>
        /// Uses the same payload type as JsonEvidenceActionResObject, so a mark response is read as
        /// just an empowermentId.
        /// </summary>
        public JsonEvidenceActionRes Data;

        public override bool ParseObject(String strJson)
        {
            return base.ParseObject(strJson);
        }
    }
    /////////////////////////文档处理类/////////////////////////
    class JsonFileParser
    {

    }

    //文件上传通知参数
    class JsonUploadFileObject : JsonParserObject
    {
        public override bool ParseObject(String strJson)
        {
            return base.ParseObject(strJson);
        }
    }

    //证据图片
    class JsonEvidenceImageInfo
    {
        public uint index;
        public string url;

        /// <summary>
        /// Starts index at 0 and url at an empty string, so an instance built here has a non-null
        /// url even if nothing assigns it later.
        /// </summary>
        public JsonEvidenceImageInfo()
        {
            index = 0;
            url = "";
        }
    }

    //证据文件信息
    class JsonEvidenceFileInfo : JsonParamObject
    {
        public string groupId;//对应历史id
        public string memberId;
        public string name;//文件名
        public string fileName;//文件上传名
        public string suffix;
        public uint ascription;
        public string process { get; set; }
        public string status;
        public long time { get; set; }
        public uint source { get; set; }//接口上没有这个字段
        public string uploadFileId { get; set; }
        public string originalFileUrl;//上传原始文件url
        public string basicFileUrl { get; set; }//处理后文件(pdf)url
        public string storageId;//文件转pdf id(图片时转化为pdf)
        public string CaseName;//cn

        public string Content;//对应的文字内容
        /// <summary>
        /// Page images of the evidence, each tagged with its own index and url.
        /// </summary>
        public List<JsonEvidenceImageInfo> images;
        /// <summary>
        /// 上传平台：1 为安卓端上传（不进入待阅读列表）
        /// </summary>
        public int platformFlag;
    }

    /// <summary>
    /// Response holding a list of evidence file records, unlike JsonEvidenceUploadSimpleFileObject
    /// below, which holds a single record.
    /// </summary>
    class JsonEvidenceUploadFileObject : JsonParser
    {
        public List<JsonEvidenceFileInfo> Data;

        public override bool ParseObject(String strJson)
        {
            return base.ParseObject(strJson);
        }
    }

    class JsonEvidenceUploadSimpleFileObject : JsonParser
    {
        public JsonEvidenceFileInfo Data;
    }

    //删除文件参数
    class JsonDeleteFileObject : JsonParserObject
    {

        public override bool ParseObject(String strJson)
        {
            return base.ParseObject(strJson);
        }
    }

    //申请公开参数
    class JsonPublicFileObject : JsonParserObject
    {

    }

    //重命名文件参数
    class JsonRenameFileObject : JsonParserObject
    {

    }

    //作废文件
    class JsonInvalidateFileObject : JsonParserObject
    {

    }

    class JsonFileInfo
    {
        public string fileId;
        public string changedFileName;
        public string originalFileName;
        public string suffix;
        public uint fileSize;
        public string uploaderId;
        public string uploaderName;
        public long uploadTime;
        public string downloadUrl;
        public string status;
    }

    //历史证据列表
    class JsonFileListData
    {
        /// <summary>
        /// Shared list payload of the uploaded, approving and permitted file responses below.
        /// </summary>
        public List<JsonFileInfo> fileList;
    }
    class JsonLoadUploadedFilesObject : JsonParserObject
    {
        public JsonFileListData Data;
    }

    //待审核证据
    class JsonLoadApprovingFilesObject : JsonParserObject
    {
        public JsonFileListData Data;
        /// <summary>
        /// Shares obj.Data by reference instead of copying the list, so later changes to that list
        /// are visible through both objects.
        /// </summary>
        private void Copy(JsonLoadApprovingFilesObject obj)
        {
            Data = obj.Data;
        }

        public override bool ParseObject(String strJson)
        {
            return base.ParseObject(strJson);
        }
    }

    class JsonLoadPermittedFiles : JsonParserObject
    {
        public JsonFileListData Data;
        private void Copy(JsonLoadPermittedFiles obj)
        {
            Data = obj.Data;
        }
    }

}
