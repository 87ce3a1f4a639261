namespace SelriLia.Security
{
    /// <summary>
    /// 信令数据加密方式
    /// </summary>
    public enum EncryptType
    {
        Opt_Zlib,
        AES
    }
}
