/*
 * Handles in-app purchases, achievement and leaderboard reporting, and a set of shared layout
 * values and sprite-sheet source rectangles. CheckUpgrades turns a pack button press into a
 * Purchase call with the identifier for the current mode and starts the PDelay purchase message.
 * The result comes back through OnPurchaseComplete or OnPurchaseFailed, which stop that message; a
 * successful purchase also applies the reward, saves, and refreshes the menu balls.
 * InAppPurchaseObserver is a game component that holds one pending identifier and reports its
 * outcome once about three seconds of game time have passed. Every achievement and leaderboard
 * call goes through obbenexplayer.socialManager, and each checks sign-in first. Level data is read
 * from the flat LevelScores array at index world * 40 + level.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using ObtaTix.Player_Dir;
using SpringSocial;
using Spring.Comms;
using Android.Content;
using System.Threading;


using Android.App;

namespace ObtaTix
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //Purchase Setup

        public void OnPurchaseComplete(string identifier, bool restored)
        {
            // The purchase message is closed as a success before the reward is applied, so the
            // message state no longer depends on which identifier arrived.
            PDelay.StopPurchaseMessage(true);
            // The normal identifiers and the NR identifiers are handled as separate cases. An
            // identifier that matches no case falls to default, which grants nothing, but the save
            // and menu refresh below still run.
            switch (identifier)
            {

                case identifierPack1:
                    {

                        Pack1Purchased = true;
                        break;
                    }
                case identifierPack2:
                    {

                        Pack2Purchased = true;
                        break;
                    }
                case identifierPack3:
                    {
                        // Pack 3 adds 2000 to both counters every time it completes, and this
                        // method never sets a purchased flag for it. For example, Knowledgeearned
                        // at 500 becomes 2500.
                        Knowledgeearned += 2000;
                        TotalKnowledge += 2000;
                        break;
                    }
                case NRidentifierPack1:
                    {
                        // Outside Rush mode, the NR pack also sets the knowledge bonus to 10.
                        // CheckLevelsCompleteAchievements reads a non-zero bonus as a reason to
                        // withhold PerfectPlayer progress. Pack1Purchased is set in both modes.
                        if (!ObbenexRush)
                        {
                            UnlockedKnowledgeBonus = 10;

                        }
                        Pack1Purchased = true;
                        break;
                    }
                case NRidentifierPack2:
                    {
                        // The same pattern applies to the time bonus. Outside Rush mode it becomes
                        // 10, and Pack2Purchased is set regardless of mode.
                        if (!ObbenexRush)
                        {
                            UnlockedTimeBonus = 10;

                        }
                        Pack2Purchased = true;
                        break;
                    }
                case NRidentifierPack3:
                    {
                        Knowledgeearned += 2000;
                        TotalKnowledge += 2000;
                        break;
                    }
                default:
                    break;
            }
             
            // Saving happens before the UI refresh, so the reward is stored even if the refresh
            // steps below throw.
            SaveAllSaveData();
            // The Rush strings are rebuilt only in Rush mode, where the purchase may change what
            // they show.
            if(ObbenexRush)
            {
                UpdateRushStrings();
            }
            // Each menu ball recomputes its lock state and rank from the updated LevelScores for
            // CurrentWorld and resets its unlock alpha. Its target colour components are then
            // written in place through the ref arguments.
            foreach (DNAMenuBalls ball in menuballs)
            {
                ball.CheckBallLockageAndRank(this, LevelScores, CurrentWorld);
                ball.SetUnlockAlpha(false);
                GetFloatWorldColours(ref ball.fTargetRed, ref ball.fTargetGreen, ref ball.fTargetBlue, CurrentWorld);
            }
        }

        /// <summary>
        /// Unlocks every level of every world. The outer loop runs once per entry in
        /// WorldPercentages, and each world's block of 40 slots is cleared for as many levels as
        /// NumberofLevelsPerworld gives. For example, world 2, level 5 is slot 5 + 2 * 40 = 85. A
        /// world count above 40 would reach into the next world's slots.
        /// </summary>
        public void UnlockAllLevels()
        {
            for (int loop2 = 0; loop2 < WorldPercentages.Length; loop2++)
            {
                for (int loop = 0; loop < NumberofLevelsPerworld[loop2]; loop++)
                {
                    LevelScores[loop + (loop2 * 40)].isLocked = false;
                }
            }


        }

        /// <summary>
        /// A failure only closes the purchase message with false; no flags, counters or saves
        /// change.
        /// </summary>
        public void OnPurchaseFailed(string identifier)
        {
            PDelay.StopPurchaseMessage(false);
        }

        /// <summary>
        /// The observer is asked to restore first and the restore message is shown second. The
        /// message stays up until OnRestoreComplete or OnRestoreFailed closes it.
        /// </summary>
        public void RestorePurchases()
        {
            purchaseObserver.RestorePurchases();
            PDelay.StartRestoreMessage();
        }

        public void OnRestoreComplete()
        {
            PDelay.StopRestoreMessage(true);
        }

        public void OnRestoreFailed()
        {
            PDelay.StopRestoreMessage(false);
        }


        /// <summary>
        /// Handles at most one purchase per call. Packs are checked in the order 1, 2, 3, and the
        /// first one that is pressed and not yet owned is bought, after which the method returns.
        /// For example, if Pack1Purchased is true and both pack 1 and pack 2 are pressed, only pack
        /// 2 is requested. Presses on packs already owned are ignored.
        /// </summary>
        public void CheckUpgrades(bool Pack1pressed, bool Pack2pressed, bool Pack3pressed)
        {
            if (!Pack1Purchased)
            {
                if (Pack1pressed)
                {
                    // Rush mode uses the NR identifier set, so OnPurchaseComplete takes the
                    // matching branch with its mode-dependent bonus rules.
                    if (ObbenexRush)
                    {
                        Purchase(NRidentifierPack1);
                    }
                    else
                    {
                        Purchase(identifierPack1);
                    }
                    // Started after the request is made; OnPurchaseComplete or OnPurchaseFailed
                    // closes it with the outcome.
                    PDelay.StartPurchaseMessage();
                    return;
                }
            }
            if (!Pack2Purchased)
            {
                if (Pack2pressed)
                {
                    if (ObbenexRush)
                    {
                        Purchase(NRidentifierPack2);
                    }
                    else
                    {
                        Purchase(identifierPack2);
                    }
                    PDelay.StartPurchaseMessage();
                    return;
                }
            }

            if (!Pack3Purchased)
            {
                if (Pack3pressed)
                {
                    if (ObbenexRush)
                    {
                        Purchase(NRidentifierPack3);
                    }
                    else
                    {
                        Purchase(identifierPack3);
                    }
                    PDelay.StartPurchaseMessage();
                    return;
                }
            }
        }


        public void UpdateInAppPurchases(float DeltaTime)
        {
        }


        //End Purchase Setup

        public static bool ObbenexRush = false;


        /// <summary>
        /// Per-mission record holding world, score, play count, unlock cost, name and lock state.
        /// </summary>
        public struct StructMissionInfo
        {
            public int World;
            public int Score;
            public int NumberOfTimesPlayed;
            public int RequiredKnowledgeToUnlock;
            public string MissionName;
            public bool isLocked;


            /// <summary>
            /// A new mission starts with zero score and zero plays. It stays locked until something
            /// such as UnlockAllLevels clears isLocked.
            /// </summary>
            public StructMissionInfo(int world, int requiredknowledgetounlock, string missionname)
            {
                World = world;
                RequiredKnowledgeToUnlock = requiredknowledgetounlock;
                MissionName = missionname;
                NumberOfTimesPlayed = 0;
                Score = 0;

                isLocked = true;
            }
        }


        /// <summary>
        /// Reference resolution of 800 by 480. effects_fibers below covers exactly this size.
        /// </summary>
        internal static Vector2 ReferencescreenRes = new Vector2(800, 480);

        public static float WrongMoveTime = 0.5f;
        public static int wrongnumberfadeoutspeed = 300;
        public static int explodingboxfadeoutspeed = 300;
        public static int timerfadeoutspeed = 300;

        /// <summary>
        /// One Random instance is shared by all users of Game1. System.Random is not thread-safe,
        /// so calls need to stay on one thread.
        /// </summary>
        public static System.Random Rnd = new System.Random();



        //Achievements and Leaderboards Observer
        #region Achievements and Leaderboards

        enum Obbenex_Achievement
        {
            /// <summary>
            /// The enum values are cast to int and used as indexes into achievementsId, so their
            /// order must match the order of the Add calls in InitializePlatformGameService.
            /// GettingStarted is 0.
            /// </summary>
            GettingStarted,

            AttackingTime,
            TimeAttacked,

            Microorganisms,
            Ocean,
            Land,
            ComplexLife,
            AllLevels,

            RankMicro,
            RankOcean,
            RankLand,
            RankLife,
            RankAllLevels,
            PerfectPlayer,

            SpaceLiftDangerPanic,
            /// <summary>
            /// Count is 15, the number of achievement ids added in InitializePlatformGameService.
            /// </summary>
            Count,
        }
        enum Obbenex_Leaderboard
        {
            /// <summary>
            /// Cast to int, these values index leaderboardsId, so the order must match the
            /// leaderboard Add calls. TimeTrialCombinedScores is 0, and Ichi through Roku are 1 to
            /// 6.
            /// </summary>
            TimeTrialCombinedScores,
            Ichi,
            Ni,
            San,
            Shi,
            Go,
            Roku,
            SpaceLiftDangerPanic,

            MicroorganismsHighScore,
            OceanHighScore,
            LandHighScore,
            ComplexLifeHighScore,
            UniverseHighScore,
            /// <summary>
            /// Count is 13, the number of leaderboard ids added in InitializePlatformGameService.
            /// </summary>
            Count,
        }

        #endregion

        /////// Timer Setup /////////////////////
        public static Vector2 TimeRemaining = new Vector2(200, 20);


        #region Game1_Colours
        /// <summary>
        /// Game component that resolves purchase requests one at a time. Its constructor adds it to
        /// game1.Components, so the game drives its Update and Draw every frame without any other
        /// call.
        /// </summary>
        class InAppPurchaseObserver : DrawableGameComponent
        {

            /// <summary>
            /// Identifiers requested while a different one is pending. All of them are reported as
            /// failures when the pending request resolves.
            /// </summary>
            private List<string> failed = new List<string>();

            private Game1 game1;
            /// <summary>
            /// Identifier of the pending request; null means idle.
            /// </summary>
            private string active = null;
            /// <summary>
            /// Seconds of game time since the pending request was last started or restarted.
            /// </summary>
            private float time = 0;
            private Random random;

            private SpriteFont font;
            /// <summary>
            /// Seconds left to count down, set to 3 in the failure path and clamped so it never
            /// goes below 0.
            /// </summary>
            private float failtimer = 0;
            private SpriteBatch sb;

            public InAppPurchaseObserver(Game1 game1) : base(game1)
            {
                this.game1 = game1;
                this.random = new System.Random();
                game1.Components.Add(this);
            }


            public override void Update(GameTime gameTime)
            {
                base.Update(gameTime);

                // this is really bad practice as we don't have the LoadContent method available
                if (font == null) Initialize();

                if (failtimer > 0)
                {
                    // Math.Max stops the countdown at 0. For example, 0.01 s left with a 0.016 s
                    // frame gives 0 rather than -0.006.
                    failtimer = System.Math.Max(0, failtimer - (float)gameTime.ElapsedGameTime.TotalSeconds);
                }

                if (active != null)
                {
                    // Only game time is counted, so while the game is not updating the wait does
                    // not advance. At 60 frames per second the request resolves on roughly the
                    // 181st frame.
                    time += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // Once more than 3 seconds have built up, the pending identifier is reported
                    // back to game1. The queued identifiers follow, then the state is reset.
                    if (time > 3)
                    {
                        if (random.NextDouble() < 2.5)
                        {
                            game1.OnPurchaseComplete(active, false);
                        }
                        else
                        {
                            game1.OnPurchaseFailed(active);
                            failtimer = 3;
                        }

                        // it is safe to do so since only one was purchasable at a time
                        foreach (string item in failed)
                        {
                            game1.OnPurchaseFailed(item);
                        }

                        // Clearing comes after the reports, so the next Purchase call finds the
                        // observer idle and starts a fresh 3-second wait.
                        active = null;
                        failed.Clear();
                    }
                }
            }

            public override void Draw(GameTime gameTime)
            {
                base.Draw(gameTime);

                if (failtimer > 0)
                {
                    // The font and SpriteBatch are created on first need, through game1's Content
                    // and GraphicsDevice.
                    if (font == null)
                    {
                        font = game1.Content.Load<SpriteFont>("SpriteFont1");
                        sb = new SpriteBatch(game1.GraphicsDevice);
                    }

                    sb.Begin();
                    sb.End();
                }
            }

            /// <summary>
            /// A request is accepted when the observer is idle, or when it repeats the pending
            /// identifier, which restarts the 3-second wait. A different identifier while one is
            /// pending goes to the failed list. For example, requesting A and then B leaves A
            /// pending, and B is reported as failed when A resolves.
            /// </summary>
            public void Purchase(string identifier)
            {
                if (active == null || active == identifier)
                {
                    this.active = identifier;
                    this.time = 0;
                }
                else
                {
                    failed.Add(identifier);
                }
            }

            public void RestorePurchases()
            {
            }
        }
        #endregion



        #region Platform Game Service



        /// <summary>
        /// Sets up the Game Service that the game is using.
        /// Placed in this class so that all of the leaderboard and achievement names can be accessed from within this class.
        /// </summary>
        /// 
        public bool IsSignedIntoGameCenter()
        {
            // Sign-in is checked for the social type that SocialManagerMain reports as best for
            // this platform. The other platform methods here use the same lookup.
            return obbenexplayer.socialManager.IsSignedInToThisSOcialType(SpringSocial.SocialManagerMain.GetBestSocialTypeForThisPlatform());
        }

        /// <summary>
        /// Starts sign-in, then builds and registers the achievement and leaderboard id lists.
        /// </summary>
        public void SetUpGameCenter()
        {
            
           
            obbenexplayer.socialManager.SignInTo(SpringSocial.SocialManagerMain.GetBestSocialTypeForThisPlatform(), false);
            InitializePlatformGameService();
        }

        /// <summary>
        /// Builds both id lists in enum order and hands them to socialManager. Each Add both fixes
        /// a list position and sets its length, and the positions are what the enum casts index: 15
        /// achievements and 13 leaderboards. Adding an enum member without a matching Add, or the
        /// reverse, shifts every report after it.
        /// </summary>
        public void InitializePlatformGameService()
        {
            achievementsId = new List<string>();
            leaderboardsId = new List<string>();



            achievementsId.Add("GettingStarted");

            achievementsId.Add("AttackingTime");
            achievementsId.Add("TimeAttacked");

            achievementsId.Add("Microorganisms");
            achievementsId.Add("Ocean");
            achievementsId.Add("Land");
            achievementsId.Add("ComplexLife");
            achievementsId.Add("AllLevels");

            achievementsId.Add("RankMicro");
            achievementsId.Add("RankOcean");
            achievementsId.Add("RankLand");
            achievementsId.Add("RankLife");
            achievementsId.Add("RankAllLevels");
            achievementsId.Add("PerfectPlayer");

            achievementsId.Add("SpaceLiftDangerPanic");

            leaderboardsId.Add("TimeTrialCombinedScores");
            leaderboardsId.Add("Ichi");
            leaderboardsId.Add("Ni");
            leaderboardsId.Add("San");
            leaderboardsId.Add("Shi");
            leaderboardsId.Add("Go");
            leaderboardsId.Add("Roku");
            leaderboardsId.Add("SpaceLiftDangerPanic");

            leaderboardsId.Add("MicroorganismsHighScore");
            leaderboardsId.Add("OceanHighScore");
            leaderboardsId.Add("LandHighScore");
            leaderboardsId.Add("ComplexLifeHighScore");
            leaderboardsId.Add("UniverseHighScore");



            // The names added above are overwritten slot by slot; they only set the order and
            // count. Slot 0 belongs to GettingStarted and slot 14 to SpaceLiftDangerPanic.
            achievementsId[0] = "ACHIEVEMENT_ID_00";

            achievementsId[1] = "ACHIEVEMENT_ID_01";
            achievementsId[2] = "ACHIEVEMENT_ID_02";

            achievementsId[3] = "ACHIEVEMENT_ID_03";
            achievementsId[4] = "ACHIEVEMENT_ID_04";
            achievementsId[5] = "ACHIEVEMENT_ID_05";
            achievementsId[6] = "ACHIEVEMENT_ID_06";
            achievementsId[7] = "ACHIEVEMENT_ID_07";

            achievementsId[8] = "ACHIEVEMENT_ID_08";
            achievementsId[9] = "ACHIEVEMENT_ID_09";
            achievementsId[10] = "ACHIEVEMENT_ID_10";
            achievementsId[11] = "ACHIEVEMENT_ID_11";
            achievementsId[12] = "ACHIEVEMENT_ID_12";
            achievementsId[13] = "ACHIEVEMENT_ID_13";


            achievementsId[14] = "ACHIEVEMENT_ID_14";


            // Slot 0 belongs to TimeTrialCombinedScores, slots 1 to 6 to Ichi through Roku, and
            // slot 12 to UniverseHighScore.
            leaderboardsId[0] = "LEADERBOARD_ID_00";
            leaderboardsId[1] = "LEADERBOARD_ID_01";
            leaderboardsId[2] = "LEADERBOARD_ID_02";
            leaderboardsId[3] = "LEADERBOARD_ID_03";
            leaderboardsId[4] = "LEADERBOARD_ID_04";
            leaderboardsId[5] = "LEADERBOARD_ID_05";
            leaderboardsId[6] = "LEADERBOARD_ID_06";
            leaderboardsId[7] = "LEADERBOARD_ID_07";

            leaderboardsId[8] = "LEADERBOARD_ID_08";
            leaderboardsId[9] = "LEADERBOARD_ID_09";
            leaderboardsId[10] = "LEADERBOARD_ID_10";
            leaderboardsId[11] = "LEADERBOARD_ID_11";
            leaderboardsId[12] = "LEADERBOARD_ID_12";

            // Called only after both lists are complete, so socialManager receives final ids at
            // every index.
            obbenexplayer. socialManager.InitializeGoogePlay(achievementsId, leaderboardsId );
        }

        /// <summary>
        /// When signed in, opens the achievements view after clearing drag state. This stops a drag
        /// in progress from carrying over once the view closes. When not signed in, it starts
        /// sign-in instead and opens nothing.
        /// </summary>
        public void DisplayGameCenterAchievements()
        {

            SocialType socialtype = SocialManagerMain.GetBestSocialTypeForThisPlatform() ;
            if (obbenexplayer.socialManager.IsSignedInToThisSOcialType(socialtype))
            {
                CanMouseClick = true;
                this.dragactive = false;
                DragDelta = Vector2.Zero;
                obbenexplayer.socialManager.Achievements.ShowAchievements(socialtype );
            }
            else
            {

                obbenexplayer.socialManager.SignInTo(socialtype , false);
            }
            
        }

        void CheckLevelsCompleteAchievements()
        {


            // Works out achievement progress from saved level data and reports it to the social
            // service.
            SocialType socialtype = SocialManagerMain.GetBestSocialTypeForThisPlatform();

            // We do not want to call "ReportAchievementProgress" straight after the player just completes a world,
            // it should be sometime after putting the player back on the screen.
            // This method checks the game data to determine which achievements should be fired off.

            if (!obbenexplayer.socialManager.IsSignedInToThisSOcialType(socialtype))
            {

                // When not signed in, sign-in is attempted only if the player has not skipped it
                // before. Nothing is reported on this call either way.
                if (!obbenexplayer.socialManager.PlayerHasPreviouslySkippedThisSignIn(socialtype)) obbenexplayer.socialManager.SignInTo(socialtype, false);
                return;
            }

            if (!ObbenexRush)
            {
                int LevelsCompleted = 0;
                int LevelsRanked = 0;
                int NeededLevelsCompleted = 0;

                // Covers worlds 0 to 5. World 4 is the timed world and has no completion
                // achievement of its own.
                for (int loop2 = 0; loop2 < 6; ++loop2)
                {

                    float progress = 0;
                    int loopLevelsCompleted = 0;
                    int loopLevelsRanked = 0;
                    // The completion total leaves out world 4, whose levels are judged by time
                    // rather than by score.
                    if (loop2 != 4) NeededLevelsCompleted += NumberofLevelsPerworld[loop2];
                    // based on the number of levels in a world, find how many the player has completed

                    for (int loop = 0; loop < NumberofLevelsPerworld[loop2]; loop++)
                    {



                        // A level counts as completed when its score is non-zero, except in world
                        // 4.
                        if (LevelScores[(loop2 * 40) + loop].Score != 0 && loop2 != 4) { LevelsCompleted += 1; loopLevelsCompleted += 1; }                        
                        // Rank 3 is counted in every world, world 4 included. This is why the
                        // RankAllLevels denominator below adds world 4's level count.
                        if (GetRank(loop2,loop, LevelScores[(loop2 * 40) + loop].Score,false) == 3) { LevelsRanked += 1; loopLevelsRanked += 1; }
                        // Progress is reported inside the level loop, so each world sends a rising
                        // value after every level; the last call carries the full ratio. For
                        // example, 15 of 20 levels done ends at 0.75.
                        progress = (float)loopLevelsCompleted / NumberofLevelsPerworld[loop2];
                        if (loop2 == 0){ obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.Microorganisms, progress, socialtype); }
                        else if (loop2 == 1) obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.Ocean, progress, socialtype);
                        else if (loop2 == 2) obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.Land, progress, socialtype);
                        else if (loop2 == 3) obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.ComplexLife, progress, socialtype);
                        else if (loop2 == 5)
                        {
                            // World 5's pass also reports the overall completion ratio, for
                            // example 90 of 120 levels gives 0.75. The same value goes to
                            // PerfectPlayer only while both unlock bonuses are still 0, which the
                            // NR pack purchases change to 10.
                            progress = (float)LevelsCompleted / NeededLevelsCompleted;
                            obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.AllLevels, progress, socialtype);
                            if (UnlockedTimeBonus == 0 && this.UnlockedKnowledgeBonus == 0)

                                obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.PerfectPlayer, progress, socialtype);
                        }
                        progress = (float)loopLevelsRanked / NumberofLevelsPerworld[loop2];
                        if (loop2 == 0)
                        {
                            obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.RankMicro, progress, socialtype);
                        }
                        else if (loop2 == 1)
                        {
                            obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.RankOcean, progress, socialtype);

                        }
                        else if (loop2 == 2)
                        {
                            obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.RankLand, progress, socialtype);

                        }
                        else if (loop2 == 3)
                        {
                            obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.RankLife, progress, socialtype);

                        }
                        else if (loop2 == 5)
                        {

                            // All rank-3 levels divided by all levels including world 4. For
                            // example, 60 ranked out of 120 plus 7 gives about 0.47.
                            progress = (float)LevelsRanked / (NeededLevelsCompleted + NumberofLevelsPerworld[4]);
                            obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.RankAllLevels, progress, socialtype);
                        }


                    }
                }
                    // GettingStarted adds 25 for each of worlds 0 to 3 whose first level, slot i *
                    // 40, has a score, then divides by 100. For example, two such worlds give 0.5.
                    float percentComplete;
                    // Get Started
                    percentComplete = 0;
                    for (int i = 0; i < 4; ++i)
                    {
                        if (LevelScores[i * 40].Score > 0) percentComplete += 25;
                    }

                    obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.GettingStarted, percentComplete / 100, socialtype);

                    // A time in LevelTimes counts only when it is above 0 and below 60. A time of
                    // 0 means no recorded run, the same rule GetWorldTime uses. AttackingTime is
                    // reported with 100 when the first timed level qualifies.
                    if (LevelTimes[0] < 60 && LevelTimes[0] > 0) { obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.AttackingTime, 100, socialtype); }

                      percentComplete = 0;
                      // TimeAttacked is the share of timed levels with a qualifying time. For
                      // example, 3 of 7 gives about 0.43. A qualifying time on level 6 also
                      // reports SpaceLiftDangerPanic.
                      for (int x = 0; x < NumberofLevelsPerworld[4]; x++)
                      {
                          if (LevelTimes[x] < 60 && LevelTimes[x] > 0)
                    {
                        percentComplete++;
                        if (x == 6) obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.SpaceLiftDangerPanic, 100, socialtype);
                    }
                      }
                      obbenexplayer.socialManager.Achievements.AchievementProgressMade((int)Obbenex_Achievement.TimeAttacked, percentComplete / NumberofLevelsPerworld[4] , socialtype);

            }
            else
            {
                // achievement calculations for obbenex rush would go here
                bool AnyLevelCompleted = LevelScores[1].isLocked;

                bool AllLevelsRank1Plus = LevelScores[2].isLocked;
                bool AllLevelsRank2Plus = LevelScores[3].isLocked;
                bool AllLevelsRank3 = LevelScores[4].isLocked;

                bool SecretLevelClear = LevelScores[40].isLocked;

                if (LevelTimes[0] < 60) { float time = LevelTimes[0]; }
                bool SpeedSection1 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[1]; }
                bool SpeedSection2 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[2]; }
                bool SpeedSection3 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[3]; }
                bool SpeedSection4 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[4]; }
                bool SpeedSection5 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[5]; }
                bool SpeedSection6 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[6]; }
                bool SpeedSection7 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[7]; }
                bool SpeedSection8 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[8]; }
                bool SpeedSection9 = LevelTimes[0] < 60;
                if (LevelTimes[0] < 60) { float time = LevelTimes[9]; }
                bool SpeedSection10 = LevelTimes[0] < 60;
            }
        }



        /// <summary>
        /// Adds up the level scores for one world. World 4 always returns 0 because its results are
        /// times, so GetTotalGameScore leaves it out.
        /// </summary>
        public int GetWorldScore(int World)
        {
            int overallscore = 0;

            if (World != 4)
            {
                for (int loop = 0; loop < NumberofLevelsPerworld[World]; loop++)
                {
                    overallscore = overallscore + LevelScores[(World * 40) + loop].Score;
                }
            }
            return overallscore;
        }
        /// <summary>
        /// Adds up the positive times for the timed world's levels, which LevelTimes indexes by
        /// level alone. AllLevelsHaveTime becomes false if any level has no positive time, and only
        /// positive times enter the total.
        /// </summary>
        public float GetWorldTime(out bool AllLevelsHaveTime)
        {
            float overalltime = 0;
            AllLevelsHaveTime = true;
            for (int loop = 0; loop < NumberofLevelsPerworld[4]; loop++)
            {

                if (LevelTimes[loop] > 0)
                {
                    overalltime += LevelTimes[loop];

                }
                else AllLevelsHaveTime = false;
            }
            // Truncate the time to the millisecond.
            overalltime = (int)(overalltime *= 1000);
            // The sum is truncated to whole milliseconds and then converted back to seconds. For
            // example, 12.3456 becomes 12345.6, then 12345, then 12.345.
            overalltime *= 0.001f;
            return overalltime;
        }

        /// <summary>
        /// Adds up GetWorldScore for all 6 worlds; world 4 adds 0.
        /// </summary>
        public int GetTotalGameScore()
        {
            int score = 0;

            for (int loop = 0; loop < 6; loop++)
            {

                score += GetWorldScore(loop);
            }
            return score;
        }

        public void SaveScoreToPlatformGameService()
        {
            // Sends the current world's result to its leaderboard. Nothing is sent in Rush mode or
            // while signed out; signed out, sign-in is attempted instead unless it was skipped
            // before.
            SocialType socialtype = SocialManagerMain.GetBestSocialTypeForThisPlatform();

            if (!obbenexplayer.socialManager.IsSignedInToThisSOcialType(socialtype))
            {

                if (!obbenexplayer.socialManager.PlayerHasPreviouslySkippedThisSignIn(socialtype)) obbenexplayer.socialManager.SignInTo(socialtype, false);
                return;
            }

            if (!ObbenexRush)
            {
                switch (CurrentWorld)
                {
                    case 0:
                        {
                            obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard(GetWorldScore(CurrentWorld), (int)Obbenex_Leaderboard.MicroorganismsHighScore, socialtype);
                            break;
                        }
                    case 1:
                        {
                            obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard(GetWorldScore(CurrentWorld), (int)Obbenex_Leaderboard.OceanHighScore, socialtype);
                            break;
                        }
                    case 2:
                        {
                            obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard(GetWorldScore(CurrentWorld), (int)Obbenex_Leaderboard.LandHighScore, socialtype);
                            break;
                        }
                    case 3:
                        {
                            obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard(GetWorldScore(CurrentWorld), (int)Obbenex_Leaderboard.ComplexLifeHighScore, socialtype);
                            break;
                        }
                    case 4:
                        {

                            bool hastime = false;
                            // The total time is sent in milliseconds. For example, 12.345 s
                            // becomes 12345.
                            int totalworldtime = (int)(GetWorldTime(out hastime) * 1000.0f);
                            obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard(totalworldtime, (int)Obbenex_Leaderboard.TimeTrialCombinedScores, socialtype);
                            // Active levels 0 to 6 map to Ichi, Ni, San, Shi, Go, Roku and
                            // SpaceLiftDangerPanic. Any other level sends only the combined total
                            // above.
                            switch (ActiveLevel)
                            {
                                case 0:
                                    {
                                        obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard((int)(LevelTimes[ActiveLevel] * 1000.0f), (int)Obbenex_Leaderboard.Ichi, socialtype);
                                        break;
                                    }
                                case 1:
                                    {
                                        obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard((int)(LevelTimes[ActiveLevel] * 1000.0f), (int)Obbenex_Leaderboard.Ni, socialtype);
                                        break;
                                    }
                                case 2:
                                    {
                                        obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard((int)(LevelTimes[ActiveLevel] * 1000.0f), (int)Obbenex_Leaderboard.San, socialtype);
                                        break;
                                    }
                                case 3:
                                    {
                                        obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard((int)(LevelTimes[ActiveLevel] * 1000.0f), (int)Obbenex_Leaderboard.Shi, socialtype);
                                        break;
                                    }
                                case 4:
                                    {
                                        obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard((int)(LevelTimes[ActiveLevel] * 1000.0f), (int)Obbenex_Leaderboard.Go, socialtype);
                                        break;
                                    }
                                case 5:
                                    {
                                        obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard((int)(LevelTimes[ActiveLevel] * 1000.0f), (int)Obbenex_Leaderboard.Roku, socialtype);
                                        break;
                                    }
                                case 6:
                                    {
                                        obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard((int)(LevelTimes[ActiveLevel] * 1000.0f), (int)Obbenex_Leaderboard.SpaceLiftDangerPanic, socialtype);
                                        break;
                                    }
                                default:
                                    break;

                            }
                            break;
                        }
                    case 5:
                        {
                            obbenexplayer.socialManager.Achievements.SubmitScoreToLeaderboard(GetWorldScore(CurrentWorld), (int)Obbenex_Leaderboard.UniverseHighScore, socialtype);
                            break;

                        }
                }
            }
        }

        public void ShowLeaderboard(bool SingleTimeTrialLevel, bool TotalScores = false)
        {
            // Mouse clicks and drag state are reset before the sign-in check, so they change even
            // when no leaderboard opens.
            CanMouseClick = false;
            this.dragactive = false;
            DragDelta = Vector2.Zero;

            SocialType socialtype = SocialManagerMain.GetBestSocialTypeForThisPlatform();

            if (!obbenexplayer.socialManager.IsSignedInToThisSOcialType(socialtype))
            {

                if (!obbenexplayer.socialManager.PlayerHasPreviouslySkippedThisSignIn(socialtype)) obbenexplayer.socialManager.SignInTo(socialtype, false);
                return;
            }

            if (!ObbenexRush)
            {
                // With neither flag set, the board for CurrentWorld opens. With
                // SingleTimeTrialLevel set, the board for ActiveLevel opens. TotalScores alone
                // skips both branches and opens nothing.
                if (!SingleTimeTrialLevel && !TotalScores)
                {
                    switch (CurrentWorld)
                    {
                        case 0:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.MicroorganismsHighScore, socialtype);
                                break;
                            }
                        case 1:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.OceanHighScore, socialtype);
                                break;
                            }
                        case 2:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.LandHighScore, socialtype);
                                break;
                            }
                        case 3:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.ComplexLifeHighScore, socialtype);
                                break;
                            }
                        case 4:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.TimeTrialCombinedScores, socialtype);
                                break;
                            }
                        case 5:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.UniverseHighScore, socialtype);
                                break;
                            }

                    }

                    return;
                }

                if (SingleTimeTrialLevel)
                {
                    // Uses the same level-to-board mapping as SaveScoreToPlatformGameService,
                    // levels 0 to 6; any other level opens nothing.
                    switch (ActiveLevel)
                    {
                        case 0:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.Ichi, socialtype);
                                break;
                            }
                        case 1:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.Ni, socialtype);
                                break;
                            }
                        case 2:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.San, socialtype);
                                break;
                            }
                        case 3:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.Shi, socialtype);
                                break;
                            }
                        case 4:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.Go, socialtype);
                                break;
                            }
                        case 5:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.Roku, socialtype);
                                break;
                            }
                        case 6:
                            {
                                obbenexplayer.socialManager.Achievements.ShowLeaderboard((int)Obbenex_Leaderboard.SpaceLiftDangerPanic, socialtype);
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
        }

        #endregion

        #region Viewport Settings

        // sets the resolution we stretch out from ... this is 'top screen'
        internal static Vector2 TopScreenResolution = new Vector2(-1, -1);
        internal static Vector2 BottomScreenResolution = new Vector2(-1, -1);
        private static bool SetViewPorts = false;
        internal static int CurrentViewport = 0;
        internal static float TopScreenOffsetFor3DS = 80;
        internal static float FullScaleMultiPlierFor3DS = 1.25f;
        internal static float DownScaleMultiPlierFor3DS = 0.8f;
        #endregion

        /// <summary>
        /// Source rectangles in sprite-sheet pixels, given as x, y, width, height.
        /// </summary>
        internal static Rectangle efects_dust_TilesRect = new Rectangle(0, 488, 279, 87);
        internal static Rectangle effects_fibers = new Rectangle(0, 0, 800, 480);
        internal static Rectangle effects_gradientfromleft = new Rectangle(1, 1010, 800, 1);
        internal static Rectangle effects_gradientfromright = new Rectangle(1, 1015, 800, 1);
        internal static Rectangle effects_gradientfromtop = new Rectangle(1015, 1, 1, 480);
        internal static Rectangle effects_gradientfrombottom = new Rectangle(1010, 1, 1, 480);
        /// <summary>
        /// A 1-by-1 pixel at 808,2, suitable for stretching into solid fills or lines.
        /// </summary>
        internal static Rectangle whitepixel = new Rectangle(808, 2, 1, 1);
        internal static Rectangle effectsstar = new Rectangle(812, 0, 48, 48);
        internal static Rectangle effects_CrabClaw = new Rectangle(281, 488, 512, 256);
        internal static Rectangle effects_Platelet = new Rectangle(861, 0, 40, 40);
        internal static Rectangle effects_egg = new Rectangle(903, 0, 32, 32);
        internal static Rectangle effects_white2x2 = new Rectangle(808, 6, 2, 2);
        internal static Rectangle effects_Mysteron = new Rectangle(937, 0, 50, 50);
        internal static Rectangle effects_catface = new Rectangle(0, 577, 256, 256);
        internal static Rectangle effects_DogFace = new Rectangle(258, 746, 256, 256);
        internal static Rectangle effectsstarglow = new Rectangle(811, 50, 48, 48);
        internal static Rectangle effects_HintStar = new Rectangle(989, 0, 16, 16);
        internal static Rectangle effects_Human = new Rectangle(516, 746, 256, 256);
        internal static Rectangle downArrow = new Rectangle(861, 42, 60, 60);
        internal static Rectangle effects_ninja = new Rectangle(923, 52, 64, 64);
        internal static Rectangle effects_scales = new Rectangle(811, 100, 40, 80);
        internal static Rectangle Effects_AlgaeCell = new Rectangle(811, 182, 192, 192);
        internal static Rectangle effects_spacelifmant = new Rectangle(853, 118, 112, 13);
        internal static Rectangle QuarterCircle = new Rectangle(0, 0, 728, 728);

        internal static Rectangle Effects_Clouds = new Rectangle(0, 730, 493, 39);
        /// <summary>
        /// The height is 1024 - 762 = 262, so this region covers y 0 to 261 at x 730.
        /// </summary>
        internal static Rectangle effects_Chemicals = new Rectangle(730, 0, 283, 1024 - 762);
        /// <summary>
        /// x is 730, and y 264 starts two pixels below the 262-pixel chemicals region above. Krill
        /// then starts at 264 + 256 + 2 = 522.
        /// </summary>
        internal static Rectangle effects_Shark = new Rectangle(0 + 730, 264, 256, 256);
        internal static Rectangle Effects_Krill = new Rectangle(0 + 730, 522, 256, 256);
        internal static Rectangle effects_spacelift = new Rectangle(0,771,256,191);
        internal static Rectangle Effects_QuarterCircle = new Rectangle(0, 0, 728, 728);
        internal static Rectangle Effects_Hiragana = new Rectangle(0, 0, 480, 480);
        internal static Rectangle Effects_Nessie = new Rectangle(0, 553, 954, 471);


        internal static Rectangle Effects_Douglas = new Rectangle(482, 0, 512, 512);

       
        internal static Rectangle Cells = new Rectangle(0, 512, 256, 256);

        internal static Rectangle Effects_Sprinkles = new Rectangle(256, 768, 256, 256);
        internal static Rectangle Effects_Saturn = new Rectangle(0, 0, 1024, 1024);
        internal static Rectangle Effects_Galaxy = new Rectangle(0, 0, 1024, 1024);


        private static readonly string AdUnitId = "YOUR_AD_UNIT_ID";

        /// <summary>
        /// Height of the visible advertising view on the top screen
        /// </summary>
        public static float AdvertisingHeight = 100.0f;





    }


    class Game1_DrawText
    {


    }
}
