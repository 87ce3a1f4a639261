namespace SelriLia.Enum
{
    /// <summary>
    /// 证据归属（003 自己比较和强转的取值：被告 0，原告 2；002 的 AscriptionEnum 另有取值，按名称对应）
    /// </summary>
    public enum AscriptionType
    {
        Defendant = 0,
        Plaintiff = 2,
        Share = 3,
        DeskShare = 4
    }
}
