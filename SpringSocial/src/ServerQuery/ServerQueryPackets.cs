/*
 * Field-only packet types that ServerQueryManager fills before Send and reads in its answer
 * callbacks, where a null answer means a server error or no connection and each bool s is the
 * server's yes or no.
 */
using System.Collections.Generic;
using Spring.Comms;

namespace SpringSocial.ServerQuery
{
    // The requests ServerQueryManager sends and the answers it expects. The class name is the
    // packet's name on the wire.

    public class PushToInbox : DataPacket
    {
        /// <summary>
        /// Filled from the oldest pending inbox message: the sender's client account, the
        /// recipient, then type, heading and payload.
        /// </summary>
        public string PIXID;
        public string RECID;
        public string MT;
        public string MH;
        public string MP;
    }

    public class PushToInboxResponse : DataPacket
    {
        public bool s;
    }

    public class Sub_Register : DataPacket
    {
        public SocialType SType;
        public string UID;
        public string ATOK;
        /// <summary>
        /// An empty PIXID means no parent, and a successful answer then makes its PIXID this
        /// player's client account.
        /// </summary>
        public string PIXID;
    }

    public class Get_SubAccount : DataPacket
    {
        public string PIXID;
        public SocialType SType;
    }

    public class Get_SubAccountResponse : DataPacket
    {
        public string UID;
        public string ATOK;
    }

    public class Set_DisplayName : DataPacket
    {
        public string PIXID;
        public string NAME;
    }

    public class Set_DisplayNameResponse : DataPacket
    {
        public bool s;
    }

    public class Get_DisplayName : DataPacket
    {
        public string PIXID;
    }

    public class Get_DisplayNameResponse : DataPacket
    {
        public string NAME;
    }

    public class Get_PixBoxMessages : DataPacket
    {
        public string PIXID;
        /// <summary>
        /// A copy of the consumed IDs, so the caller's list can change while the request is out.
        /// </summary>
        public List<string> SKIP;
    }

    public class PixBoxMessage
    {
        public string UID;
        public string SID;
        public string MT;
        public string MH;
        public string MP;
    }

    public class Get_PixBoxMessagesResponse : DataPacket
    {
        public List<PixBoxMessage> MSGS = new List<PixBoxMessage>();
    }

    public class Resolve_GhostConflict : DataPacket
    {
        public string LOCAL;
        public string SERVER;
        public string FCODE;
    }

    public class Resolve_GhostConflictResponse : DataPacket
    {
        /// <summary>
        /// False, like no answer at all, raises AccountConflictStatus.GhostRetryCounter.
        /// </summary>
        public bool s;
    }
}
