/*
 * Names the two token kinds, with implicit values 0 and 1.
 */
namespace SelriLia.Service.Enums
{
    public enum TokenType
    {
        ClientToken, // client_token
        PasswordToken // password_token
    }
}
