using System.Collections.Generic;

namespace SelriLia.MessageBus
{
    class MessageBus
    {
        public delegate void MessageHandler(MessageArgs args);

        /// <summary>
        /// Listeners are grouped by their type value.
        /// </summary>
        List<MessageListener> listListener;

        /**
         * Singleton 
         */
        private static volatile MessageBus _instance;
        /// <summary>
        /// Guards the one-time creation of the volatile singleton instance.
        /// </summary>
        private static readonly object _lockHelper;
    }
}
