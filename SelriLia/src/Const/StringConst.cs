/*
 * Holds string constants for the evidence file dialog's title and for the labels shown over a
 * muted video view, including separate labels for attestors.
 */
namespace SelriLia.Const
{
    class StringConst
    {
        public const string OpendialogTitle = "请选择证据文件";
        public const string VideomuteLabel1 = "单方调解中";
        public const string VideomuteLabel2 = "请勿退出房间";
        public const string VideomutePause = "庭审休庭中";
        public const string VideomuteAttestorLabel1 = "庭审进行中";
        public const string VideomuteAttestorLabel2 = "请等待传唤";
        public const string VideomuteAttestorLabel3 = "请等待传唤";
    }
}
