using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ObtaTix.Tests.Server;
using Spring.Comms;
using SpringServerStandIn;
using SpringSocial;
using SpringSocial.AccountConflict;
using SpringSocial.Friends;
using SpringSocial.Party;
using SpringSocial.PixBox;
using SpringSocial.PixBox.Messages;
using SpringSocial.Server;
using SpringSocial.ServerQuery;
using SpringSocial.ServerQuery.SubAccounts;
using Xunit;

namespace ObtaTix.Tests.SocialServer
{
    // SpringSocial's server requests as the game drives them (SocialManagerMain.UpdateSocialManager each frame), against the
    // stand-in server on a free loopback port named by SPRING_SERVER. SpringSocial talks through SpringCommManager.Singleton.
    [Collection("SpringCommManager.Singleton")]
    public class SocialServerTests : IDisposable
    {
        SpringServer server = new SpringServer(0).Start();

        public SocialServerTests()
        {
            // Other tests may have run the game offline already.
            Reset();
            SocialManagerMain.playservicesmanager = null;
            SocialManagerMain.facebookmanager = null;
            Environment.SetEnvironmentVariable("SPRING_SERVER", "127.0.0.1:" + server.Port);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SPRING_SERVER", null);
            Reset();
            server.Stop();
        }

        /// <summary>
        /// Drops the singleton's connection and then clears every static flag that a login or an
        /// account conflict sets, so the next SocialManagerMain starts a fresh connection and
        /// login.
        /// </summary>
        static void Reset()
        {
            SpringCommManager.Singleton.ForceDisconnect();
            SpringCommManager.Singleton.PumpAndDump();
            ServerQueryManager.ConnectionStarted = false;
            ServerQueryManager.LoginSent = false;
            ServerQueryManager.LoginTaken = false;
            ServerQueryManager.IsRunningServerRequest = false;
            SocialManagerMain.BlockSaveGameDuringAccountConflict = false;
            AccountConflictStatus.AccountWasResolvedSuccesfully = false;
            AccountConflictStatus.AccountNeedsToRefreshData = false;
            AccountConflictStatus.GhostRetryCounter = 0;
        }

        // As Obbenex_Player makes it, with PixBox on or off.
        static SocialManagerMain Make(bool pixBox)
        {
            return new SocialManagerMain(true, SocialType.DEFAULT, pixBox, "Obbenex");
        }

        /// <summary>
        /// Fails the test with "timed out" after ten seconds. Sleep(1) gives the server and socket
        /// threads time between frames.
        /// </summary>
        static void Frames(SocialManagerMain social, Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                social.UpdateSocialManager();
                Thread.Sleep(1);
            }
        }

        static SocialPair Pix(SocialManagerMain social)
        {
            bool has;
            return social.getThisSocialPair(SocialType.SelvanexClient, out has);
        }

        /// <summary>
        /// Idle means no request is in flight and no sendable message is still pending.
        /// </summary>
        static bool Idle(SocialManagerMain social)
        {
            return !ServerQueryManager.IsRunningServerRequest && social.GetUser().pendingsandablemessages.GetOldestMessage() == null;
        }

        /// <summary>
        /// Joining is done once the login has produced the SelvanexClient pair.
        /// </summary>
        SocialManagerMain Join(bool pixBox)
        {
            SocialManagerMain social = Make(pixBox);
            Frames(social, () => Pix(social) != null);
            return social;
        }

        [Fact]
        public void OnStartItLogsInAndTheServersAccountIsThePlayersClientAccount()
        {
            SocialManagerMain social = Make(false);
            // One frame is not enough: the connection and login replies have not arrived yet.
            social.UpdateSocialManager();
            Assert.Null(Pix(social));

            Frames(social, () => Pix(social) != null);
            Account account = server.FindAccount(Pix(social).UID);
            Assert.NotNull(account);
            // The local pair's UID, the singleton's Selvanex id and the server's account id all
            // agree.
            Assert.Equal(SpringCommManager.Singleton.GetUserSelvanexID(), account.ID);
            Assert.True(Pix(social).RegisteredWithServer);
        }

