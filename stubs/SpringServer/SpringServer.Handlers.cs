// Stands in for the maker's game server: accounts, tokens, sessions, sub-account links, PixBox boxes and game events, kept in memory and answered from each request.
using System;
using System.Collections.Generic;
using Spring.Comms;
using Spring.Comms.Core.GameEvents;
using Spring.Comms.Request;
using Spring.Comms.Response;
using SpringSocial;
using SpringSocial.ServerQuery;

namespace SpringServerStandIn
{
    public class Account
    {
        public string ID;
        public string Token;
        public string Region;
        public List<PixPackage> Inbox = new List<PixPackage>();
        public List<PixPackage> Outbox = new List<PixPackage>();
        public string DisplayName = "";
        // The platform account linked for each social type, with the token it came with.
        public Dictionary<SocialType, SocialPair> Linked = new Dictionary<SocialType, SocialPair>();
        public List<PixBoxMessage> PixBox = new List<PixBoxMessage>();
    }

    public class SessionState
    {
        public string Key;
        public Account Account;
        internal ServerConnection Connection;
    }

    public class GameEvent
    {
        public string ID;
        public int Version;
        public string Meta;
        public EventPlatforms Platform;
        public HashSet<string> Participants = new HashSet<string>();
        public Dictionary<string, int> Scores = new Dictionary<string, int>();
        public HashSet<string> Collected = new HashSet<string>();
    }

    public partial class SpringServer
    {
        private Dictionary<string, string> mRegionVersions = new Dictionary<string, string>();
        private Dictionary<string, SessionState> mSessions = new Dictionary<string, SessionState>();
        private Dictionary<string, Account> mAccounts = new Dictionary<string, Account>();
        private Dictionary<string, Account> mByToken = new Dictionary<string, Account>();
        private Dictionary<string, Account> mSubAccounts = new Dictionary<string, Account>();
        private Dictionary<string, GameEvent> mEvents = new Dictionary<string, GameEvent>();
        private int mAccountCount;
        private int mEventVersion;

        private void AddHandlers()
        {
            On<Session>(OnSession);
            On<Login>(OnLogin);
            On<Sub_Login>(OnSubLogin);
            // The stand-in cannot ask a store about a receipt, so nothing is ever paid.
            OnLoggedIn<IAP_GoogleCheck>((a, p) => new IAP_GoogleCheckResponse { s = false });
            OnLoggedIn<IAP_AmazonCheck>((a, p) => new IAP_AmazonCheckResponse { s = false });
            OnLoggedIn<IAP_IOSCheck>((a, p) => new IAP_IOSCheckResponse { s = false });
            OnLoggedIn<Get_GameRegionVersion>(OnRegionVersion);
            OnLoggedIn<GetPixID>(OnGetPixID);
            OnLoggedIn<SendPixBoxPackage>(OnSendPackage);
            OnLoggedIn<CheckPixBoxInbox>((a, p) => CheckBox(a, p, a.Inbox, new CheckPixBoxInboxResponse()));
            OnLoggedIn<CheckPixBoxOutbox>((a, p) => CheckBox(a, p, a.Outbox, new CheckPixBoxOutboxResponse()));
            OnLoggedIn<ConfirmPixBoxInbox>((a, p) => ConfirmBox(a, p, a.Inbox, new ConfirmPixBoxInboxResponse()));
            OnLoggedIn<ConfirmPixBoxOutbox>((a, p) => ConfirmBox(a, p, a.Outbox, new ConfirmPixBoxOutboxResponse()));
            OnLoggedIn<Get_GameEventGetEventMetaFromEventID>(OnEventMeta);
            OnLoggedIn<Get_GameEventGetAllEventsIDsFromVersion>(OnEventIDs);
            OnLoggedIn<Set_GameEventParticipationRequest>(OnParticipate);
            OnLoggedIn<Set_GameEventSubmitEventRequest>(OnSubmitScore);
            OnLoggedIn<Set_GameEventCollectReward>(OnCollectReward);
            // SpringSocial's requests (SpringServer.Social.cs).
            OnLoggedIn<Sub_Register>(OnSubRegister);
            OnLoggedIn<Get_SubAccount>(OnGetSubAccount);
            OnLoggedIn<Set_DisplayName>(OnSetDisplayName);
            OnLoggedIn<Get_DisplayName>(OnGetDisplayName);
            OnLoggedIn<PushToInbox>(OnPushToInbox);
            OnLoggedIn<Get_PixBoxMessages>(OnGetPixBoxMessages);
            OnLoggedIn<Resolve_GhostConflict>(OnResolveGhostConflict);
        }

        // Adds an event under the next version number, which it returns.
        public int AddEvent(string inID, string inMeta, EventPlatforms inPlatform = default(EventPlatforms))
        {
            lock (mLock)
            {
                GameEvent e = new GameEvent { ID = inID, Meta = inMeta, Platform = inPlatform, Version = ++mEventVersion };
                mEvents[inID] = e;
                return e.Version;
            }
        }

