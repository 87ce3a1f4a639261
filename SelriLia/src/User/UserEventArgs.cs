/*
 * Pairs a user id, which starts as null, with a UserEventType.
 */
namespace SelriLia.User
{
    class UserEventArgs
    {
        public string userId = null;
        public UserEventType type;
    }
}
