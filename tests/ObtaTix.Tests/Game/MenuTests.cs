using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// The menus as a player reaches them with the mouse from the program's start.
    /// </summary>
    [Collection("Game")]
    public class MenuTests
    {
        /// <summary>
        /// A click on a world zooms into its missions; the arrows and a drag change the selected
        /// mission; the bottom-left button goes back to the world row.
        /// </summary>
        [Fact]
        public void ClicksOpenAWorldScrollItsMissionsAndGoBackToTheWorlds()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                Assert.True(d.Get<bool>("ViewingZygotte"));
                d.Click(175, 300, 30);
                Assert.False(d.Get<bool>("ViewingZygotte"));
                Assert.Equal(0, d.Get<int>("CurrentWorld"));
                Assert.Equal(20, d.Get<Vector2>("MenuZoom").X);
                Assert.Equal(0, d.Get<int>("SelectedMission"));

                // The arrow at the top steps on to the next mission, the one at the bottom back.
                d.Click(400, 55, 10);
                Assert.Equal(1, d.Get<int>("SelectedMission"));
                d.Click(400, 55, 10);
                Assert.Equal(2, d.Get<int>("SelectedMission"));
                d.Click(400, 430, 10);
                Assert.Equal(1, d.Get<int>("SelectedMission"));
                // A drag scrolls the list too.
                d.Drag(200, 150, 200, 400, 10, 30);
                Assert.NotEqual(1, d.Get<int>("SelectedMission"));

                d.Click(50, 470, 30);
                Assert.True(d.Get<bool>("ViewingZygotte"));
                Assert.Equal(1, d.Get<Vector2>("MenuZoom").X);
            }
        }

        /// <summary>
        /// Play on a locked mission opens the knowledge purchase: short of the price only its OK
        /// answers (the store stays off), nothing is spent and the list goes back to the last
        /// unlocked mission; with enough, Confirm spends the price, unlocks the mission and starts it.
        /// </summary>
        [Fact]
        public void ALockedMissionIsBoughtWithKnowledgeOnlyWhenThePlayerHasEnough()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                d.Click(175, 300, 30);
                d.Click(400, 55, 10);
                Game1.StructMissionInfo[] levels = d.Get<Game1.StructMissionInfo[]>("LevelScores");
                Assert.True(levels[1].isLocked);

                d.Click(600, 250, 10);
                Assert.True(d.Get<float>("KnowldgePurchaseAlpha") < 1);
                Assert.Equal(1000, d.Get<int>("ProposedKnowledgePurchaseCost"));
                d.Click(600, 290, 10);
                Assert.True(d.Get<float>("KnowldgePurchaseAlpha") < 1);
                d.Click(300, 310, 30);
                Assert.Equal(1, d.Get<float>("KnowldgePurchaseAlpha"));
                Assert.Equal(0, d.Get<int>("SelectedMission"));
                Assert.Equal(0, d.Game.TotalKnowledge);
                Assert.True(levels[1].isLocked);

                d.Game.TotalKnowledge = 1500;
                d.Click(400, 55, 10);
                d.Click(600, 250, 10);
                d.Click(600, 290, 10);
                Assert.Equal(500, d.Game.TotalKnowledge);
                Assert.False(levels[1].isLocked);
                Assert.True(d.Until(() => d.Game.mode == 1 || d.Game.mode == 3, 100));
                Assert.Equal(1, d.Get<int>("ActiveLevel"));
            }
        }

        /// <summary>
        /// Play on a mission of a tier no played mission reached warns first: "View worlds" goes back
        /// to the world row, "Play anyway" starts it.
        /// </summary>
        [Fact]
        public void AMissionHarderThanAnyReachedWarnsBeforeItStarts()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                // Mission 5 is the first of world 0's second tier.
                d.Get<Game1.StructMissionInfo[]>("LevelScores")[5].isLocked = false;
                for (int pass = 0; pass < 2; pass++)
                {
                    d.Click(175, 300, 30);
                    for (int i = 0; i < 5; i++)
                    {
                        d.Click(400, 55, 10);
                    }
                    Assert.Equal(5, d.Get<int>("SelectedMission"));
                    d.Click(600, 250, 10);
                    Assert.True(d.Get<bool>("DifficultyWarningOverride"));
                    Assert.True(d.Get<float>("KnowldgePurchaseAlpha") < 1);
                    if (pass == 0)
                    {
                        d.Click(580, 310, 30);
                        Assert.Equal(1, d.Get<float>("KnowldgePurchaseAlpha"));
                        Assert.True(d.Get<bool>("ViewingZygotte"));
                    }
                }
                d.Click(220, 310, 10);
                Assert.True(d.Until(() => d.Game.mode == 1 || d.Game.mode == 3, 100));
                Assert.Equal(5, d.Get<int>("ActiveLevel"));
            }
        }

        /// <summary>
        /// Extras (bottom left of the world row): music volume, sound volume, kanji mode and effects
        /// level change, the achievements button reaches the social layer, the two store links go
        /// through AppStoreLinker, and Back (top left) saves the options file.
        /// </summary>
        [Fact]
        public void ExtrasChangeTheOptionsAndBackSavesThem()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                d.Click(75, 460, 30);
                Assert.Equal(-480, d.Get<Vector2>("MenuOrigin").Y);

                d.Click(200, 100, 5);
                Assert.Equal(0, d.Get<float>("MaxVolume"));
                Assert.Equal(0, MediaPlayer.Volume);
                d.Click(200, 100, 5);
                Assert.Equal(0.5f, d.Get<float>("MaxVolume"));
                d.Click(200, 180, 5);
                Assert.Equal(0, d.Get<float>("SFXVolume"));
                d.Click(200, 260, 5);
                Assert.True(d.Get<bool>("KanjiModeActive"));
                d.Click(600, 180, 5);
                Assert.Equal(0, d.Get<float>("EffectsDrawValue"));
                d.Click(600, 180, 5);
                Assert.Equal(0.75f, d.Get<float>("EffectsDrawValue"));
                d.Click(600, 100, 5);
                Assert.Equal(-480, d.Get<Vector2>("MenuOrigin").Y);

                TextWriter console = Console.Out;
                StringWriter log = new StringWriter();
                Console.SetOut(log);
                try
                {
                    d.Click(600, 260, 5);
                    d.Click(600, 340, 5);
                }
                finally
                {
                    Console.SetOut(console);
                }
                Assert.Contains(SEngine.ExternalLinks.MoreGames.ToString(), log.ToString());
                Assert.Contains(SEngine.ExternalLinks.RateThisGame.ToString(), log.ToString());

                d.Click(75, 20, 30);
                Assert.Equal(0, d.Get<Vector2>("MenuOrigin").Y);
                string[] options = PlayTests.SaveFile("options");
                Assert.Equal(new[] { "5", "0", "1", "0.75" }, new[] { options[1], options[2], options[6], options[7] });
            }
        }

        /// <summary>
        /// Extras' Reset Data asks first: Cancel keeps the progress, Confirm Delete rewrites the save
        /// files with the defaults (every mission locked, no score, no knowledge), OK goes back.
        /// </summary>
        [Fact]
        public void ResetDataAsksAndThenRewritesTheSavesWithTheDefaults()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                Game1.StructMissionInfo[] levels = d.Get<Game1.StructMissionInfo[]>("LevelScores");
                levels[0].Score = 700;
                levels[1].isLocked = false;
                d.Game.TotalKnowledge = 1234;
                d.Set("UnlockedTimeBonus", 3);
                d.Call("SaveAllSaveData");

                d.Click(75, 460, 30);
                d.Click(200, 340, 30);
                Assert.Equal(-960, d.Get<Vector2>("MenuOrigin").Y);
                d.Click(200, 260, 30);
                Assert.Equal(-480, d.Get<Vector2>("MenuOrigin").Y);
                Assert.Equal("1234", PlayTests.SaveFile("highscore")[240]);

                d.Click(200, 340, 30);
                d.Click(600, 260, 5);
                Assert.Equal(0, d.Game.TotalKnowledge);
                Assert.Equal(0, levels[0].Score);
                Assert.True(levels[1].isLocked);
                string[] highscore = PlayTests.SaveFile("highscore");
                Assert.Equal("0", highscore[0]);
                Assert.Equal("0", highscore[240]);
                Assert.Equal("0", highscore[241]);
                Assert.All(PlayTests.SaveFile("LockedLevels"), line => Assert.Equal("1", line));
                Assert.All(PlayTests.SaveFile("LevelTimes"), line => Assert.Equal("60", line));
                d.Click(400, 260, 30);
                Assert.Equal(-480, d.Get<Vector2>("MenuOrigin").Y);
            }
        }

        /// <summary>
        /// With French chosen the game labels its option buttons from the table's French text, and
        /// the reset-data warning, which reads a fourth line in French, finds it.
        /// </summary>
        [Fact]
        public void InFrenchTheOptionsAreLabelledInFrenchAndTheResetWarningDrawsItsFourLines()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                d.Set("language", ObtaTix.Engine.Localization.Language.French);
                SEngine.Localization.Localization.SetUserLanguage(SEngine.Localization.Language.French);
                try
                {
                    d.Click(75, 460, 30);
                    d.Click(200, 340, 30);
                    Assert.Equal(-960, d.Get<Vector2>("MenuOrigin").Y);
                    Assert.StartsWith("Vol. Musique", d.Get<string[]>("OptionButtonNames")[0]);
                }
                finally
                {
                    SEngine.Localization.Localization.SetUserLanguage(SEngine.Localization.Language.English);
                }
            }
        }

        /// <summary>
        /// The mouse's back button on the world row opens the exit prompt (the phone's Back did);
        /// Cancel closes it. (Its Exit ends the process through MobileHelper.QuitMobileGame.)
        /// </summary>
        [Fact]
        public void TheBackButtonOnTheWorldRowOpensTheExitPrompt()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                d.Back(20);
                Assert.True(d.Get<bool>("ExitConfirmed"));
                Assert.Equal(480, d.Get<Vector2>("MenuOrigin").Y, 0);
                d.Click(600, 260, 20);
                Assert.False(d.Get<bool>("ExitConfirmed"));
                Assert.Equal(0, d.Get<Vector2>("MenuOrigin").Y, 0);
            }
        }

        /// <summary>
        /// The shop button on an unlocked mission opens the perks: each rank of the knowledge and
        /// the time perk costs the next of PerkPrices (100, 200, 400...) and is refused when short;
        /// its back button returns to the mission.
        /// </summary>
        [Fact]
        public void PerkRanksAreBoughtWithKnowledgeAtTheirPrices()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                d.Game.TotalKnowledge = 450;
                d.Click(175, 300, 30);
                d.Click(600, 110, 30);
                Assert.Equal(1600, d.Get<Vector2>("MenuOrigin").X, 0);

                d.Click(200, 275, 10);
                Assert.Equal(100, d.Get<int>("ProposedKnowledgePurchaseCost"));
                d.Click(600, 290, 20);
                d.Click(200, 275, 10);
                Assert.Equal(200, d.Get<int>("ProposedKnowledgePurchaseCost"));
                d.Click(600, 290, 20);
                Assert.Equal(2, d.Get<int>("UnlockedKnowledgeBonus"));
                Assert.Equal(150, d.Game.TotalKnowledge);

                d.Click(200, 275, 10);
                Assert.Equal(400, d.Get<int>("ProposedKnowledgePurchaseCost"));
                d.Click(600, 290, 20);
                Assert.True(d.Get<float>("KnowldgePurchaseAlpha") < 1);
                d.Click(300, 310, 20);
                Assert.Equal(1, d.Get<float>("KnowldgePurchaseAlpha"));
                Assert.Equal(2, d.Get<int>("UnlockedKnowledgeBonus"));
                Assert.Equal(150, d.Game.TotalKnowledge);

                d.Click(600, 275, 10);
                Assert.Equal(100, d.Get<int>("ProposedKnowledgePurchaseCost"));
                d.Click(600, 290, 20);
                Assert.Equal(1, d.Get<int>("UnlockedTimeBonus"));
                Assert.Equal(50, d.Game.TotalKnowledge);
                Assert.Equal("50", PlayTests.SaveFile("highscore")[240]);

                d.Click(730, 460, 30);
                Assert.Equal(225, d.Get<Vector2>("MenuOrigin").X, 0);
            }
        }

        /// <summary>
        /// The bottom right of the world row slides to the time trial; its levels run against a
        /// real-second clock and a win keeps the best time in LevelTimes; back returns to the worlds.
        /// </summary>
        [Fact]
        public void TimeTrialKeepsTheBestTime()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                d.Click(700, 460, 30);
                Assert.Equal(-800, d.Get<Vector2>("MenuOrigin").X, 0);
                d.Click(400, 240, 30);
                Assert.Equal(4, d.Get<int>("CurrentWorld"));
                Assert.True(d.Get<bool>("TimeAttack"));
                d.Click(600, 250, 10);
                Assert.True(d.Until(() => d.Game.mode == 1, 50));
                d.PlayToTheEnd();
                Assert.Equal(1, d.Game.LevelActiveWonOrFailed);
                Assert.True(d.Until(() => d.Get<float>("FreezeZoom") == 2, 200));
                float best = d.Get<float[]>("LevelTimes")[0];
                Assert.True(best > 0 && best < 60, best.ToString());
                Assert.Equal(best.ToString(), PlayTests.SaveFile("LevelTimes")[0]);

                d.Frames(20);
                d.Click(600, 400, 30);
                d.Click(50, 470, 30);
                Assert.True(d.Get<bool>("ViewingZygotte"));
                d.Click(75, 460, 30);
                Assert.Equal(0, d.Get<Vector2>("MenuOrigin").X, 0);
            }
        }
    }
}