        public Account FindAccount(string inID)
        {
            lock (mLock)
            {
                Account a;
                mAccounts.TryGetValue(inID ?? "", out a);
                return a;
            }
        }

        public GameEvent FindEvent(string inID)
        {
            lock (mLock)
            {
                GameEvent e;
                mEvents.TryGetValue(inID ?? "", out e);
                return e;
            }
        }

        // A new key starts a session; a known key resumes it (and the account logged in on it) on this connection,
        // ending it on the connection that held it before.
        private DataPacket OnSession(ServerConnection inConn, Session inReq)
        {
            if (string.IsNullOrEmpty(inReq.SCOMMKEY))
                return Error("NO SESSION KEY");
            SessionState s;
            if (!mSessions.TryGetValue(inReq.SCOMMKEY, out s))
            {
                s = new SessionState { Key = inReq.SCOMMKEY };
                mSessions[s.Key] = s;
            }
            else if ((s.Connection != null) && (s.Connection != inConn))
            {
                s.Connection.Session = null;
                Push(s.Connection, new Session { SCOMMKEY = s.Key });
            }
            if ((inConn.Session != null) && (inConn.Session != s))
                inConn.Session.Connection = null;
            s.Connection = inConn;
            inConn.Session = s;
            return new SessionResponse { SCOMMKEY = s.Key };
        }

        // With no token: the account of this session, or a new one. With a token: only the account the server issued it to.
        private DataPacket OnLogin(ServerConnection inConn, Login inReq)
        {
            if (inConn.Session == null)
                return Error("NO SESSION");
            Account a;
            if (string.IsNullOrEmpty(inReq.ATokenID))
                a = inConn.Session.Account ?? NewAccount(inReq.REG);
            else if (!mByToken.TryGetValue(inReq.ATokenID, out a))
                return Error("UNKNOWN ACCOUNT TOKEN");
            if (!string.IsNullOrEmpty(inReq.SubAccID) && !Link(inReq.SType, inReq.SubAccID, a))
                return Error("SUB ACCOUNT BELONGS TO ANOTHER ID");
            inConn.Session.Account = a;
            return new LoginResponse { ATOK = a.Token, PIXID = a.ID };
        }

        // Links the sub-account to the given id (whose token must come with it), or finds the id it is linked to, or makes a new one.
        private DataPacket OnSubLogin(ServerConnection inConn, Sub_Login inReq)
        {
            if (inConn.Session == null)
                return Error("NO SESSION");
            if (string.IsNullOrEmpty(inReq.SubAccID))
                return Error("NO SUB ACCOUNT");
            Account a;
            if (!string.IsNullOrEmpty(inReq.PIXID))
            {
                if (!mAccounts.TryGetValue(inReq.PIXID, out a) || (a.Token != inReq.ATokenID))
                    return Error("UNKNOWN ACCOUNT TOKEN");
            }
            else if (!mSubAccounts.TryGetValue(SubAccountKey(inReq.SType, inReq.SubAccID), out a))
                a = NewAccount(inReq.REG);
            if (!Link(inReq.SType, inReq.SubAccID, a))
                return Error("SUB ACCOUNT BELONGS TO ANOTHER ID");
            inConn.Session.Account = a;
            return new Sub_LoginResponse { ATOK = a.Token, PIXID = a.ID };
        }

        private DataPacket OnRegionVersion(Account inAcc, Get_GameRegionVersion inReq)
        {
            string version;
            if (!mRegionVersions.TryGetValue(inReq.GC ?? "", out version) && !mRegionVersions.TryGetValue("", out version))
                return Error("NO REGION VERSION FOR " + inReq.GC);
            return new Get_GameRegionVersionResponse { RC = version };
        }

        private DataPacket OnGetPixID(Account inAcc, GetPixID inReq)
        {
            Account owner;
            if (!mByToken.TryGetValue(inReq.ATokenID ?? "", out owner))
                return Error("UNKNOWN ACCOUNT TOKEN");
            return new GetPixIDResponse { PID = owner.ID };
        }

        // A copy for each recipient's inbox and one for the sender's outbox, each under its own id.
        private DataPacket OnSendPackage(Account inAcc, SendPixBoxPackage inReq)
        {
            if ((inReq.PPCKG == null) || (inReq.RECID == null) || (inReq.RECID.Count == 0))
                return Error("NO PACKAGE OR RECIPIENT");
            List<Account> to = new List<Account>();
            foreach (string id in inReq.RECID)
            {
                Account r;
                if (!mAccounts.TryGetValue(id ?? "", out r))
                    return Error("UNKNOWN RECIPIENT " + id);
                to.Add(r);
            }
            foreach (Account r in to)
                r.Inbox.Add(new PixPackage { UID = NewID(), DATA = inReq.PPCKG.DATA });
            inAcc.Outbox.Add(new PixPackage { UID = NewID(), DATA = inReq.PPCKG.DATA });
            return new SendPixBoxPackageResponse { s = true };
        }