        [Fact]
        public void WithNoServerSettingOrNoServerItStaysOfflineAndTriesOnce()
        {
            // Heard records the connection events the singleton reports, so the test can count
            // connection attempts.
            Heard heard = new Heard();
            SpringCommManager.Singleton.AddClientSpringComTCPSocketInterface(heard);
            // With SPRING_SERVER unset, five frames make no connection attempt at all.
            Environment.SetEnvironmentVariable("SPRING_SERVER", null);
            SocialManagerMain social = Make(true);
            for (int frame = 0; frame < 5; frame++)
                social.UpdateSocialManager();
            Assert.Empty(heard.All());

            // Clearing ConnectionStarted lets the next frame try again. Against a closed port,
            // five frames then yield exactly one FailedConnection, so a failed attempt is not
            // repeated on every frame.
            ServerQueryManager.ConnectionStarted = false;
            Environment.SetEnvironmentVariable("SPRING_SERVER", "127.0.0.1:" + ServerTestKit.ClosedPort());
            for (int frame = 0; frame < 5; frame++)
                social.UpdateSocialManager();
            Assert.Equal(new[] { "FailedConnection" }, heard.All());
            Assert.Null(Pix(social));
        }

        [Fact]
        public void TheDisplayNameIsFetchedThenUploadedOnceTheServerTakesItAndAChangeIsUploadedAgain()
        {
            SocialManagerMain social = Join(false);
            Account account = server.FindAccount(Pix(social).UID);
            // The name is set on the server's account. The client has no name of its own, so it
            // takes this one, and only then does DisplayNameHasBeenUploadedToServer become true.
            account.DisplayName = "Ann";
            SocialPairContainer pairs = social.GetUser().socialpaircontainer;
            Frames(social, () => pairs.DisplayNameHasBeenUploadedToServer);
            Assert.Equal("Ann", pairs.PrimaryDisplayName);

            // A local change plus a cleared flag triggers an upload.
            pairs.PrimaryDisplayName = "Annie";
            pairs.DisplayNameHasBeenUploadedToServer = false;
            StringWriter log = new StringWriter();
            server.Log = log;
            Frames(social, () => pairs.DisplayNameHasBeenUploadedToServer);
            // These 20 extra frames give a repeat upload time to show up in the log. There must be
            // none.
            for (int frame = 0; frame < 20; frame++)
            {
                social.UpdateSocialManager();
                Thread.Sleep(1);
            }
            server.Log = null;
            Assert.Equal("Annie", account.DisplayName);
            Assert.Equal(1, Sent(log, "Set_DisplayName"));
        }

        [Fact]
        public void APlatformSignedInIsRegisteredAsASubAccountOfTheClientAccount()
        {
            SocialManagerMain social = Join(false);
            SocialManagerMain.OnCreate_Android(new Android.App.Activity(), false, true);
            SocialManagerMain.playservicesmanager.SignInAs("g-1", "g-token", "Ann");
            social.SignInTo(SocialType.Google, false);

            bool has;
            // The pair is created on sign-in but only counts once the server has accepted it as a
            // sub-account.
            Frames(social, () => social.getThisSocialPair(SocialType.Google, out has) != null && social.getThisSocialPair(SocialType.Google, out has).RegisteredWithServer);
            SocialPair linked = server.FindAccount(Pix(social).UID).Linked[SocialType.Google];
            Assert.Equal("g-1", linked.UID);
            Assert.Equal("g-token", linked.AccessToken);
            // The platform's display name "Ann" then goes through the name upload.
            Frames(social, () => social.GetUser().socialpaircontainer.DisplayNameHasBeenUploadedToServer);
            Assert.Equal("Ann", server.FindAccount(Pix(social).UID).DisplayName);
            Assert.False(social.GetUser().HasSubAccountToRegisterOnServer);
        }

