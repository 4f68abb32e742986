// Two players join the game server through SocialManagerMain with PixBox on: Ann sends Bob a friend request, changes
// her display name and tells him, and Bob reads both from his PixBox. SpringSocial talks through the process-wide
// SpringCommManager.Singleton, one connection a process, so each player is this program started again as its own
// process ("player <name> [<friend's client id> <new name>]"). The server is the one SPRING_SERVER names, or else a
// stand-in started here on a free loopback port.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Spring.Comms;
using SpringServerStandIn;
using SpringSocial;
using SpringSocial.Friends;
using SpringSocial.PixBox.Messages;
using SpringSocial.ServerQuery;

namespace TwoPlayers
{
    public static class Program
    {
        /// <summary>
        /// With "player" and a name, this process is one player; otherwise it is the coordinator
        /// that picks the server, starts both players and relays their output.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length > 1 && args[0] == "player")
            {
                // Only with both a friend's id and a new name (four arguments) does a player send;
                // with just a name, as Bob is started, both are null and the player waits to read
                // its PixBox instead.
                return Player(args[1], args.Length > 3 ? args[2] : null, args.Length > 3 ? args[3] : null);
            }

            SpringServer server = null;
            string address = Environment.GetEnvironmentVariable("SPRING_SERVER");
            if (string.IsNullOrEmpty(address))
            {
                server = new SpringServer(0).Start();
                address = "127.0.0.1:" + server.Port;
            }
            Console.WriteLine("game server: " + address);

            // Bob starts first because Ann's command line needs his client id, which only he can
            // report once logged in.
            Process bob = StartPlayer(address, "player", "Bob");
            string bobID = Echo(bob, "Bob");
            if (bobID == null)
            {
                return 1;
            }
            Process ann = StartPlayer(address, "player", "Ann", bobID, "Annie");
            // The first call returns at Ann's "ID" line; the second relays the rest of her lines
            // until her output ends, since none of them starts with "ID ".
            string annID = Echo(ann, "Ann");
            Echo(ann, "Ann");
            ann.WaitForExit();

            // Ann is done: Bob looks in his PixBox.
            bob.StandardInput.WriteLine("go");
            // Bob's id was already read, so this relays his "read" lines until he exits.
            Echo(bob, "Bob");
            bob.WaitForExit();

            if (server != null)
            {
                Console.WriteLine("server: " + annID + " is called \"" + server.FindAccount(annID).DisplayName + "\", " + bobID + " \"" + server.FindAccount(bobID).DisplayName + "\"");
                server.Stop();
            }
            return ann.ExitCode == 0 && bob.ExitCode == 0 ? 0 : 1;
        }

        /// <summary>
        /// Starts this same program again as a child player, with the given arguments after any
        /// host path.
        /// </summary>
        static Process StartPlayer(string address, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo(Environment.ProcessPath);
            // Under "dotnet Program.dll" the process path is the dotnet host, so the assembly path
            // must come first or the child would not run this program.
            if (Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet")
            {
                start.ArgumentList.Add(typeof(Program).Assembly.Location);
            }
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            start.Environment["SPRING_SERVER"] = address;
            // Standard input carries the "go" line to Bob; standard output is what Echo reads.
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            return Process.Start(start);
        }

        // Passes the player's lines on until it says its client id (returned) or ends.
        static string Echo(Process player, string name)
        {
            string line;
            while ((line = player.StandardOutput.ReadLine()) != null)
            {
                Console.WriteLine(name + ": " + line);
                if (line.StartsWith("ID "))
                {
                    // "ID 42" gives "42".
                    return line.Substring(3);
                }
            }
            return null;
        }

        static int Player(string name, string friendID, string newName)
        {
            SocialManagerMain social = new SocialManagerMain(true, SocialType.DEFAULT, true, "TwoPlayers");
            UserData user = social.GetUser();
            // The name is set before the first update, so the wait below can see this name reach
            // the server.
            user.socialpaircontainer.PrimaryDisplayName = name;

            // Logged in, and the server has the name.
            if (!Run(social, () => user.HasPixID() && user.socialpaircontainer.DisplayNameHasBeenUploadedToServer))
            {
                Console.WriteLine("could not log in to " + Environment.GetEnvironmentVariable("SPRING_SERVER"));
                return 1;
            }
            bool HasPix = false;
            string myID = user.GetThisSocialPair(SocialType.SelvanexClient, out HasPix).UID;
            // The "ID " prefix is what the coordinator's Echo watches for.
            Console.WriteLine("ID " + myID);

            if (friendID == null)
            {
                // Blocks until the coordinator writes "go", after Ann has exited, so her messages
                // are already on the server.
                Console.In.ReadLine();
                Run(social, () => !ServerQueryManager.IsRunningServerRequest);
                ServerQueryManager.TryToGetPixBoxMssages(myID, user.pixmessages.ConsumedMessages_UID);
                // Two messages are expected, the friend request and the name change; a timeout
                // here shows up in the count check on return.
                Run(social, () => user.pixmessages.RecievedMessages.Count >= 2);
                foreach (LocalRecievedPixMessage message in user.pixmessages.RecievedMessages)
                {
                    Console.WriteLine("read " + MessageTypeStrings.GetStringToGenericPixBoxBaseMessageType(message.PixMessageType) + " from " + message.SenderUID + ": " + message.PayLoad);
                    user.pixmessages.ConsumedMessages_UID.Add(message.MessageUID);
                }
                return user.pixmessages.RecievedMessages.Count >= 2 ? 0 : 1;
            }

            ConnectedPlayer friend = new ConnectedPlayer();
            // The friend is known only by its client id; the other two fields are left empty.
            friend.socialdata.SetSocialPair(SocialType.SelvanexClient, friendID, "", "");
            bool built = false;

            SendableMessageFromClient request = new SendableMessageFromClient();
            request.ConstructAsFriendRequest(user, friend, out built);
            social.pixBoxManager.SendMessage(request, user);
            Console.WriteLine("sends a friend request to " + friendID);

            user.socialpaircontainer.PrimaryDisplayName = newName;
            // Clearing the flag makes the wait below succeed only once the new name, not the old
            // one, is uploaded.
            user.socialpaircontainer.DisplayNameHasBeenUploadedToServer = false;
            SendableMessageFromClient rename = new SendableMessageFromClient();
            rename.ConstructNameChange(user, friend, out built);
            social.pixBoxManager.SendMessage(rename, user);
            Console.WriteLine("is now called " + newName + ", and tells " + friendID);

            // Done when the pending queue is empty, meaning both messages were sent, and the new
            // name is on the server.
            bool sent = Run(social, () => user.pendingsandablemessages.GetOldestMessage() == null && user.socialpaircontainer.DisplayNameHasBeenUploadedToServer);
            Console.WriteLine(sent ? "the server has both messages and the new name" : "the server did not take everything");
            return sent ? 0 : 1;
        }

        // The game's frame loop, at most five seconds.
        static bool Run(SocialManagerMain social, Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before each update, so one already true returns at once
            // without updating.
            while (!done())
            {
                // The limit is checked before each update; at 16 ms sleeps plus update time, that
                // is at most about 300 frames.
                if (watch.ElapsedMilliseconds > 5000)
                {
                    return false;
                }
                social.UpdateSocialManager();
                Thread.Sleep(16);
            }
            return true;
        }
    }
}