        private DataPacket CheckBox(Account inAcc, CheckPixBoxInbox inReq, List<PixPackage> inBox, CheckPixBoxInboxResponse inRes)
        {
            if (inReq.PID != inAcc.ID)
                return Error("NOT YOUR ID");
            inRes.MSGRec.AddRange(inBox);
            return inRes;
        }

        // Drops the confirmed packages; s tells whether every one of them was waiting.
        private DataPacket ConfirmBox(Account inAcc, ConfirmPixBoxInbox inReq, List<PixPackage> inBox, ConfirmPixBoxInboxResponse inRes)
        {
            if (inReq.PID != inAcc.ID)
                return Error("NOT YOUR ID");
            List<PixPackage> confirmed = inReq.MSGRec ?? new List<PixPackage>();
            int dropped = 0;
            foreach (PixPackage p in confirmed)
                dropped += inBox.RemoveAll(b => b.UID == p.UID);
            inRes.s = dropped == confirmed.Count;
            return inRes;
        }

        private DataPacket OnEventMeta(Account inAcc, Get_GameEventGetEventMetaFromEventID inReq)
        {
            GameEvent e;
            if (!mEvents.TryGetValue(inReq.ID ?? "", out e))
                return Error("UNKNOWN EVENT");
            return new Get_GameEventGetEventMetaFromEventID_Response { ID = e.ID, V = e.Version, META = e.Meta };
        }

        // The events of the platform newer than the player's version, and the newest version.
        private DataPacket OnEventIDs(Account inAcc, Get_GameEventGetAllEventsIDsFromVersion inReq)
        {
            GameEvents_GetGameEventIDsFromCurrentVersion_Response res = new GameEvents_GetGameEventIDsFromCurrentVersion_Response();
            List<GameEvent> newer = new List<GameEvent>();
            foreach (GameEvent e in mEvents.Values)
                if ((e.Platform == inReq.P) && (e.Version > inReq.PlayersCurrentVersion))
                    newer.Add(e);
            newer.Sort((x, y) => x.Version.CompareTo(y.Version));
            foreach (GameEvent e in newer)
                res.IDS.Add(e.ID);
            res.V = mEventVersion;
            return res;
        }

        private DataPacket OnParticipate(Account inAcc, Set_GameEventParticipationRequest inReq)
        {
            GameEvent e;
            DataPacket refused = FindUsersEvent(inAcc, inReq.EID, inReq.ID, out e);
            if (refused != null)
                return refused;
            e.Participants.Add(inAcc.ID);
            return new Set_GameEventParticipationRequest_Return { s = true };
        }

        // Keeps the player's best score; only a participant's counts.
        private DataPacket OnSubmitScore(Account inAcc, Set_GameEventSubmitEventRequest inReq)
        {
            GameEvent e;
            DataPacket refused = FindUsersEvent(inAcc, inReq.EID, inReq.ID, out e);
            if (refused != null)
                return refused;
            if (!e.Participants.Contains(inAcc.ID))
                return new Set_GameEventSubmitEventRequest_Response { s = false };
            int best;
            if (!e.Scores.TryGetValue(inAcc.ID, out best) || (inReq.SCORE > best))
                e.Scores[inAcc.ID] = inReq.SCORE;
            return new Set_GameEventSubmitEventRequest_Response { s = true };
        }

        // A participant collects once.
        private DataPacket OnCollectReward(Account inAcc, Set_GameEventCollectReward inReq)
        {
            GameEvent e;
            DataPacket refused = FindUsersEvent(inAcc, inReq.EID, inReq.ID, out e);
            if (refused != null)
                return refused;
            return new Set_GameEventCollectReward_Return { s = e.Participants.Contains(inAcc.ID) && e.Collected.Add(inAcc.ID) };
        }

        private DataPacket FindUsersEvent(Account inAcc, string inEventID, string inUserID, out GameEvent outEvent)
        {
            outEvent = null;
            if (inUserID != inAcc.ID)
                return Error("NOT YOUR ID");
            if (!mEvents.TryGetValue(inEventID ?? "", out outEvent))
                return Error("UNKNOWN EVENT");
            return null;
        }

        private Account NewAccount(string inRegion)
        {
            Account a = new Account { ID = "SX" + (++mAccountCount).ToString("D6"), Token = NewID(), Region = inRegion };
            mAccounts[a.ID] = a;
            mByToken[a.Token] = a;
            Write("new account " + a.ID);
            return a;
        }

        private bool Link(SocialType inType, string inSubAccID, Account inAcc)
        {
            Account linked;
            string key = SubAccountKey(inType, inSubAccID);
            if (mSubAccounts.TryGetValue(key, out linked))
                return linked == inAcc;
            mSubAccounts[key] = inAcc;
            inAcc.Linked[inType] = new SocialPair(inType, inSubAccID, "", "");
            return true;
        }

        private static string SubAccountKey(SocialType inType, string inSubAccID)
        {
            return inType + ":" + inSubAccID;
        }

        private static string NewID()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
