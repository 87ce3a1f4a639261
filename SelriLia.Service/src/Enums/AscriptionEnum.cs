/*
 * Gives the two parties fixed values 1 and 2, starting from 1 rather than 0.
 */
namespace SelriLia.Service.Enums
{
    public enum AscriptionEnum
    {
        Plaintiff = 1,
        Defendant = 2
    }
}
