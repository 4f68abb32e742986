using System;
using System.Collections.Generic;
using Spring.Comms;
using Spring.Comms.Interface;
using Spring.Comms.Response;
using SpringSocial.AccountConflict;
using SpringSocial.PixBox.Messages;
using SpringSocial.Server;
using SpringSocial.ServerQuery.SubAccounts;

namespace SpringSocial.ServerQuery
{
    /// <summary>
    /// The social layer's requests to the game server, one at a time. Answers come back through
    /// SpringCommManager's pump, which UpdateServerQuerys runs on the game thread, and are written
    /// into the UserData it was last given. With no server logged in nothing is sent.
    /// </summary>
    public static class ServerQueryManager
    {
        public static bool IsRunningServerRequest;

        static UserData User;

        // The connection is tried once; the login is the first request and holds the others back
        // until its account is taken.
        internal static bool ConnectionStarted;
        internal static bool LoginSent;
        internal static bool LoginTaken;

        // The token of the last login the server answered: the client account keeps it.
        static string LoginToken = "";

        static ServerQueryManager()
        {
            SpringCommManager.Singleton.AddClientSpringComTCPSocketInterface(new LoginListener());
        }

        class LoginListener : SpringTCPSocketInterface
        {
            void SpringTCPSocketInterface.LoginSucceded(LoginResponse inResponse)
            {
                LoginToken = inResponse.ATOK;
            }

            void SpringTCPSocketInterface.SessionConnected() { }
            void SpringTCPSocketInterface.SessionDisconnected() { }
            void SpringTCPSocketInterface.LoginFailed(ErrorDataPacket inEDP) { }
            void SpringTCPSocketInterface.Connected() { }
            void SpringTCPSocketInterface.FailedConnection() { }
            void SpringTCPSocketInterface.Disconnected() { }
        }

        /// <summary>
        /// Once a frame: deliver the answers that arrived, then send the oldest waiting inbox
        /// message if the server is free.
        /// </summary>
        public static void UpdateServerQuerys(UserData user)
        {
            User = user;
            SpringCommManager.Singleton.PumpAndDump();
            UpdateConnection(user);

            if (IsRunningServerRequest || !SpringCommManager.Singleton.ConnectedToServer)
            {
                return;
            }

            SendableMessageFromClient message = user.pendingsandablemessages.GetOldestMessage();
            if (message != null)
            {
                PushToInbox packet = new PushToInbox();
                packet.PIXID = message.UsersSelvanexUID;
                packet.RECID = message.SendToThisUser;
                packet.MT = message.MessageType;
                packet.MH = message.MessageHeading;
                packet.MP = message.MessagePayLoad;

                IsRunningServerRequest = true;
                new DoPushToInboxRequest(packet, delegate (ServerRequestErrorType error)
                {
                    IsRunningServerRequest = false;
                    // Only a message that never reached the server is kept to send again.
                    if (error != ServerRequestErrorType.NoInternet)
                    {
                        user.pendingsandablemessages.RemoveMessage(message);
                    }
                });
            }
        }

        /// <summary>
        /// With SPRING_SERVER=host:port set: connect and open a session, log in once the session is
        /// up (a saved client account with a token logs in to that account again), then take the
        /// logged-in account and its token as the player's client account. A saved client account
        /// the server did not give back is a ghost, and goes to AccountConflictStatus.
        /// </summary>
        static void UpdateConnection(UserData user)
        {
            SpringCommManager comms = SpringCommManager.Singleton;
            if (!ConnectionStarted)
            {
                ConnectionStarted = true;
                string address = Environment.GetEnvironmentVariable("SPRING_SERVER");
                int colon = address == null ? -1 : address.LastIndexOf(':');
                int port = 0;
                if (colon > 0 && int.TryParse(address.Substring(colon + 1), out port))
                {
                    comms.Initialize();
                    if (comms.StartConnection(address.Substring(0, colon), port))
                    {
                        comms.StartSession();
                    }
                }
            }
            else if (!LoginSent && comms.IsSessionConnected)
            {
                LoginSent = true;
                IsRunningServerRequest = true;
                bool HasPix = false;
                SocialPair pix = user.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
                if (HasPix && !string.IsNullOrEmpty(pix.AccessToken))
                {
                    comms.LoginWithGameAccount(pix.AccessToken, pix.UID, SocialType.SelvanexClient);
                }
                else
                {
                    comms.Login();
                }
            }
            else if (LoginSent && !LoginTaken && comms.ConnectedToServer)
            {
                LoginTaken = true;
                IsRunningServerRequest = false;

                bool HasPix = false;
                SocialPair pix = user.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
                if (!HasPix)
                {
                    user.socialpaircontainer.SetSocialPair(SocialType.SelvanexClient, comms.GetUserSelvanexID(), LoginToken, "").RegisteredWithServer = true;
                }
                else if (pix.UID != comms.GetUserSelvanexID())
                {
                    AccountConflictStatus.SetAccountConflict(pix.UID, comms.GetUserSelvanexID(), "");
                }
                else
                {
                    pix.AccessToken = LoginToken;
                }
            }
        }

        /// <summary>
        /// Sends one request unless another is out. The answer, or null when the server sent an
        /// error or could not be reached, goes to onAnswer.
        /// </summary>
        static void Send<Res>(DataPacket packet, Action<Res> onAnswer) where Res : class
        {
            if (IsRunningServerRequest)
            {
                return;
            }
            IsRunningServerRequest = true;

            bool sent = SpringCommManager.Singleton.DoRequest<Res>(packet, delegate (object resp)
            {
                IsRunningServerRequest = false;
                if (User != null)
                {
                    onAnswer(resp as Res);
                }
            }, true);

            if (!sent)
            {
                IsRunningServerRequest = false;
            }
        }