        /// <summary>
        /// Counts the log lines that mention a request type, one line per request the server
        /// logged.
        /// </summary>
        static int Sent(StringWriter log, string type)
        {
            return log.ToString().Split('\n').Count(l => l.Contains(type));
        }

        [Fact]
        public void ARegistrationTheServerRefusesIsSentOnceUntilTheAccountSignsInAgainAndTheNameSyncRuns()
        {
            // Another account registers g-1 first, so this player's later registration of the same
            // Google id is refused.
            SpringCommManager otherDevice = ServerTestKit.LogIn(ServerTestKit.NewManager(null), server);
            Sub_Register register = new Sub_Register { SType = SocialType.Google, UID = "g-1", ATOK = "g-token", PIXID = otherDevice.GetUserSelvanexID() };
            Assert.True(Assert.IsType<SubAccountServerResponse>(ServerTestKit.Ask(otherDevice, cb => otherDevice.DoRequest<SubAccountServerResponse>(register, cb))).s);
            otherDevice.ForceDisconnect();

            SocialManagerMain social = Join(false);
            StringWriter log = new StringWriter();
            server.Log = log;
            SocialManagerMain.OnCreate_Android(new Android.App.Activity(), false, true);
            SocialManagerMain.playservicesmanager.SignInAs("g-1", "g-token", "Ann");
            social.SignInTo(SocialType.Google, false);
            Frames(social, () => social.GetUser().socialpaircontainer.DisplayNameHasBeenUploadedToServer);
            for (int frame = 0; frame < 20; frame++)
            {
                social.UpdateSocialManager();
                Thread.Sleep(1);
            }
            // After the refusal and 20 further frames, Sub_Register was sent only once, and the
            // name sync still finished.
            Assert.Equal(1, Sent(log, "Sub_Register"));
            Assert.Equal("Ann", server.FindAccount(Pix(social).UID).DisplayName);

            // A fresh sign-in to the same platform sends the registration a second time.
            social.SignInTo(SocialType.Google, false);
            Frames(social, () => Sent(log, "Sub_Register") == 2);
            server.Log = null;
        }

        [Fact]
        public void SavedAfterItsFirstLoginThePlayerLogsInToTheSameAccountAtTheNextStart()
        {
            SocialManagerMain social = Join(false);
            string pix = Pix(social).UID;
            social.GetUser().socialpaircontainer.PrimaryDisplayName = "Ann";
            Frames(social, () => social.GetUser().socialpaircontainer.DisplayNameHasBeenUploadedToServer);
            MemoryStream saved = new MemoryStream();
            using (SEngine.Writer writer = new SEngine.Writer(saved))
                social.SaveSocialManager(writer);

            // Reset makes the next manager open a new connection, just as a new start would.
            Reset();
            SocialManagerMain next = Make(false);
            next.LoadSocialManager(new SEngine.Reader(new MemoryStream(saved.ToArray())), false);
            // LoginTaken plus Idle means the login reply has been handled and no follow-up request
            // is still running.
            Frames(next, () => ServerQueryManager.LoginTaken && Idle(next));
            Assert.Equal(pix, SpringCommManager.Singleton.GetUserSelvanexID());
            Assert.Equal(pix, Pix(next).UID);
            // Logging in as the saved account raises no account conflict and does not block
            // saving.
            Assert.False(AccountConflictStatus.AccountWasResolvedSuccesfully);
            Assert.False(SocialManagerMain.BlockSaveGameDuringAccountConflict);
            Assert.Equal("Ann", server.FindAccount(SpringCommManager.Singleton.GetUserSelvanexID()).DisplayName);
        }

