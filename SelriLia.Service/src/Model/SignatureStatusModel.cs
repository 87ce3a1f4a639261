/*
 * Batch signing status from GetSignatureStatus.
 */
namespace SelriLia.Service.Model
{
    public class SignatureStatusModel
    {
        /// <summary>
        /// 签名状态(0：签名中、1：签名已确认)
        /// </summary>
        public int Status
        {
            get;
            set;
        }
    }
}
