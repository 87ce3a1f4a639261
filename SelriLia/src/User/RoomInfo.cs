using System.Collections.Generic;

namespace SelriLia.User
{
    /// <summary>
    /// Attributes of the hearing room by key (RoomTishi1, RoomZhixing, ...), as UserManager.isAttestor
    /// reads them. Nothing in this version sets any yet.
    /// </summary>
    internal class RoomInfo
    {
        private static readonly RoomInfo _instance = new RoomInfo();
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>();

        public static RoomInfo GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Null for a key that was never set, so no title or name matches it.
        /// </summary>
        public string GetAttributeInfo(string key)
        {
            string value;
            return attributes.TryGetValue(key, out value) ? value : null;
        }
    }
}
