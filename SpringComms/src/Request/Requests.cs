/*
 * Defines the request packets the client sends: session start, login and sub-account login, store
 * purchase checks, region version lookup, account id lookup, and the message box's check, confirm
 * and send requests.
 */
using System;
using System.Collections.Generic;

namespace Spring.Comms.Request
{
    public class Session : DataPacket
    {
        public string SCOMMKEY;

        /// <summary>
        /// Returns 32 hex digits with no dashes, since the "N" format drops them, and a new value
        /// on each call.
        /// </summary>
        public string GenerateSessionUID()
        {
            return Guid.NewGuid().ToString("N");
        }
    }

    public class Login : DataPacket
    {
        public string PIXID;
        public string ATokenID;
        public bool SubAcc;
        public string SubAccID;
        public string REG;
        public SocialType SType;
    }

    public class Sub_Login : Login
    {
    }

    public class IAP_GoogleCheck : DataPacket
    {
    }

    public class IAP_AmazonCheck : DataPacket
    {
    }

    public class IAP_IOSCheck : DataPacket
    {
    }

    public class Get_GameRegionVersion : DataPacket
    {
        public string GC;
        public string RC;
    }

    public class GetPixID : DataPacket
    {
        public string PID;
        public string ATokenID;
    }

    public class PixPackage
    {
        public string UID;
        public string DATA;
    }

    public class ConfirmPixBoxInbox : DataPacket
    {
        public string PID;
        public List<PixPackage> MSGRec;
    }

    public class CheckPixBoxInbox : DataPacket
    {
        public string PID;
    }

    /// <summary>
    /// The outbox variants reuse the inbox fields; only the type name, sent as the frame's T, tells
    /// them apart.
    /// </summary>
    public class ConfirmPixBoxOutbox : ConfirmPixBoxInbox
    {
    }

    public class CheckPixBoxOutbox : CheckPixBoxInbox
    {
    }

    public class SendPixBoxPackage : DataPacket
    {
        public PixPackage PPCKG;
        public List<string> RECID;
    }
}