        [Fact]
        public void ASocialLinkedFromAnotherDeviceIsFetchedFromTheServer()
        {
            SocialManagerMain social = Join(false);
            string pix = Pix(social).UID;
            SpringCommManager otherDevice = ServerTestKit.StartSession(ServerTestKit.NewManager(null), server);
            // A second connection logs in as the same client account with the same token, standing
            // in for another device.
            otherDevice.LoginWithGameAccount(SpringCommManager.Singleton.mSelvanexAToken, pix, SocialType.SelvanexClient);
            ServerTestKit.Until(() => otherDevice.ConnectedToServer, otherDevice);
            Sub_Register register = new Sub_Register { SType = SocialType.Facebook, UID = "fb-7", ATOK = "fb-token", PIXID = pix };
            Assert.True(Assert.IsType<SubAccountServerResponse>(ServerTestKit.Ask(otherDevice, cb => otherDevice.DoRequest<SubAccountServerResponse>(register, cb))).s);
            otherDevice.ForceDisconnect();

            Frames(social, () => Idle(social));
            // Asks the server for a Facebook pair under this client account and, once the reply
            // arrives, stores it locally as already registered.
            social.TryToGetExisitingSocialFromServer(SocialType.Facebook, pix);
            bool has = false;
            Frames(social, () => social.getThisSocialPair(SocialType.Facebook, out has) != null);
            SocialPair facebook = social.getThisSocialPair(SocialType.Facebook, out has);
            Assert.Equal("fb-7", facebook.UID);
            Assert.Equal("fb-token", facebook.GetAccessToken());
            Assert.True(facebook.RegisteredWithServer);
        }

        /// <summary>
        /// Builds a player known only by a client account id, with empty token and name.
        /// </summary>
        static ConnectedPlayer PlayerWithClientAccount(string pix)
        {
            ConnectedPlayer player = new ConnectedPlayer();
            player.socialdata.SetSocialPair(SocialType.SelvanexClient, pix, "", "");
            return player;
        }

        [Fact]
        public void FriendNameChangeGiftAndClanMessagesAreSentPolledAndDecodedByTheReceiver()
        {
            SocialManagerMain social = Join(true);
            // A zero polling interval makes the manager check the inbox on frames instead of
            // waiting minutes.
            PixBoxManager.MinutesBetweenPollingInbox = 0;
            UserData user = social.GetUser();
            user.socialpaircontainer.PrimaryDisplayName = "Ann";
            // The receiver is the player itself: SpringSocial is one connection a process.
            ConnectedPlayer self = PlayerWithClientAccount(Pix(social).UID);
            bool built;

            SendableMessageFromClient friend = new SendableMessageFromClient();
            friend.ConstructAsFriendRequest(user, self, out built);
            Assert.True(built);
            SendableMessageFromClient name = new SendableMessageFromClient();
            name.ConstructNameChange(user, self, out built);
            SendableMessageFromClient joinClan = new SendableMessageFromClient();
            joinClan.ConstructClanRequest(user, "clan-1", out built);
            // ConstructClanRequest is given only the clan id, so the recipient is set afterwards
            // to this player's own account.
            joinClan.SendToThisUser = Pix(social).UID;
            SendableMessageFromClient invite = new SendableMessageFromClient();
            invite.ConstructAsInviteFriendToClan(user, default(PartyType), "clan-1", "Reds", Pix(social).UID, out built);
            SendableMessageFromClient gift = new SendableMessageFromClient();
            gift.ConstructAsGiftPackRccieved(new LocalRecievedPixMessage("m0", Pix(social).UID, "Gpk", "GP", "coins"), user, "coins");
            foreach (SendableMessageFromClient m in new[] { friend, name, joinClan, invite, gift })
                social.pixBoxManager.SendMessage(m, user);

            // Every message is addressed to this player, so each one comes back through the inbox.
            Frames(social, () => user.pixmessages.RecievedMessages.Count == 5);
            List<LocalRecievedPixMessage> got = user.pixmessages.RecievedMessages;
            Assert.All(got, m => Assert.Equal(Pix(social).UID, m.SenderUID));
            Assert.Equal(new[]
            {
                GenericPixBoxBaseMessageType.RemoteUserSentFriendnRequest,
                GenericPixBoxBaseMessageType.RemoteUserChangedDisplayName,
                GenericPixBoxBaseMessageType.RemoteUserWantsToJoinLocalUsersClan,
                GenericPixBoxBaseMessageType.RemoteUserSentClanInvite,
            }, got.Take(4).Select(m => MessageTypeStrings.GetStringToGenericPixBoxBaseMessageType(m.PixMessageType)));
            // The first three messages carry the sender's display name. The clan invite carries
            // party type, clan id and clan name joined by '#'.
            Assert.Equal(new[] { "Ann", "Ann", "Ann", default(PartyType) + "#clan-1#Reds" }, got.Take(4).Select(m => m.PayLoad));
            // Receiving the gift yields a message headed "GP_OK".
            Assert.Equal("GP_OK", got[4].PayLoadHeading);
        }

