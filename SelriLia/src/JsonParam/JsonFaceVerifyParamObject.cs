using System;

namespace SelriLia.JsonParam
{
    class JsonFaceVerifyParamObject
    {
        /// <summary>
        /// Field names are the JSON keys exactly as written, including their case.
        /// </summary>
        public String appID;
        public String sequenceKey;
        public String idCardNo;
        public String img;
        public String name;
    }
}
