using System.Collections.Generic;

namespace SelriLia.JsonParam
{
    /// <summary>
    /// 批注线条（POST_MARK 406）：坐标为文件宽高的百分比
    /// </summary>
    class JsonSocketMarkPosParam : JsonParamObject
    {
        public string memberId;
        public bool JudgeAssistant;
        public List<JsonSocketMarkPos> Points;
        public JsonSocketFileMark target;
    }

    /// <summary>
    /// 清除批注（POST_CLEAR_MARK 407）：ClearMode 0 删除一条，1 清空全部
    /// </summary>
    class JsonSocketCommentClearParam : JsonParamObject
    {
        public string memberId;
        public uint ClearMode;
        public JsonSocketFileMark target;
    }

    /// <summary>
    /// 批注/共享申请的回复（REPLY_MARK_APPLY 404，REPLY_SHARE_APPLY 0x2016）
    /// </summary>
    class JsonSocketCommentResParam : JsonParamObject
    {
        public JsonSocketCommentEmpowermentParam empowerment;
    }

    /// <summary>
    /// 证据上传请求参数（上传任务使用）
    /// </summary>
    class UploadEvidenceFileParamObject : JsonParamObject
    {
    }
}
