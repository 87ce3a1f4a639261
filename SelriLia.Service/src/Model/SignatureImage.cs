/*
 * One entry from GetSignatureList. recordType is the same kind of value DeleteSignatureList takes
 * with a group id; order is the only numeric field.
 */
using System;

namespace SelriLia.Service.Model
{
    public class SignatureImage
    {
        public String participantId
        {
            get;
            set;
        }

        public String title
        {
            get;
            set;
        }

        public String recordType
        {
            get;
            set;
        }

        public String signatureImg
        {
            get;
            set;
        }

        public Int32 order
        {
            get;
            set;
        }

        public String guaranteeId
        {
            get;
            set;
        }
    }
}
