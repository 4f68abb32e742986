/*
 * Checks that progress survives a restart by running the game twice in one test: the first
 * GameDriver changes the game's fields and calls SaveAllSaveData, then a second, separate
 * GameDriver reaches the menu and reads the same fields back. Both tests clear the temporary save
 * folder first, so only the first run's save can explain what the second run sees. The second test
 * uses the same two-run pattern to unlock world 5. It then plays that level by pressing and
 * releasing the mouse on tiles found by NextTile, once deliberately on a tile out of order.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// Progress across restarts: the five save files (options, highscore, Playthroughs, LockedLevels,
    /// LevelTimes) are read back by the next run as the last one wrote them, and what they hold
    /// opens the Universe world, where every round inverts the number order.
    /// </summary>
    [Collection("Game")]
    public class ProgressTests
    {
        [Fact]
        public void TheSaveFilesAreReadBackByTheNextRunAsWritten()
        {
            // Starting from an empty folder means the first run begins on defaults, so any value
            // the second run reads can only come from this test's save.
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                // Arrays are references, so this is the game's own array and assigning fields of
                // its struct elements changes the game's state in place.
                Game1.StructMissionInfo[] levels = d.Get<Game1.StructMissionInfo[]>("LevelScores");
                levels[0].Score = 812;
                levels[0].NumberOfTimesPlayed = 3;
                // Missions are laid out as world * 40 + level, so 41 is world 1, level 1; its
                // neighbour 42 is checked after the reload to show that only this one was
                // unlocked.
                levels[41].isLocked = false;
                // By the world * 40 + level layout, 239 is world 5, level 39.
                levels[239].Score = 5;
                // Slot 3 is left alone; after the reload it reads 60, so unwritten slots come back
                // at that value.
                d.Get<float[]>("LevelTimes")[2] = 12.345f;
                d.Game.TotalKnowledge = 4321;
                d.Set("UnlockedKnowledgeBonus", 2);
                d.Set("UnlockedTimeBonus", 7);
                d.Set("EvolutionLevel", 9);
                d.Set("MaxVolume", 0.5f);
                // A zero effects volume comes back with SFXActive false, so the flag follows the
                // stored volume.
                d.Set("SFXVolume", 0f);
                d.Set("KanjiModeActive", true);
                d.Set("EffectsDrawValue", 0.75f);
                d.Set("NumberOfTimesPlayed", 6);
                // Saving happens only through this explicit call; disposing the driver then ends
                // the run, leaving the next run nothing but the files.
                d.Call("SaveAllSaveData");
            }
            // A new driver is a new Game, allowed here because the "Game" collection runs its
            // tests one at a time.
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                Game1.StructMissionInfo[] levels = d.Get<Game1.StructMissionInfo[]>("LevelScores");
                Assert.Equal(812, levels[0].Score);
                Assert.Equal(3, levels[0].NumberOfTimesPlayed);
                Assert.False(levels[41].isLocked);
                Assert.True(levels[42].isLocked);
                Assert.Equal(5, levels[239].Score);
                Assert.Equal(12.345f, d.Get<float[]>("LevelTimes")[2]);
                Assert.Equal(60f, d.Get<float[]>("LevelTimes")[3]);
                Assert.Equal(4321, d.Game.TotalKnowledge);
                Assert.Equal(2, d.Get<int>("UnlockedKnowledgeBonus"));
                Assert.Equal(7, d.Get<int>("UnlockedTimeBonus"));
                Assert.Equal(9, d.Get<int>("EvolutionLevel"));
                Assert.Equal(0.5f, d.Get<float>("MaxVolume"));
                Assert.Equal(0f, d.Get<float>("SFXVolume"));
                Assert.False(d.Get<bool>("SFXActive"));
                Assert.True(d.Get<bool>("KanjiModeActive"));
                Assert.Equal(0.75f, d.Get<float>("EffectsDrawValue"));
                // Each load counts one more play.
                Assert.Equal(7, d.Get<int>("NumberOfTimesPlayed"));
                // Nothing in the first run set the pack flag, and saving leaves it false.
                Assert.False(d.Get<bool>("Pack3Purchased"));
            }
        }

        /// <summary>
        /// With every mission of worlds 0-3 scored, the next run opens the Universe (the zygote at the
        /// top); its level runs in invert mode: each finished round flips the order, a number clicked
        /// out of order stays, breaks the chain and costs time, and clicking in the round's order wins.
        /// </summary>
        [Fact]
        public void ScoringEveryMissionOpensTheUniverseWhereRoundsInvertTheOrder()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                // The zygote sits near (400, 100); while the Universe is locked, the click only
                // shows it (ViewingZygotte) instead of entering the world.
                d.Click(400, 100, 30);
                Assert.True(d.Get<bool>("ViewingZygotte"), "the Universe is locked at first");
                Game1.StructMissionInfo[] levels = d.Get<Game1.StructMissionInfo[]>("LevelScores");
                // Only each world's actual mission count is filled, so the unused slots in every
                // block of 40 stay as they were.
                int[] perWorld = d.Get<int[]>("NumberofLevelsPerworld");
                for (int world = 0; world < 4; world++)
                {
                    for (int level = 0; level < perWorld[world]; level++)
                    {
                        levels[world * 40 + level].Score = 100;
                        levels[world * 40 + level].isLocked = false;
                    }
                }
                d.Call("SaveAllSaveData");
            }
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                d.Click(400, 100, 30);
                // After the reload, the same click now enters world 5.
                Assert.Equal(5, d.Get<int>("CurrentWorld"));
                // Starting the level first shows its tutorial text in mode 3; the ten frames let
                // it settle before the click that moves play to mode 1.
                d.Click(600, 250, 10);
                Assert.True(d.Until(() => d.Game.mode == 3, 50), "its tutorial text");
                d.Frames(10);
                d.Click(400, 240, 10);
                Assert.True(d.Until(() => d.Game.mode == 1, 50));
                Assert.True(d.Game.invertmode);

                bool sawInverted = false, sawWrong = false;
                // The loop is capped at 3000 steps and stops as soon as the level is won or
                // failed; 1 is asserted as a win afterwards.
                for (int i = 0; i < 3000 && d.Game.LevelActiveWonOrFailed == 0; i++)
                {
                    sawInverted |= d.Game.inverted;
                    var wrong = d.NextTile(true);
                    // The wrong click is made once only, and only while a chain is running, so its
                    // reset of ChainCounter to 0 can be seen.
                    if (!sawWrong && wrong != null && d.Game.ChainCounter > 0)
                    {
                        float time = d.Game.TimeRemainingScale.X;
                        d.Mouse(wrong.Value.Centre.X, wrong.Value.Centre.Y, true);
                        d.Frame(0.02);
                        d.Mouse(wrong.Value.Centre.X, wrong.Value.Centre.Y, false);
                        d.Frame(0.02);
                        Assert.Equal(0, d.Game.ChainCounter);
                        // The one-unit slack allows for the time that passes during the two frames
                        // of the click.
                        Assert.True(d.Game.TimeRemainingScale.X < time - d.Game.TimePenalty + 1);
                        Assert.Contains(d.Tiles(), t => t.Value == wrong.Value.Value && t.Circle == wrong.Value.Circle);
                        sawWrong = true;
                        // Skipping the correct click here also skips the extra frame, so the next
                        // step reads the board right after the mistake.
                        continue;
                    }
                    var next = d.NextTile();
                    if (next != null)
                    {
                        d.Mouse(next.Value.Centre.X, next.Value.Centre.Y, true);
                        d.Frame(0.02);
                        d.Mouse(next.Value.Centre.X, next.Value.Centre.Y, false);
                    }
                    // This frame lets the game handle the release before NextTile is asked again.
                    d.Frame(0.02);
                }
                Assert.True(sawWrong, "a round had a number out of order to click");
                Assert.True(sawInverted, "a round ran inverted");
                Assert.Equal(1, d.Game.LevelActiveWonOrFailed);
            }
        }
    }
}
