using Spring.Comms;

namespace SpringSocial.ServerQuery.SubAccounts
{
    /// <summary>
    /// The server's answer to Sub_Register: whether it took the account, and the client account ID
    /// it is now linked to.
    /// </summary>
    public class SubAccountServerResponse : DataPacket
    {
        public bool s;
        public string PIXID;
    }
}
