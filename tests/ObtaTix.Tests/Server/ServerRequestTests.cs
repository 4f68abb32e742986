/*
 * Drives SpringCommManager clients against a SpringServer on a loopback port the system picks,
 * each test with its own server. ServerTestKit chains the client steps: StartConnection, then
 * StartSession, then Login, each awaited by Until. Until keeps calling PumpAndDump, so answers and
 * callbacks reach the test only while it pumps, and it fails after ten seconds. Heard records the
 * manager's listener callbacks as strings in arrival order, and Ask turns a callback-based request
 * into one returned answer. Tests that use SpringCommManager.Singleton run in their own collection
 * with parallel runs turned off.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Spring.Comms;
using Spring.Comms.Core.GameEvents;
using Spring.Comms.Interface;
using Spring.Comms.Request;
using Spring.Comms.Response;
using SpringServerStandIn;
using Xunit;

namespace ObtaTix.Tests.Server
{
    // What SpringCommManager does against the stand-in server on a free loopback port, each test with its own server and managers.
    public class ServerRequestTests
    {
        /// <summary>
        /// An empty packet type that the server answers by closing the connection, used to drop the
        /// link while a request is waiting.
        /// </summary>
        public class Hang : DataPacket
        {
        }

        [Fact]
        public void ConnectFailsWithNoServerAndEitherSideClosingIsHeardAndADropMidRequestAnswersNotConnected()
        {
            // Port 0 lets the system pick a free port, and the tests read it back through
            // server.Port.
            SpringServer server = new SpringServer(0).Start();
            server.On<Hang>((conn, p) =>
            {
                // Closing the connection and returning null gives the request no normal answer, so
                // the manager has to end it through the disconnect.
                conn.Close();
                return null;
            });
            Heard heard = new Heard();
            SpringCommManager m = ServerTestKit.NewManager(heard);

            // ClosedPort returns a port that nothing listens on, so the connect fails and
            // FailedConnection is the only event heard.
            Assert.False(m.StartConnection("127.0.0.1", ServerTestKit.ClosedPort()));
            Assert.Equal(new[] { "FailedConnection" }, heard.All());

            ServerTestKit.LogIn(m, server);
            Assert.True(m.ForceDisconnect());
            Assert.Equal("Disconnected", heard.All().Last());
            Assert.False(m.IsSessionConnected);

            ServerTestKit.LogIn(m, server);
            List<object> got = new List<object>();
            // DoRequest returns true once the request is sent; the answer that arrives is an
            // ErrorDataPacket rather than the named response type.
            Assert.True(m.DoRequest<SendPixBoxPackageResponse>(new Hang(), r => got.Add(r)));
            ServerTestKit.Until(() => got.Count > 0, m);
            Assert.Equal("NOT CONNECTED TO INTERNET", Assert.IsType<ErrorDataPacket>(Assert.Single(got)).MsgHeadStacks[0]);
            // There are two Disconnected events: one from ForceDisconnect earlier and one from the
            // server closing the link here.
            Assert.Equal(2, heard.All().Count(e => e == "Disconnected"));
            Assert.False(m.ConnectedToServer);
            server.Stop();
        }

        [Fact]
        public void SessionsLoginsAndAReconnectedSessionFindTheirAccountAndAnUnknownTokenIsRefused()
        {
            SpringServer server = new SpringServer(0).Start();
            Heard heard = new Heard();
            SpringCommManager m = ServerTestKit.NewManager(heard);
            ServerTestKit.StartSession(m, server);
            // Before Login, DoRequest refuses with false and never calls the callback.
            Assert.False(m.DoRequest<GetPixIDResponse>(new GetPixID(), r => Assert.Fail("answered while not logged in")));
            m.Login();
            ServerTestKit.Until(() => m.ConnectedToServer, m);
            string id = m.GetUserSelvanexID();
            Assert.NotNull(server.FindAccount(id));
            // Login hands the token to the listener in the single LoginSucceded it heard.
            string token = heard.Logins.Single().ATOK;

            m.ForceDisconnect();
            Assert.True(m.StartConnection("127.0.0.1", server.Port));
            // Reconnecting keeps the session, so the login that follows finds the same account id.
            m.ReconnectSession();
            ServerTestKit.Until(() => m.IsSessionConnected, m);
            m.Login();
            ServerTestKit.Until(() => m.ConnectedToServer, m);
            Assert.Equal(id, m.GetUserSelvanexID());

            SpringCommManager other = ServerTestKit.NewManager(null);
            ServerTestKit.StartSession(other, server);
            // A second manager that presents the first manager's token and id logs in as the same
            // account.
            other.LoginWithGameAccount(token, id, SocialType.SelvanexClient);
            ServerTestKit.Until(() => other.ConnectedToServer, other);
            Assert.Equal(id, other.GetUserSelvanexID());

            Heard refusedHeard = new Heard();
            SpringCommManager refused = ServerTestKit.NewManager(refusedHeard);
            ServerTestKit.StartSession(refused, server);
            // A token the server never issued gets LoginFailed, and the manager stays unconnected.
            refused.LoginWithGameAccount("not-a-token-the-server-issued", "g-1", SocialType.Google);
            ServerTestKit.Until(() => refusedHeard.All().Contains("LoginFailed"), refused);
            Assert.False(refused.ConnectedToServer);
            server.Stop();
        }

        [Fact]
        public void SubAccountLoginLinksToTheGivenIdOrMakesANewOneAndIsFoundAgain()
        {
            SpringServer server = new SpringServer(0).Start();
            SpringCommManager owner = ServerTestKit.LogIn(ServerTestKit.NewManager(null), server);
            string id = owner.GetUserSelvanexID();

            SpringCommManager m = ServerTestKit.StartSession(ServerTestKit.NewManager(null), server);
            // The owner's token and id link g-1 to the owner's account.
            Sub_LoginResponse linked = Assert.IsType<Sub_LoginResponse>(ServerTestKit.Ask(m, cb => m.LoginWithSubAccount(owner.mSelvanexAToken, SocialType.Google, cb, id, "g-1")));
            Assert.Equal(id, linked.PIXID);
            // An empty token and id create a new account for g-2.
            Sub_LoginResponse fresh = Assert.IsType<Sub_LoginResponse>(ServerTestKit.Ask(m, cb => m.LoginWithSubAccount("", SocialType.Google, cb, "", "g-2")));
            Assert.NotEqual(id, fresh.PIXID);
            Assert.NotNull(server.FindAccount(fresh.PIXID));
            // Asking again with only g-1 finds the account it was linked to.
            Sub_LoginResponse found = Assert.IsType<Sub_LoginResponse>(ServerTestKit.Ask(m, cb => m.LoginWithSubAccount("", SocialType.Google, cb, "", "g-1")));
            Assert.Equal(id, found.PIXID);
            server.Stop();
        }

        [Fact]
        public void DoRequestIAPRegionVersionAndPixIDAreAnsweredFromTheServersStateAndNothingIsPaid()
        {
            // This server answers game code OBX with 12 and any other code with 7, as the two
            // requests below show.
            SpringServer server = new SpringServer(0, "7", "OBX=12").Start();
            SpringCommManager m = ServerTestKit.LogIn(ServerTestKit.NewManager(null), server);

            Get_GameRegionVersionResponse viaDo = Assert.IsType<Get_GameRegionVersionResponse>(ServerTestKit.Ask(m, cb => m.DoRequest<Get_GameRegionVersionResponse>(new Get_GameRegionVersion { GC = "OBX", RC = "3" }, cb)));
            Assert.Equal("12", viaDo.RC);
            Assert.Equal("7", Assert.IsType<Get_GameRegionVersionResponse>(ServerTestKit.Ask(m, cb => m.GetGameRegionVersion("OTHER", "3", cb))).RC);

            // Every purchase check comes back with s false, so nothing is counted as paid.
            Assert.False(Assert.IsType<IAP_GoogleCheckResponse>(ServerTestKit.Ask(m, cb => m.DoGoogleIAPValidation(new IAP_GoogleCheck(), cb))).s);
            Assert.False(Assert.IsType<IAP_AmazonCheckResponse>(ServerTestKit.Ask(m, cb => m.DoAmazonIAPValidation(new IAP_AmazonCheck(), cb))).s);
            Assert.False(Assert.IsType<IAP_IOSCheckResponse>(ServerTestKit.Ask(m, cb => m.DoIOSIAPValidation(new IAP_IOSCheck(), cb))).s);

            SpringCommManager other = ServerTestKit.LogIn(ServerTestKit.NewManager(null), server);
            // GetPixID maps another account's token to that account's id; a token no account holds
            // gets an ErrorDataPacket.
            Assert.Equal(other.GetUserSelvanexID(), Assert.IsType<GetPixIDResponse>(ServerTestKit.Ask(m, cb => m.GetPixID(other.mSelvanexAToken, cb))).PID);
            Assert.IsType<ErrorDataPacket>(ServerTestKit.Ask(m, cb => m.GetPixID("nobody's token", cb)));
            server.Stop();
        }

        [Fact]
        public void GameEventsListNewerIdsGiveMetadataRecordScoresAndPayARewardOnce()
        {
            SpringServer server = new SpringServer(0).Start();
            // AddEvent returns a number that serves as the version; asking for ids newer than the
            // first event's number lists only the second event.
            int spring = server.AddEvent("spring-cup", "{\"name\":\"Spring cup\"}");
            server.AddEvent("summer-cup", "{}");
            SpringCommManager m = ServerTestKit.LogIn(ServerTestKit.NewManager(null), server);
            string id = m.GetUserSelvanexID();

            GameEvents_GetGameEventIDsFromCurrentVersion_Response ids = Assert.IsType<GameEvents_GetGameEventIDsFromCurrentVersion_Response>(ServerTestKit.Ask(m, cb => m.GetEventsIDFromVersion(default(EventPlatforms), spring, cb)));
            Assert.Equal(new[] { "summer-cup" }, ids.IDS);
            Get_GameEventGetEventMetaFromEventID_Response meta = Assert.IsType<Get_GameEventGetEventMetaFromEventID_Response>(ServerTestKit.Ask(m, cb => m.GetEventsMetadata("spring-cup", cb)));
            Assert.Equal("{\"name\":\"Spring cup\"}", meta.META);

            Assert.True(Assert.IsType<Set_GameEventParticipationRequest_Return>(ServerTestKit.Ask(m, cb => m.ParticipateEventRequest("spring-cup", id, cb))).s);
            Assert.True(Assert.IsType<Set_GameEventSubmitEventRequest_Response>(ServerTestKit.Ask(m, cb => m.SubmitGameEventRequest("spring-cup", 40, id, cb))).s);
            // The submitted score is recorded on the server under the player's id.
            Assert.Equal(40, server.FindEvent("spring-cup").Scores[id]);
            Assert.True(Assert.IsType<Set_GameEventCollectReward_Return>(ServerTestKit.Ask(m, cb => m.CollectReward("spring-cup", id, cb))).s);
            // A second collection of the same reward is refused.
            Assert.False(Assert.IsType<Set_GameEventCollectReward_Return>(ServerTestKit.Ask(m, cb => m.CollectReward("spring-cup", id, cb))).s);
            server.Stop();
        }
    }

    /// <summary>
    /// The collection turns off parallel runs, so tests sharing SpringCommManager.Singleton never
    /// overlap.
    /// </summary>
    [CollectionDefinition("SpringCommManager.Singleton", DisableParallelization = true)]
    public class SingletonCollection
    {
    }

    // The PixBox check handlers confirm through SpringCommManager.Singleton, as the game joins them, so this runs on the Singleton, alone.
    [Collection("SpringCommManager.Singleton")]
    public class ServerPixBoxTests
    {
        [Fact]
        public void PixBoxStoresAPackageForEachRecipientAndCheckingInboxAndOutboxDropsWhatWasConfirmed()
        {
            SpringServer server = new SpringServer(0).Start();
            SpringCommManager other = ServerTestKit.LogIn(ServerTestKit.NewManager(null), server);
            SpringCommManager me = SpringCommManager.Singleton;
            // The Singleton is set up here, and the finally block disconnects it so the shared
            // instance is not left connected.
            me.Initialize();
            try
            {
                ServerTestKit.LogIn(me, server);
                Account mine = server.FindAccount(me.GetUserSelvanexID());
                Account theirs = server.FindAccount(other.GetUserSelvanexID());
                List<string> to = new List<string> { mine.ID, theirs.ID };
                // Sending to both accounts puts one package in each inbox and one in the sender's
                // outbox.
                Assert.True(Assert.IsType<SendPixBoxPackageResponse>(ServerTestKit.Ask(me, cb => me.SendServerProcessedPackage(to, new PixPackage { DATA = "gift" }, cb))).s);
                Assert.Equal("gift", Assert.Single(mine.Inbox).DATA);
                Assert.Single(mine.Outbox);
                Assert.Single(theirs.Inbox);

                // Checking the inbox confirms what was received, and the server drops only the
                // sender's copy; the other account's inbox keeps its package.
                me.CheckInbox();
                ServerTestKit.Until(() => mine.Inbox.Count == 0, me);
                me.CheckOutbox();
                ServerTestKit.Until(() => mine.Outbox.Count == 0, me);
                Assert.Single(theirs.Inbox);
                // A recipient with no account makes the send fail with an ErrorDataPacket.
                Assert.IsType<ErrorDataPacket>(ServerTestKit.Ask(me, cb => me.SendServerProcessedPackage(new List<string> { "nobody" }, new PixPackage { DATA = "x" }, cb)));
            }
            finally
            {
                me.ForceDisconnect();
                server.Stop();
            }
        }
    }

    /// <summary>
    /// Listener that records what the manager reports; the interface is implemented explicitly, so
    /// the callbacks are reached only through SpringTCPSocketInterface.
    /// </summary>
    public class Heard : SpringTCPSocketInterface
    {
        /// <summary>
        /// ConcurrentQueue lets All take a snapshot in arrival order while callbacks keep adding
        /// events.
        /// </summary>
        private ConcurrentQueue<string> mEvents = new ConcurrentQueue<string>();
        /// <summary>
        /// Keeps each LoginResponse so tests can read the token the server issued.
        /// </summary>
        public ConcurrentQueue<LoginResponse> Logins = new ConcurrentQueue<LoginResponse>();

        public string[] All()
        {
            return mEvents.ToArray();
        }

        void SpringTCPSocketInterface.SessionConnected()
        {
            mEvents.Enqueue("SessionConnected");
        }

        void SpringTCPSocketInterface.SessionDisconnected()
        {
            mEvents.Enqueue("SessionDisconnected");
        }

        void SpringTCPSocketInterface.LoginSucceded(LoginResponse inResponse)
        {
            Logins.Enqueue(inResponse);
            mEvents.Enqueue("LoginSucceded");
        }

        void SpringTCPSocketInterface.LoginFailed(ErrorDataPacket inEDP)
        {
            mEvents.Enqueue("LoginFailed");
        }

        void SpringTCPSocketInterface.Connected()
        {
            mEvents.Enqueue("Connected");
        }

        void SpringTCPSocketInterface.FailedConnection()
        {
            mEvents.Enqueue("FailedConnection");
        }

        void SpringTCPSocketInterface.Disconnected()
        {
            mEvents.Enqueue("Disconnected");
        }
    }

    public static class ServerTestKit
    {
        /// <summary>
        /// A null listener is allowed; the listener is added before Initialize is called.
        /// </summary>
        public static SpringCommManager NewManager(Heard inHeard)
        {
            SpringCommManager m = new SpringCommManager();
            if (inHeard != null)
                m.AddClientSpringComTCPSocketInterface(inHeard);
            m.Initialize();
            return m;
        }

        public static SpringCommManager StartSession(SpringCommManager inM, SpringServer inServer)
        {
            // The step fails at once if the connection cannot be opened.
            Assert.True(inM.StartConnection("127.0.0.1", inServer.Port));
            inM.StartSession();
            Until(() => inM.IsSessionConnected, inM);
            return inM;
        }

        public static SpringCommManager LogIn(SpringCommManager inM, SpringServer inServer)
        {
            // Login is sent only after the session is confirmed, because a manager that is not
            // logged in refuses requests.
            StartSession(inM, inServer);
            inM.Login();
            Until(() => inM.ConnectedToServer, inM);
            return inM;
        }

        // Sends through inCall and returns the one answer its callback got.
        public static object Ask(SpringCommManager inM, Func<RequestProcessed, bool> inCall)
        {
            ConcurrentQueue<object> got = new ConcurrentQueue<object>();
            // The call must report that it sent the request; the callback queues each answer it
            // receives.
            Assert.True(inCall(r => got.Enqueue(r)));
            Until(() => got.Count > 0, inM);
            object answer;
            // Only the first answer is returned; if more arrive, they are left in the queue.
            got.TryDequeue(out answer);
            return answer;
        }

        public static void Until(Func<bool> inDone, SpringCommManager inPump)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!inDone())
            {
                // Pumping is what delivers answers and callbacks, so a condition that depends on
                // them never holds without it; the assert sets a ten-second limit.
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                inPump.PumpAndDump();
                Thread.Sleep(2);
            }
        }

        public static int ClosedPort()
        {
            // Binding to port 0 and stopping the listener yields a port number that nothing is
            // listening on afterwards.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