        [Fact]
        public void AConsumedMessageIsNotFetchedAgain()
        {
            SocialManagerMain social = Join(true);
            PixBoxManager.MinutesBetweenPollingInbox = 0;
            UserData user = social.GetUser();
            SendableMessageFromClient first = new SendableMessageFromClient();
            first.DEBUGConstructNameChangeToSelf(user);
            social.pixBoxManager.SendMessage(first, user);
            Frames(social, () => user.pixmessages.RecievedMessages.Count == 1);

            LocalRecievedPixMessage used = user.pixmessages.RecievedMessages[0];
            user.pixmessages.RecievedMessages.Clear();
            // Marking the first message as consumed, after clearing the local list, is what keeps
            // it from being fetched again.
            user.pixmessages.ConsumedMessages_UID.Add(used.MessageUID);
            SendableMessageFromClient second = new SendableMessageFromClient();
            second.ConstructAsRemoveFriend(user, Pix(social).UID, Pix(social).UID);
            social.pixBoxManager.SendMessage(second, user);

            Frames(social, () => user.pixmessages.RecievedMessages.Count > 0);
            Frames(social, () => Idle(social));
            Assert.Equal("FrndRmove", Assert.Single(user.pixmessages.RecievedMessages).PayLoadHeading);
            // The server still holds both messages, so the consumed one is filtered out on the
            // client.
            Assert.Equal(2, server.FindAccount(Pix(social).UID).PixBox.Count);
        }

        [Fact]
        public void APushGivesNoInternetWhenNotConnectedOrDroppedAndUnassignedWhenRefused()
        {
            List<ServerRequestErrorType> got = new List<ServerRequestErrorType>();
            PushToInbox push = new PushToInbox { PIXID = "nobody", RECID = "nobody", MT = "Afr", MH = "FrndRqst", MP = "Ann" };
            // With no connection, the callback fires before the constructor returns and reports
            // NoInternet.
            new DoPushToInboxRequest(push, e => got.Add(e));
            Assert.Equal(new[] { ServerRequestErrorType.NoInternet }, got);

            // Connected, a push to a recipient named "nobody" ends with Unassigned_None.
            SocialManagerMain social = Join(false);
            push.PIXID = Pix(social).UID;
            new DoPushToInboxRequest(push, e => got.Add(e));
            Frames(social, () => got.Count == 2);
            Assert.Equal(ServerRequestErrorType.Unassigned_None, got[1]);

            // From here on the server closes the connection on any PushToInbox, and the request
            // reports NoInternet.
            server.On("PushToInbox", (conn, data) =>
            {
                conn.Close();
                return null;
            });
            push.RECID = push.PIXID;
            new DoPushToInboxRequest(push, e => got.Add(e));
            Frames(social, () => got.Count == 3);
            Assert.Equal(ServerRequestErrorType.NoInternet, got[2]);
        }

