namespace SelriLia.Enum
{
    /// <summary>
    /// Kind of note to sign, as the signing message's noteType numbers it: 1 the record, 2 the
    /// agreement.
    /// </summary>
    public enum MediationNoteType
    {
        Record = 1,
        Agreement = 2
    }
}