        /// <summary>
        /// With no parent the server makes a new client account, which becomes this player's.
        /// </summary>
        public static void RegisterSubAccount(SocialType socialtype, string UID, string AccessToken, string ParentPixID)
        {
            Sub_Register packet = new Sub_Register();
            packet.SType = socialtype;
            packet.UID = UID;
            packet.ATOK = AccessToken;
            packet.PIXID = ParentPixID;

            Send<SubAccountServerResponse>(packet, delegate (SubAccountServerResponse answer)
            {
                if (answer == null)
                {
                    return;
                }
                bool HasThisSocial = false;
                SocialPair pair = User.GetThisSocialPair(socialtype, out HasThisSocial);
                if (HasThisSocial && pair.UID == UID)
                {
                    pair.RegisteredWithServer = answer.s;
                    pair.RefusedByServer = !answer.s;
                }
                if (answer.s && ParentPixID.Length == 0 && !string.IsNullOrEmpty(answer.PIXID))
                {
                    User.socialpaircontainer.SetSocialPair(SocialType.SelvanexClient, answer.PIXID, "", "").RegisteredWithServer = true;
                }
            });
        }

        internal static void TryToGetSocialFromServer(SocialType socialtype, string SelvanexUID)
        {
            Get_SubAccount packet = new Get_SubAccount();
            packet.PIXID = SelvanexUID;
            packet.SType = socialtype;

            Send<Get_SubAccountResponse>(packet, delegate (Get_SubAccountResponse answer)
            {
                if (answer != null && !string.IsNullOrEmpty(answer.UID))
                {
                    User.socialpaircontainer.SetSocialPair(socialtype, answer.UID, answer.ATOK, "").RegisteredWithServer = true;
                }
            });
        }

        /// <summary>
        /// A name kept on the server is taken when the player has none here; once both agree the
        /// name counts as uploaded.
        /// </summary>
        internal static void TryToGetDisplayName(string PixUID)
        {
            Get_DisplayName packet = new Get_DisplayName();
            packet.PIXID = PixUID;

            Send<Get_DisplayNameResponse>(packet, delegate (Get_DisplayNameResponse answer)
            {
                if (answer == null || string.IsNullOrEmpty(answer.NAME))
                {
                    return;
                }
                if (User.socialpaircontainer.PrimaryDisplayName.Length == 0)
                {
                    User.socialpaircontainer.PrimaryDisplayName = answer.NAME;
                }
                if (User.socialpaircontainer.PrimaryDisplayName == answer.NAME)
                {
                    User.socialpaircontainer.DisplayNameHasBeenUploadedToServer = true;
                }
            });
        }

        public static void TryToUpdateDisplayName(string DisplayName, string PixUID)
        {
            Set_DisplayName packet = new Set_DisplayName();
            packet.PIXID = PixUID;
            packet.NAME = DisplayName;

            Send<Set_DisplayNameResponse>(packet, delegate (Set_DisplayNameResponse answer)
            {
                // A name changed while the request was out still needs its own upload.
                if (answer != null && answer.s && User.socialpaircontainer.PrimaryDisplayName == DisplayName)
                {
                    User.socialpaircontainer.DisplayNameHasBeenUploadedToServer = true;
                }
            });
        }

        /// <summary>
        /// The messages already used are sent along so the server leaves them out.
        /// </summary>
        public static void TryToGetPixBoxMssages(string PixID, List<string> ConsumedMessages_UID)
        {
            Get_PixBoxMessages packet = new Get_PixBoxMessages();
            packet.PIXID = PixID;
            packet.SKIP = new List<string>(ConsumedMessages_UID);

            Send<Get_PixBoxMessagesResponse>(packet, delegate (Get_PixBoxMessagesResponse answer)
            {
                if (answer == null)
                {
                    return;
                }
                for (int i = 0; i < answer.MSGS.Count; i++)
                {
                    PixBoxMessage m = answer.MSGS[i];
                    User.pixmessages.AddRecievedMessage(new LocalRecievedPixMessage(m.UID, m.SID, m.MT, m.MH, m.MP));
                }
            });
        }

        /// <summary>
        /// When the server agrees, the player's client account becomes the server's one and saving
        /// is allowed again; otherwise the retry counter goes up.
        /// </summary>
        public static void TryToResolve_GhostConflict(string LocalPixID, string ServerPixID, string FriendCode)
        {
            Resolve_GhostConflict packet = new Resolve_GhostConflict();
            packet.LOCAL = LocalPixID;
            packet.SERVER = ServerPixID;
            packet.FCODE = FriendCode;

            Send<Resolve_GhostConflictResponse>(packet, delegate (Resolve_GhostConflictResponse answer)
            {
                if (answer == null || !answer.s)
                {
                    AccountConflictStatus.GhostRetryCounter++;
                    return;
                }
                bool HasPix = false;
                SocialPair pix = User.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
                if (HasPix)
                {
                    pix.UID = ServerPixID;
                    pix.AccessToken = LoginToken;
                }
                AccountConflictStatus.AccountWasResolvedSuccesfully = true;
                AccountConflictStatus.AccountNeedsToRefreshData = true;
                SocialManagerMain.BlockSaveGameDuringAccountConflict = false;
            });
        }
    }
}