        [Fact]
        public void AMessageThatNeverReachedTheServerIsKeptAndARefusedOneIsDropped()
        {
            SocialManagerMain social = Join(false);
            UserData user = social.GetUser();
            SendableMessageFromClient refused = new SendableMessageFromClient();
            refused.ConstructAsRemoveFriend(user, Pix(social).UID, "nobody");
            // A message to "nobody" is refused by the server and dropped, so the queue empties and
            // Idle becomes true.
            social.GetUser().pendingsandablemessages.AddSendableMessage(refused);
            Frames(social, () => Idle(social));

            // With the connection closed on push, the next message never gets an answer.
            server.On("PushToInbox", (conn, data) =>
            {
                conn.Close();
                return null;
            });
            SendableMessageFromClient lost = new SendableMessageFromClient();
            lost.ConstructAsRemoveFriend(user, Pix(social).UID, Pix(social).UID);
            social.GetUser().pendingsandablemessages.AddSendableMessage(lost);
            Frames(social, () => !SpringCommManager.Singleton.ConnectedToServer && !ServerQueryManager.IsRunningServerRequest);
            // The unanswered message stays the oldest pending one, ready to be sent again.
            Assert.Same(lost, user.pendingsandablemessages.GetOldestMessage());
        }

        [Fact]
        public void ASavedClientAccountTheServerDidNotGiveBackIsAGhostAndIsResolvedToTheServersOne()
        {
            SocialManagerMain social = Make(false);
            // A saved client account that the server's login does not return is treated as a
            // ghost.
            social.GetUser().socialpaircontainer.SetSocialPair(SocialType.SelvanexClient, "SX-ghost", "", "");
            Frames(social, () => AccountConflictStatus.AccountWasResolvedSuccesfully);
            Assert.Equal(SpringCommManager.Singleton.GetUserSelvanexID(), Pix(social).UID);
            Assert.False(SocialManagerMain.BlockSaveGameDuringAccountConflict);
            Assert.Equal(0, AccountConflictStatus.GhostRetryCounter);

            Frames(social, () => Idle(social));
            // The server refuses to let the player leave the account it is logged in as.
            AccountConflictStatus.SetAccountConflict(Pix(social).UID, "SX-other", "");
            // Conflicting with a different account while logged in counts one ghost retry and
            // blocks saving.
            Frames(social, () => AccountConflictStatus.GhostRetryCounter == 1);
            Assert.True(SocialManagerMain.BlockSaveGameDuringAccountConflict);
        }
    }

    /// <summary>
    /// Runs without a server: it only saves and loads, and checks that loading prunes parties.
    /// </summary>
    public class PartyOnLoadTests
    {
        [Fact]
        public void LoadingKeepsOnlyPartyMembersWhoAreStillConnectedPlayersAndDropsAnEmptyParty()
        {
            SocialManagerMain social = new SocialManagerMain(true, SocialType.DEFAULT, false, "Obbenex");
            UserData user = social.GetUser();
            ConnectedPlayer friend = new ConnectedPlayer();
            friend.socialdata.SetSocialPair(SocialType.SelvanexClient, "px-2", "", "Cy");
            user.connectedPlayers.Add(friend);
            // px-2 matches the connected friend and px-3 matches no one, so this party keeps only
            // px-2 and "Cy".
            user.Partylists.Parties.Add(new ServerReturendPartyHolder(new List<string> { "px-2", "px-3" }, new List<string> { "Cy", "Di" }, default(PartyType), ServerRequestErrorType.Unassigned_None));
            // This party loses its only member and, now empty, is dropped.
            user.Partylists.Parties.Add(new ServerReturendPartyHolder(new List<string> { "px-3" }, new List<string> { "Di" }, default(PartyType), ServerRequestErrorType.Unassigned_None));
            MemoryStream ms = new MemoryStream();
            using (SEngine.Writer writer = new SEngine.Writer(ms))
                social.SaveSocialManager(writer);

            SocialManagerMain loaded = new SocialManagerMain(true, SocialType.DEFAULT, false, "Obbenex");
            loaded.LoadSocialManager(new SEngine.Reader(new MemoryStream(ms.ToArray())), false);
            ServerReturendPartyHolder party = Assert.Single(loaded.GetUser().Partylists.Parties);
            Assert.Equal(new[] { "px-2" }, party.UIDs);
            Assert.Equal(new[] { "Cy" }, party.DisplayNames);
        }
    }
}
