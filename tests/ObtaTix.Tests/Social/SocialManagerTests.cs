/*
 * Tests SocialManagerMain as the game builds it, with no server. They cover offline frame updates,
 * signing in through a platform account, forwarding achievement and leaderboard calls, sign-ins
 * that end up skipped, and saving and loading the user's blocks. The constructor clears the static
 * Google and Facebook managers, so a test that needs a platform first creates one with
 * OnCreate_Android or an Initialize method and then signs in. Each PlatformAccount read from those
 * static fields records what reached that platform, and the assertions read those records. Saving
 * and loading go through SEngine.Writer and SEngine.Reader over a MemoryStream.
 */
using System.Collections.Generic;
using System.IO;
using Spring.Comms;
using SpringSocial;
using SpringSocial.Friends;
using SpringSocial.Party;
using SpringSocial.PixBox.Messages;
using SpringSocial.Server;
using SpringSocial.SocialPlatforms;
using Xunit;

namespace ObtaTix.Tests.Social
{
    public class SocialManagerTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so this reset runs before each test in the
        /// class.
        /// </summary>
        public SocialManagerTests()
        {
            // The platform managers are static: start each test from the desktop game's state.
            SocialManagerMain.playservicesmanager = null;
            SocialManagerMain.facebookmanager = null;
        }

        // As Obbenex_Player makes it.
        static SocialManagerMain MakeAsTheGame()
        {
            // The third argument turns PixBox off, as Make(bool pixBox) in the server tests shows,
            // so no inbox traffic is involved here.
            return new SocialManagerMain(true, SocialType.DEFAULT, false, "Obbenex");
        }

        /// <summary>
        /// Builds count ids with a two-digit, zero-padded suffix. For example, Ids("A", 3) gives
        /// A00, A01 and A02, which is why achievement 2 is asserted as "A02" and leaderboard 1 as
        /// "L01".
        /// </summary>
        static List<string> Ids(string prefix, int count)
        {
            List<string> ids = new List<string>();
            for (int i = 0; i < count; i++)
                ids.Add(prefix + i.ToString("D2"));
            return ids;
        }

        /// <summary>
        /// Makes the four calls the game makes: achievement 0 at progress 0.5, a score of 4200 on
        /// leaderboard 1, then both screens.
        /// </summary>
        static void CallAllFourAsTheGame(SocialManagerMain social, SocialType type)
        {
            social.Achievements.AchievementProgressMade(0, 0.5f, type);
            social.Achievements.SubmitScoreToLeaderboard(4200, 1, type);
            social.Achievements.ShowAchievements(type);
            social.Achievements.ShowLeaderboard(1, type);
        }

        [Fact]
        public void MadeAsTheGameItRunsOfflineEveryFrameAndTheDesktopSocialTypeReachesNoPlatform()
        {
            SocialManagerMain social = MakeAsTheGame();
            SocialType best = SocialManagerMain.GetBestSocialTypeForThisPlatform();
            // On the test host the best type is None, so the sign-in and the first batch of calls
            // below all use None.
            Assert.Equal(SocialType.None, best);

            // Game1.SetUpGameCenter, then the guards of CheckLevelsCompleteAchievements.
            social.SignInTo(best, false);
            // Initializing Google Play adds the Google type even though no account has signed in,
            // so the second batch runs through the path for a platform that is present but not
            // signed in.
            social.InitializeGoogePlay(Ids("A", 15), Ids("L", 13));
            Assert.True(social.HasThisSocialType(SocialType.Google));
            CallAllFourAsTheGame(social, best);
            CallAllFourAsTheGame(social, SocialType.Google);
            for (int frame = 0; frame < 120; frame++)
                social.UpdateSocialManager();

            Assert.False(social.IsSignedInToThisSOcialType(best));
            Assert.False(social.PlayerHasPreviouslySkippedThisSignIn(best));
            Assert.Empty(social.GetUser().socialpaircontainer.GetAllAvaialbleSocials());
        }

