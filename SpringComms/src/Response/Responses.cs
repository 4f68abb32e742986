/*
 * Defines reply packets and the handlers that act on them. ResponseHandler converts each handler
 * to a RequestProcessed callback, so SendRequest can take one directly. The session handler
 * reports a session only when the echoed key matches the one it holds. The login handler stores
 * the returned account id and tells listeners of success or failure. The message box check
 * handlers pass any received packages to SpringCommManager for confirmation.
 */
using System.Collections.Generic;
using Spring.Comms.Core;
using Spring.Comms.Request;
using Spring.Comms.TCP;

namespace Spring.Comms.Response
{
    public class SessionResponse : DataPacket
    {
        public string SCOMMKEY;
    }

    public class LoginResponse : DataPacket
    {
        public string ATOK;
        public string PIXID;
    }

    public class Sub_LoginResponse : LoginResponse
    {
    }

    public class IAP_GoogleCheckResponse : DataPacket
    {
        public bool s;
    }

    public class IAP_AmazonCheckResponse : IAP_GoogleCheckResponse
    {
    }

    public class IAP_IOSCheckResponse : IAP_GoogleCheckResponse
    {
    }

    public class Get_GameRegionVersionResponse : DataPacket
    {
        public string RC;
    }

    public class GetPixIDResponse : DataPacket
    {
        public string PID;
    }

    public class CheckPixBoxInboxResponse : DataPacket
    {
        public List<PixPackage> MSGRec = new List<PixPackage>();
    }

    public class CheckPixBoxOutboxResponse : CheckPixBoxInboxResponse
    {
    }

    public class ConfirmPixBoxInboxResponse : DataPacket
    {
        public bool s;
    }

    public class ConfirmPixBoxOutboxResponse : ConfirmPixBoxInboxResponse
    {
    }

    public class SendPixBoxPackageResponse : DataPacket
    {
        public bool s;
    }

    public class SessionResponseHandler : ResponseHandler
    {
        private SpringCommManager mManager;
        /// <summary>
        /// Set by the caller to the key sent in the Session request before the reply arrives; a
        /// reply with a different key is refused.
        /// </summary>
        public string SCOMMKEY;

        public SessionResponseHandler(SpringCommManager inManager)
        {
            mManager = inManager;
        }

        public override void Process(object inResponse)
        {
            // An ErrorDataPacket fails the as-cast, so a not-connected answer also ends in the
            // refusal branch.
            SessionResponse sr = inResponse as SessionResponse;
            if ((sr != null) && (sr.SCOMMKEY == SCOMMKEY))
                mManager.TCPSocketInterManager.Raise(i => i.SessionConnected());
            else
                Logger.Log("Session", "session refused");
        }
    }

    public class LoginResponseHandler : ResponseHandler
    {
        private SpringCommManager mManager;

        public LoginResponseHandler(SpringCommManager inManager)
        {
            mManager = inManager;
        }

        public override void Process(object inResponse)
        {
            LoginResponse lr = inResponse as LoginResponse;
            if (lr != null)
            {
                // Stored before the listeners run, so they can already read the id.
                mManager.mSelvanexID = lr.PIXID;
                mManager.TCPSocketInterManager.Raise(i => i.LoginSucceded(lr));
            }
            else
            {
                // Any reply that is not a LoginResponse arrives here; if it is not an
                // ErrorDataPacket either, listeners receive null.
                ErrorDataPacket edp = inResponse as ErrorDataPacket;
                mManager.TCPSocketInterManager.Raise(i => i.LoginFailed(edp));
            }
        }
    }

    public class CheckPixBoxInboxResponseHandler : ResponseHandler
    {
        public override void Process(object inResponse)
        {
            CheckPixBoxInboxResponse r = inResponse as CheckPixBoxInboxResponse;
            // An empty list means nothing to confirm, so ConfirmPackage is not called.
            if ((r != null) && (r.MSGRec.Count > 0))
                SpringCommManager.Singleton.ConfirmPackage(r.MSGRec);
        }
    }

    public class CheckPixBoxOutboxResponseHandler : ResponseHandler
    {
        public override void Process(object inResponse)
        {
            // The as-cast succeeds only for the outbox reply type, because that type derives from
            // the inbox one and not the reverse.
            CheckPixBoxOutboxResponse r = inResponse as CheckPixBoxOutboxResponse;
            if ((r != null) && (r.MSGRec.Count > 0))
                SpringCommManager.Singleton.ConfirmOutbox(r.MSGRec);
        }
    }

    public class ConfirmPixBoxInboxResponseHandler : ResponseHandler
    {
        public override void Process(object inResponse)
        {
            if (inResponse is ErrorDataPacket)
                Logger.Log("PixBox", "inbox confirm failed");
        }
    }

    /// <summary>
    /// Inherits the inbox handler unchanged, so outbox confirm failures are logged under the same
    /// message.
    /// </summary>
    public class ConfirmPixBoxOutboxResponseHandler : ConfirmPixBoxInboxResponseHandler
    {
    }
}
