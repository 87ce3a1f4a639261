// Out of the build (see README): members of another version's MeetingListManager that nothing
// calls and that need absent types (MessageArgs).
using System.Collections.Generic;

namespace SelriLia.MeetingList
{
    internal partial class MeetingListManager
    {
        private delegate void MessageHandler(MessageArgs e);
        private Dictionary<int, MessageHandler> MsgHandlers;
    }
}