        [Fact]
        public void SigningInThroughAPlatformLinksItsAccountAndAchievementsAndLeaderboardsReachIt()
        {
            SocialManagerMain social = MakeAsTheGame();
            SocialManagerMain.OnCreate_Android(new Android.App.Activity(), false, true);
            social.InitializeGoogePlay(Ids("A", 15), Ids("L", 13));
            PlatformAccount google = SocialManagerMain.playservicesmanager;
            // The platform account is signed in before the manager asks for it, so one
            // UpdateSocialManager after SignInTo is enough to link it.
            google.SignInAs("g-1", "tok", "Ann");

            social.SignInTo(SocialType.Google, false);
            social.UpdateSocialManager();
            Assert.True(social.IsSignedInToThisSOcialType(SocialType.Google));
            bool has;
            Assert.Equal("g-1", social.getThisSocialPair(SocialType.Google, out has).UID);
            Assert.Equal("Ann", social.GetUser().socialpaircontainer.PrimaryDisplayName);
            // The new Google pair is now waiting to be registered on the server as a sub-account.
            Assert.True(social.GetUser().HasSubAccountToRegisterOnServer);

            CallAllFourAsTheGame(social, SocialType.Google);
            // Progress 0.5 is recorded as 0.5, while 100 arrives at the platform as 1f.
            social.Achievements.AchievementProgressMade(2, 100, SocialType.Google);
            social.UpdateSocialManager();
            Assert.Equal(new Dictionary<string, float> { { "A00", 0.5f }, { "A02", 1f } }, google.ReportedAchievements);
            Assert.Equal(new[] { new KeyValuePair<string, int>("L01", 4200) }, google.SubmittedScores);
            // ShowLeaderboard(1) shows up as the leaderboard id "L01", next to the "achievements"
            // screen.
            Assert.Equal(new[] { "achievements", "L01" }, google.ShownScreens);
        }

        [Fact]
        public void APlatformThatIsNotSignedInIsNeverAskedForAchievementsAndItsSignInCountsAsSkipped()
        {
            SocialManagerMain social = MakeAsTheGame();
            // This creates iOS_gamecentermanager with no account signed in.
            social.InitializeGameCenter(Ids("A", 15), Ids("L", 13));
            PlatformAccount gameCenter = SocialManagerMain.iOS_gamecentermanager;

            social.SignInTo(SocialType.GameCenter, false);
            Assert.Equal(SocialSignInStateAndeErrors.SigningIn, social.signinstate);
            CallAllFourAsTheGame(social, SocialType.GameCenter);
            // With no account, the sign-in ends within these three frames: the state returns to
            // None and the sign-in counts as skipped. None of the four calls reaches the platform.
            for (int frame = 0; frame < 3; frame++)
                social.UpdateSocialManager();

            Assert.Empty(gameCenter.ReportedAchievements);
            Assert.Empty(gameCenter.SubmittedScores);
            Assert.Empty(gameCenter.ShownScreens);
            Assert.True(social.PlayerHasPreviouslySkippedThisSignIn(SocialType.GameCenter));
            Assert.Equal(SocialSignInStateAndeErrors.None, social.signinstate);

            // Asking again lifts the skip; what waited reaches the platform once it has an account.
            social.SignInTo(SocialType.GameCenter, false);
            Assert.False(social.PlayerHasPreviouslySkippedThisSignIn(SocialType.GameCenter));
            gameCenter.SignInAs("gc-1", "tok", "Bo");
            social.UpdateSocialManager();
            // Once the account exists, a single frame delivers the held progress and score, but
            // the two show calls are not replayed.
            Assert.Equal(0.5f, gameCenter.ReportedAchievements["A00"]);
            Assert.Single(gameCenter.SubmittedScores);
            Assert.Empty(gameCenter.ShownScreens);
        }

