/*
 * Provides one client object that connects to the server, opens a session, logs in and then sends
 * typed requests through a RequestManager. The host must call Initialize to create the request
 * manager and pump, then StartConnection, StartSession and a login. After that it calls
 * PumpAndDump repeatedly to drive the queued requests and pushed messages. The callbacks at the
 * end of the class track connection, session and login state and the access token, and most
 * request methods refuse to send until all three hold. MessageTypeStrings converts message-type
 * enum values to and from short header codes by array index.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Security;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Timers;
using Newtonsoft.Json;
using Spring.Comms.Core.PushProcessors;
using Spring.Comms.Core;
using Spring.Comms.Utils;
using Spring.Comms.Request;
using Spring.Comms.Response;
using Spring.Comms.Interface;
using Spring.Comms.Core.Region;
using Spring.Comms.Core.GameEvents;

namespace Spring.Comms
{   
    /// <summary>
    /// Acts as its own SpringTCPSocketInterface listener, so the connection, session and login
    /// callbacks at the end of the class update the fields that gate every request.
    /// </summary>
    public class SpringCommManager: SpringTCPSocketInterface
    {
        /// <summary>
        /// Backing field for Singleton and created on the first read of that property; until then
        /// it is null.
        /// </summary>
        private static SpringCommManager mSpringCommManager;
        /// <summary>
        /// Set by StartSession and reused unchanged by ReconnectSession as the SCOMMKEY of both the
        /// request and its handler.
        /// </summary>
        internal string mSessionID;        
        /// <summary>
        /// Stored by the login calls as soon as a request is sent, replaced by the server's ATOK on
        /// success, and reset to "" on login failure, failed connection or disconnect. It starts as
        /// null rather than "", so before the first login the gate relies on mLoginSucceded being
        /// false.
        /// </summary>
        internal string mSelvanexAToken;        
        internal string mSelvanexID;
        internal int mNumberOfRunningRequest;
        internal int mPixBoxCheckTime = 2000;
        internal bool mSessionConnected;        
        internal bool mLoginSucceded;        
        internal bool mConnected;
        public static string MSGIDEVENTSTART= "!";
        /// <summary>
        /// Reset to SocialType.None when a login fails.
        /// </summary>
        internal SocialType mLoginType = SocialType.None;
        internal Dictionary<SocialType, string> mSocialToID = new Dictionary<SocialType, string>();
        internal Dictionary<SocialType, string> mSocialToATOKEN = new Dictionary<SocialType, string>();

        /// <summary>
        /// Created in the constructor, so it exists even before Initialize runs.
        /// </summary>
        internal TCPSocketInterfaceManager TCPSocketInterManager;
        internal PushProcessorManager PushProcessManager;
        /// <summary>
        /// PumpMgr and CRM stay null until Initialize; StartConnection, ForceDisconnect and
        /// PumpAndDump check both before use.
        /// </summary>
        internal RequestPumpManager PumpMgr;
        internal RequestManager CRM;        
        
        /// <summary>
        /// Built in the constructor from GeneralUserHashKey; GeneralRijinHashKey receives the
        /// 32-byte key that GetRijndael derives from that string.
        /// </summary>
        internal Rijndael GeneralRijin;
        internal byte[] GeneralRijinHashKey;        

        internal Rijndael UserRijin;
        internal byte[] UserRijinHashKey;

        /// <summary>
        /// Declared volatile so a reader on another thread sees the latest string written to these
        /// key fields.
        /// </summary>
        internal volatile string GeneralUserHashKey = "GENERAL_USER_HASH_KEY_PLACEHOLDER";
        internal volatile string GeneralCommunicationKey = "GENERAL_COMMUNICATION_KEY_PLACEHOLDER";

        internal volatile string UserCommunicationHashKey = "USER_COMMUNICATION_HASH_KEY_PLACEHOLDER";
        internal volatile string UserCommunicationKey = "USER_COMMUNICATION_KEY_PLACEHOLDER";
        
        internal volatile string CommunicationHashKey = "";
        internal volatile string USessMod = "";
        internal volatile string USessPubKey = "";

        #region public functions
        /// <summary>
        /// Created lazily on the first read. The constructor is public, so any instance made with
        /// new is separate from this one and registers itself with its own interface manager.
        /// </summary>
        public static SpringCommManager Singleton
        {
            get
            {
                if (mSpringCommManager == null)
                {
                    mSpringCommManager = new SpringCommManager();
                }
                return mSpringCommManager;
            }
        }
        internal RequestPumpManager PumpMGR()
        {
            return PumpMgr;
        }
        public string GetUserSelvanexID()
        {
            return mSelvanexID;
        }
        public bool IsSessionConnected
        {
            get
            {
                return mSessionConnected;
            }
        }

        /// <summary>
        /// Uses the same three conditions as the request methods' gate: non-empty token, successful
        /// login and connected session.
        /// </summary>
        public bool ConnectedToServer
        {
            get
            {
                return ((mSelvanexAToken != "") && (mLoginSucceded) && (mSessionConnected));
            }
        }
        #endregion

        #region public functions

        /// <summary>
        /// Field initializers run before this body, so GeneralUserHashKey already holds its value
        /// when the general cipher is derived from it.
        /// </summary>
        public SpringCommManager()
        {
            TCPSocketInterManager = new TCPSocketInterfaceManager();
            PushProcessManager = new PushProcessorManager();

            // Registers this instance with the interface manager, alongside any listener later
            // added through AddClientSpringComTCPSocketInterface.
            TCPSocketInterManager.AddInterface(this);
            GeneralRijin = StringCipher.GetRijndael(GeneralUserHashKey, ref GeneralRijinHashKey);
        }

        /// <summary>
        /// Safe to call more than once: if either object already exists the call returns and
        /// nothing is replaced. StartSession, the login methods and the request methods use CRM
        /// without a null check, so they need this call to have run first.
        /// </summary>
        public void Initialize()
        {
            if ((CRM != null) || (PumpMgr != null)) return;
            CRM = new RequestManager(this);
            PumpMgr = new RequestPumpManager();
            
        }

        /// <summary>
        /// Does nothing before Initialize. Once initialized, it runs the request pump first and
        /// then the push processor, once per call.
        /// </summary>
        public void PumpAndDump()
        {

            if ((CRM == null) || (PumpMgr == null)) return;
            PumpMgr.ProcessPump();
            PushProcessManager.ProcessPump();
        }

        /// <summary>
        /// Returns false while the manager is uninitialized; otherwise it returns the request
        /// manager's own result for the connection attempt.
        /// </summary>
        public bool StartConnection(string inIP, int inPort)
        {
            if ((CRM == null) || (PumpMgr == null))
                return false;

            return CRM.StartConnection(inIP, inPort);
        }

        /// <summary>
        /// A true result only means the disconnect was passed on to CRM, not that the socket has
        /// closed.
        /// </summary>
        public bool ForceDisconnect()
        {
            if ((CRM == null) || (PumpMgr == null))
                return false;
            CRM.ForceDisconnect();
            return true;
        }

        public void AddClientSpringComTCPSocketInterface(SpringTCPSocketInterface inInterface)
        {
            TCPSocketInterManager.AddInterface(inInterface);
        }

        //default generate inside manager with a new guid
        public void StartSession(string inSessionID = "")
        {

            // With the default empty argument, the Session request generates a new unique id; any
            // other value is used as given. The id is stored in mSessionID so ReconnectSession can
            // send it again later.
            SessionResponseHandler srh = new SessionResponseHandler(this);
            Session r = new Session();
            r.SCOMMKEY = mSessionID;
            if (inSessionID == "")
            {
                mSessionID = r.GenerateSessionUID();
            }
            else
            {
                mSessionID = inSessionID;
            }
            srh.SCOMMKEY = mSessionID;
            r.SCOMMKEY = mSessionID;

            // The final argument is forwarded as the pump flag, in the same position DoRequest
            // uses for inPump.
            CRM.SendRequest<SessionResponse>(r, srh, true);
        }

        /// <summary>
        /// Sends a Session request with the stored id instead of a new one; if StartSession has
        /// never run, that id is still null.
        /// </summary>
        public void ReconnectSession()
        {
            SessionResponseHandler srh = new SessionResponseHandler(this);
            srh.SCOMMKEY = mSessionID;
            Session r = new Session();
            r.SCOMMKEY = mSessionID;

            CRM.SendRequest<SessionResponse>(r, srh, true);
        }

        //Pushed response
        public void Login()
        {
            // Returns silently unless the session is connected. The result arrives through
            // LoginResponseHandler rather than as a return value.
            if (mSessionConnected == false) return;
            String RegionStr = RegionHelper.GetRegionString();
            LoginResponseHandler srh = new LoginResponseHandler(this);
            Login r = new Login();
            r.PIXID = "";
            r.ATokenID = "";
            r.SubAcc = true;
            r.REG = RegionStr;
            CRM.SendRequest<LoginResponse>(r, srh);
        }

        //Pushed response
        public void LoginWithGameAccount(string inGAToken, string inGameAccID, SocialType inType)
        {
            // Like Login, but it sends the caller's token, game-account id and social type. The
            // token is stored right after sending, before any reply, and LoginFailed clears it
            // again.
            if (mSessionConnected == false) return;
            String RegionStr = RegionHelper.GetRegionString();
            LoginResponseHandler srh = new LoginResponseHandler(this);
            Login r = new Login();
            r.ATokenID = inGAToken;
            r.SubAcc = true;
            r.SubAccID = inGameAccID;
            r.REG = RegionStr;
            r.PIXID = "";
            r.SType = inType;
            CRM.SendRequest<LoginResponse>(r, srh);
            mSelvanexAToken = inGAToken;
        }

        /// <summary>
        /// Returns false only when no session is connected; otherwise the Sub_Login request is sent
        /// and true is returned. The reply goes to the caller's callback instead of a
        /// LoginResponseHandler, and here only the token is recorded.
        /// </summary>
        public bool LoginWithSubAccount(string inAToken, SocialType inType, RequestProcessed inRequestProcessed, string inSelvanexID = "", string inSubAccID = "")
        {
            if (mSessionConnected == false) return false;
            String RegionStr = RegionHelper.GetRegionString();

            Sub_Login r = new Sub_Login();
            r.PIXID = inSelvanexID;
            r.ATokenID = inAToken;
            r.SubAcc = true;
            r.SubAccID = inSubAccID;
            r.REG = RegionStr;
            r.SType = inType;
            CRM.SendRequest<Sub_LoginResponse>(r, inRequestProcessed);
            mSelvanexAToken = inAToken;
            return true;
        }

        /// <summary>
        /// Generic path for any request: Res names the response type that CRM decodes. It returns
        /// false without sending while the gate is closed, and true once the request has been
        /// handed to CRM.
        /// </summary>
        public bool DoRequest<Res>(DataPacket inReq, RequestProcessed inRequestProcessed, bool inPump = true)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            CRM.SendRequest<Res>(inReq, inRequestProcessed, inPump);
            return true;
        }

        /// <summary>
        /// The Google, Amazon and iOS receipt checks differ only in their request and response
        /// types. Each one returns false without sending while the gate is closed.
        /// </summary>
        public bool DoGoogleIAPValidation(IAP_GoogleCheck inGCheck, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            CRM.SendRequest<IAP_GoogleCheckResponse>(inGCheck, inRequestProcessed);
            return true;
        }

        public bool DoAmazonIAPValidation(IAP_AmazonCheck inACheck, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            CRM.SendRequest<IAP_AmazonCheckResponse>(inACheck, inRequestProcessed);
            return true;
        }

        public bool DoIOSIAPValidation(IAP_IOSCheck inIOSCheck, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            CRM.SendRequest<IAP_IOSCheckResponse>(inIOSCheck, inRequestProcessed);
            return true;
        }

        /// <summary>
        /// Sends the game code as GC and the region version as RC.
        /// </summary>
        public bool GetGameRegionVersion(string inGameCode, string inRegionVersion, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            Get_GameRegionVersion recRegVer = new Get_GameRegionVersion();
            recRegVer.GC = inGameCode;
            recRegVer.RC = inRegionVersion;
            CRM.SendRequest<Get_GameRegionVersionResponse>(recRegVer, inRequestProcessed);
            return true;
        }

        /// <summary>
        /// Sends the stored mSelvanexID as PID together with the token passed in, not the stored
        /// access token.
        /// </summary>
        public bool GetPixID(string inToken, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;

            GetPixID r = new GetPixID();
            r.PID = mSelvanexID;
            r.ATokenID = inToken;
            CRM.SendRequest<GetPixIDResponse>(r, inRequestProcessed);
            return true;
        }

        [Obsolete("Method from old version of Spring.Comms, added for ZALROREN")]
        public bool ConfirmPackage(List<PixPackage> inPMsg)
        {
            // The reply goes to an internal ConfirmPixBoxInboxResponseHandler, and the caller gets
            // no callback. The true result only means the request was queued.
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            ConfirmPixBoxInboxResponseHandler cpbirh = new ConfirmPixBoxInboxResponseHandler();
            ConfirmPixBoxInbox cpbi = new ConfirmPixBoxInbox();
            cpbi.PID = mSelvanexID;
            cpbi.MSGRec = inPMsg;
            CRM.SendRequest<ConfirmPixBoxInboxResponse>(cpbi, cpbirh);
            return true;
        }

        [Obsolete("Method from old version of Spring.Comms, added for ZALROREN")]
        public void CheckInbox()
        {
            // The gate is the same as for the other requests, but a closed gate gives no signal
            // because the method returns void.
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return;
            CheckPixBoxInboxResponseHandler cpbqrh = new CheckPixBoxInboxResponseHandler();
            CheckPixBoxInbox cpbi = new CheckPixBoxInbox();
            cpbi.PID = mSelvanexID;
            CRM.SendRequest<CheckPixBoxInboxResponse>(cpbi, cpbqrh);
        }

        [Obsolete("Method from old version of Spring.Comms, added for ZALROREN")]
        public bool SendServerProcessedPackage(List<string> inRecipients, PixPackage inMSG, RequestProcessed inRequestProcessed)
        {
            // The recipients list and the package are set on the request as given.
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;

            PixPackage p = new PixPackage();
            SendPixBoxPackage spbp = new SendPixBoxPackage();
            spbp.PPCKG = inMSG;
            spbp.RECID = inRecipients;

            CRM.SendRequest<SendPixBoxPackageResponse>(spbp, inRequestProcessed);

            return true;
        }

        [Obsolete("Method from old version of Spring.Comms, added for ZALROREN")]
        internal void ConfirmOutbox(List<PixPackage> inPMsg)
        {
            // Sends the received messages back with the stored id as PID; the reply goes to an
            // internal handler.
            ConfirmPixBoxOutboxResponseHandler pbh = new ConfirmPixBoxOutboxResponseHandler();
            ConfirmPixBoxOutbox qrs = new ConfirmPixBoxOutbox();
            qrs.PID = mSelvanexID;
            qrs.MSGRec = inPMsg;
            CRM.SendRequest<ConfirmPixBoxOutboxResponse>(qrs, pbh);
        }

        [Obsolete("Method from old version of Spring.Comms, added for ZALROREN")]
        internal void CheckOutbox()
        {
            // Internal counterpart of CheckInbox for the outbox; it returns silently while the
            // gate is closed.
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return;
            CheckPixBoxOutboxResponseHandler pbh = new CheckPixBoxOutboxResponseHandler();
            CheckPixBoxOutbox qrs = new CheckPixBoxOutbox();
            qrs.PID = mSelvanexID;
            CRM.SendRequest<CheckPixBoxOutboxResponse>(qrs, pbh);
        }

        #region GameEvent Methods
        public bool GetEventsLeaderboard(Core.GameEvents.EVENTLEADERBOARDTYPE leaderboardType, string userId, int numberOfEntries, int start, List<string> idsToGet, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;

            return true;
        }
        /// <summary>
        /// Looks up event metadata by the event id, which is sent as ID.
        /// </summary>
        public bool GetEventsMetadata(string eventId, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            Get_GameEventGetEventMetaFromEventID recEventMeta = new Get_GameEventGetEventMetaFromEventID();
            recEventMeta.ID = eventId;
            CRM.SendRequest<Get_GameEventGetEventMetaFromEventID_Response>(recEventMeta, inRequestProcessed);
            return true;
        }
        /// <summary>
        /// Maps the event to EID, the score to SCORE and the user to ID before sending.
        /// </summary>
        public bool SubmitGameEventRequest(string eventId, int score, string userId, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            Set_GameEventSubmitEventRequest recEventMeta = new Set_GameEventSubmitEventRequest();
            recEventMeta.EID = eventId;
            recEventMeta.SCORE = score;
            recEventMeta.ID = userId;
            CRM.SendRequest<Set_GameEventSubmitEventRequest_Response>(recEventMeta, inRequestProcessed);
            return true;
        }
        /// <summary>
        /// Sends the event as EID and the user as ID; the reply is decoded as
        /// Set_GameEventCollectReward_Return.
        /// </summary>
        public bool CollectReward(string eventId, string userId, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            Set_GameEventCollectReward recEventMeta = new Set_GameEventCollectReward();
            recEventMeta.EID = eventId;
            recEventMeta.ID = userId;
            CRM.SendRequest<Set_GameEventCollectReward_Return>(recEventMeta, inRequestProcessed);
            return true;
        }

        /// <summary>
        /// Uses the same EID and ID fields as CollectReward, but with the participation request
        /// type.
        /// </summary>
        public bool ParticipateEventRequest(string eventId, string userId, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            Set_GameEventParticipationRequest recEventMeta = new Set_GameEventParticipationRequest();
            recEventMeta.EID = eventId;
            recEventMeta.ID = userId;
            CRM.SendRequest<Set_GameEventParticipationRequest_Return>(recEventMeta, inRequestProcessed);
            return true;
        }

        /// <summary>
        /// Sends the platform as P and the player's current version as PlayersCurrentVersion.
        /// </summary>
        public bool GetEventsIDFromVersion(Core.GameEvents.EventPlatforms platform, int currentVersion, RequestProcessed inRequestProcessed)
        {
            if ((mSelvanexAToken == "") || (mLoginSucceded == false) || (mSessionConnected == false)) return false;
            Get_GameEventGetAllEventsIDsFromVersion gameEventsGetGameEventIds = new Get_GameEventGetAllEventsIDsFromVersion();
            gameEventsGetGameEventIds.P = platform;
            gameEventsGetGameEventIds.PlayersCurrentVersion = currentVersion;
            CRM.SendRequest<GameEvents_GetGameEventIDsFromCurrentVersion_Response>(gameEventsGetGameEventIds, inRequestProcessed);
            return true;
        }

        #endregion


        #endregion

        #region SpringTCPSocketInterface Implementation

        /// <summary>
        /// Only marks the session as open. Login must still succeed before the gate opens.
        /// </summary>
        void SpringTCPSocketInterface.SessionConnected()
        {
            mSessionConnected = true;
        }

        /// <summary>
        /// Blocks the calling thread for one second, then asks for a new session under a freshly
        /// generated id, because StartSession is called with its empty default.
        /// </summary>
        void SpringTCPSocketInterface.SessionDisconnected()
        {
            System.Threading.Thread.Sleep(1000);
            StartSession();
            mSessionConnected = false;
        }

        /// <summary>
        /// Replaces any token stored when the request was sent with the ATOK value returned by the
        /// server.
        /// </summary>
        void SpringTCPSocketInterface.LoginSucceded(LoginResponse inResponse)
        {
            mLoginSucceded = true;
            mSelvanexAToken = inResponse.ATOK;
        }

        /// <summary>
        /// Clears the login type, token and login flag, so ConnectedToServer and the request gate
        /// report false.
        /// </summary>
        void SpringTCPSocketInterface.LoginFailed(ErrorDataPacket inEDP)
        {
            mLoginType = SocialType.None;
            mSelvanexAToken = "";
            mLoginSucceded = false;
        }

        /// <summary>
        /// Only marks the socket as connected. A session and a login are still needed before
        /// requests are accepted.
        /// </summary>
        void SpringTCPSocketInterface.Connected()
        {
            mConnected = true;
        }

        /// <summary>
        /// Resets all three state flags and the token, so the gate stays closed until a new
        /// connection, session and login have each succeeded.
        /// </summary>
        void SpringTCPSocketInterface.FailedConnection()
        {
            mConnected = false;
            mSessionConnected = false;
            mLoginSucceded = false;
            mSelvanexAToken = "";
        }

        /// <summary>
        /// Performs the same full reset as FailedConnection.
        /// </summary>
        void SpringTCPSocketInterface.Disconnected()
        {
            mConnected = false;
            mSessionConnected = false;
            mLoginSucceded = false;
            mSelvanexAToken = "";
        }          
        
        #endregion                 
    }

    #region Generic PixBox Message Type Strings

    /// <summary>
    /// Maps each message-type value to an entry of an 11-entry code table, using the value's number
    /// as the index.
    /// </summary>
    public class MessageTypeStrings
    {
        public static string[] headingstrings;

        /// <summary>
        /// Fills the table on the first call only. Until then the public headingstrings field is
        /// null.
        /// </summary>
        public static void SetUpStrings()
        {
            if (headingstrings == null)
            {
                headingstrings = new string[11];
                headingstrings[0] = "Afr";
                headingstrings[1] = "Acf";
                headingstrings[2] = "Adf";
                headingstrings[3] = "Acn";
                headingstrings[4] = "Wjc";
                headingstrings[5] = "Ajc";
                headingstrings[6] = "Rcr";
                headingstrings[7] = "Ukc";
                headingstrings[8] = "Urc";
                headingstrings[9] = "Usc";
                headingstrings[10] = "Gpk";
            }
        }

        /// <summary>
        /// Indexes the table with the enum's integer value, so value 3 returns headingstrings[3].
        /// Any value of 11 or more returns "NOTPARSED".
        /// </summary>
        public static string GetGenericPixBoxBaseMessageTypeToString(GenericPixBoxBaseMessageType messagetype)
        {
            SetUpStrings();
            if ((int)messagetype < headingstrings.Length)
            {
                return headingstrings[(int)messagetype];
            }
            return "NOTPARSED";
        }

        /// <summary>
        /// Compares the header text against the table with ordinal string equality and returns the
        /// first match. For the codes at indexes 5 and 6, the result is the enum value with that
        /// same number, so those two round-trip through GetGenericPixBoxBaseMessageTypeToString.
        /// </summary>
        public static GenericPixBoxBaseMessageType GetStringToGenericPixBoxBaseMessageType(String TextInHeader)
        {
            SetUpStrings();
            if (TextInHeader == headingstrings[0])
            {
                return GenericPixBoxBaseMessageType.RemoteUserSentFriendnRequest;
            }
            else if (TextInHeader == headingstrings[1])
            {
                return GenericPixBoxBaseMessageType.RemoteUserConfirmedFriendnRequest;
            }
            else if (TextInHeader == headingstrings[2])
            {
                return GenericPixBoxBaseMessageType.RemoteUserDeletedFriendFromFriendsList;
            }
            else if (TextInHeader == headingstrings[3])
            {
                return GenericPixBoxBaseMessageType.RemoteUserChangedDisplayName;
            }
            else if (TextInHeader == headingstrings[10])
            {
                return GenericPixBoxBaseMessageType.GiftPack_GameSpecific;
            }
            else if (TextInHeader == headingstrings[8])
            {
                return GenericPixBoxBaseMessageType.RemoteUserRoleChangedInClan;
            }
            else if (TextInHeader == headingstrings[7])
            {
                return GenericPixBoxBaseMessageType.RemoteUserKickedThisUserFromClan;
            }
            else if (TextInHeader == headingstrings[4])
            {
                return GenericPixBoxBaseMessageType.RemoteUserWantsToJoinLocalUsersClan;
            }
            else if (TextInHeader == headingstrings[9])
            {
                return GenericPixBoxBaseMessageType.RemoteUserSentClanInvite;
            }
            else if (TextInHeader == headingstrings[5])
            {
                return (GenericPixBoxBaseMessageType)5;
            }
            else if (TextInHeader == headingstrings[6])
            {
                return (GenericPixBoxBaseMessageType)6;
            }

            // Any text that matches no code, including null, falls through to this value.
            return GenericPixBoxBaseMessageType.NotGenericMessage;
        }
    }

    #endregion
}