        // A player with something in every save block.
        static SocialManagerMain MakeFilled()
        {
            // Game Center has an account before sign-in and gets linked. The Facebook sign-in
            // counts as skipped after the frame, which the load test checks.
            SocialManagerMain social = MakeAsTheGame();
            SocialManagerMain.OnCreate_Android(new Android.App.Activity(), true, true);
            SocialManagerMain.iOS_gamecentermanager.SignInAs("gc-1", "tok", "Ann");
            social.SignInTo(SocialType.GameCenter, false);
            social.SignInTo(SocialType.Facebook, false);
            social.UpdateSocialManager();

            UserData user = social.GetUser();
            // Each of the following lines fills one save block: the name flag, a received and a
            // consumed message, a connected friend and a party. The party member px-2 is also the
            // connected friend, and PartyOnLoadTests shows a party keeps only such members when
            // loaded.
            user.socialpaircontainer.DisplayNameHasBeenUploadedToServer = true;
            user.pixmessages.AddRecievedMessage(new LocalRecievedPixMessage("m1", "px-2", "Afr", "FrndRqst", "Cy"));
            user.pixmessages.ConsumedMessages_UID.Add("m0");
            ConnectedPlayer friend = new ConnectedPlayer();
            friend.socialdata.SetSocialPair(SocialType.SelvanexClient, "px-2", "", "Cy");
            user.connectedPlayers.Add(friend);
            user.Partylists.Parties.Add(new ServerReturendPartyHolder(new List<string> { "px-2" }, new List<string> { "Cy" }, default(PartyType), ServerRequestErrorType.Unassigned_None));
            return social;
        }

        static byte[] Save(SocialManagerMain social)
        {
            MemoryStream ms = new MemoryStream();
            // The bytes are read after the using block ends, and MemoryStream.ToArray still
            // returns them even if disposing the writer closed the stream.
            using (SEngine.Writer writer = new SEngine.Writer(ms))
                social.SaveSocialManager(writer);
            return ms.ToArray();
        }

        [Fact]
        public void SaveThenLoadKeepsEveryBlock()
        {
            byte[] saved = Save(MakeFilled());

            SocialManagerMain loaded = MakeAsTheGame();
            MemoryStream ms = new MemoryStream(saved);
            loaded.LoadSocialManager(new SEngine.Reader(ms), false);

            // Loading consumed exactly the bytes that were written, no more and no fewer.
            Assert.Equal(ms.Length, ms.Position);
            // Saving the loaded manager reproduces the same bytes, so loading restores everything
            // that saving writes.
            Assert.Equal(saved, Save(loaded));
            bool has;
            Assert.Equal("gc-1", loaded.getThisSocialPair(SocialType.GameCenter, out has).UID);
            Assert.True(loaded.HasThisSocialType(SocialType.GameCenter));
            Assert.True(loaded.PlayerHasPreviouslySkippedThisSignIn(SocialType.Facebook));
            Assert.Equal("Cy", loaded.GetUser().pixmessages.RecievedMessages[0].PayLoad);
        }

        [Fact]
        public void AnOlderSaveIsReadOnlyAsFarAsItsVersionGoes()
        {
            UserData user = MakeFilled().GetUser();
            MemoryStream ms = new MemoryStream();
            using (SEngine.Writer writer = new SEngine.Writer(ms))
            {
                // What a version 4 build wrote: no V3 block, nothing after V4.
                writer.WriteInt("s", 4);
                writer.WriteBool("s", true);
                user.SaveSocials(writer);
                user.SaveV1(writer);
                user.SaveV2(writer);
                user.SaveV4(writer);
                // This trailing value shows that the loader stops after the V4 block instead of
                // reading on.
                writer.WriteInt("next", 99);
            }
            ms.Position = 0;

            SocialManagerMain loaded = MakeAsTheGame();
            SEngine.Reader reader = new SEngine.Reader(ms);
            loaded.LoadSocialManager(reader, false);
            int next = 0;
            reader.ReadInt("next", ref next);

            Assert.Equal(99, next);
            UserData back = loaded.GetUser();
            Assert.Equal("Ann", back.socialpaircontainer.PrimaryDisplayName);
            Assert.True(loaded.PlayerHasPreviouslySkippedThisSignIn(SocialType.Facebook));
            Assert.Single(back.pixmessages.RecievedMessages);
            // Consumed message ids, connected players and parties come back empty, so they live in
            // blocks that a version 4 save does not write.
            Assert.Empty(back.pixmessages.ConsumedMessages_UID);
            Assert.Empty(back.connectedPlayers);
            Assert.Empty(back.Partylists.Parties);
        }
    }
}
