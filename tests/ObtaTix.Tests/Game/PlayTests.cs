using System;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Xunit;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// Playing a level with the mouse, from the world row through the tutorial, the rounds and the
    /// results.
    /// </summary>
    [Collection("Game")]
    public class PlayTests
    {
        internal static string[] SaveFile(string inName)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (StreamReader reader = new StreamReader(store.OpenFile(inName, FileMode.Open)))
            {
                return reader.ReadToEnd().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>World 0, its first mission, through its tutorial text (a click goes on).</summary>
        internal static void StartFirstMission(GameDriver d)
        {
            d.ClickToMenu();
            d.Click(175, 300, 30);
            d.Click(600, 250, 10);
            Assert.True(d.Until(() => d.Game.mode == 3, 50), "the tutorial text comes first");
            d.Frames(10);
            d.Click(400, 240, 10);
            Assert.True(d.Until(() => d.Game.mode == 1, 50));
        }

        /// <summary>
        /// Each round's number clicked in turn: every hit adds to the chain and the score, the last
        /// round wins, the results show rank 3 and 300 knowledge for a first clear, the best score
        /// and the next mission's unlock are saved, and a click on the results goes on.
        /// </summary>
        [Fact]
        public void ClickingTheNumbersInOrderWinsTheLevelAndEarnsKnowledge()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                StartFirstMission(d);
                Assert.Equal(10, d.Game.NumberOfRounds);
                d.PlayToTheEnd();
                Assert.Equal(1, d.Game.LevelActiveWonOrFailed);
                Assert.Equal(10, d.Game.ChainCounter);
                Assert.True(d.Game.CurrentScore > 0);

                Assert.True(d.Until(() => d.Get<float>("FreezeZoom") == 2, 200), "the results screen");
                Game1.StructMissionInfo[] levels = d.Get<Game1.StructMissionInfo[]>("LevelScores");
                Assert.Equal((int)d.Game.CurrentScore, levels[0].Score);
                Assert.Equal(3, d.Get<int>("NewRank"));
                Assert.Equal(300, d.Get<float>("Knowledgeearned"));
                Assert.Equal(300, d.Game.TotalKnowledge);
                Assert.False(levels[1].isLocked);
                string[] highscore = SaveFile("highscore");
                Assert.Equal(levels[0].Score.ToString(), highscore[0]);
                Assert.Equal("300", highscore[240]);
                Assert.Equal("0", SaveFile("LockedLevels")[1]);

                d.Frames(20);
                d.Click(600, 400, 30);
                Assert.Equal(1, d.Get<float>("FreezeZoom"));
            }
        }

        /// <summary>
        /// Left alone, each round's timer runs out: the level ends timed out, with no score kept and
        /// no knowledge; its results offer Retry (right), which plays the level again, and the shop
        /// (left), which opens the perks.
        /// </summary>
        [Fact]
        public void ALevelLeftAloneTimesOut()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                StartFirstMission(d);
                for (int pass = 0; pass < 2; pass++)
                {
                    Vector2 start = d.Game.TimeRemainingScale;
                    d.Frames(5);
                    Assert.True(d.Game.TimeRemainingScale.X < start.X, "the round timer runs");
                    Assert.True(d.Until(() => d.Game.LevelActiveWonOrFailed != 0, 400));
                    Assert.Equal(4, d.Game.LevelActiveWonOrFailed);
                    Assert.True(d.Until(() => d.Get<float>("FreezeZoom") == 2, 200), "the results screen");
                    Assert.Equal(0, d.Get<Game1.StructMissionInfo[]>("LevelScores")[0].Score);
                    Assert.Equal(0, d.Game.TotalKnowledge);
                    d.Frames(20);
                    if (pass == 0)
                    {
                        d.Click(670, 262, 10);
                        Assert.True(d.Until(() => d.Game.mode == 3, 50), "retry");
                        d.Frames(10);
                        d.Click(400, 240, 10);
                        Assert.True(d.Until(() => d.Game.mode == 1, 50));
                    }
                }
                d.Click(150, 250, 30);
                Assert.Equal(1600, d.Get<Vector2>("MenuOrigin").X, 0);
            }
        }

        /// <summary>
        /// The top-right corner pauses a round: Resume goes on, Restart starts the level again from
        /// its first round, Quit goes back to the mission list.
        /// </summary>
        [Fact]
        public void PauseResumesRestartsAndQuits()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                StartFirstMission(d);
                d.Frames(5);
                d.Click(780, 15, 3);
                Assert.True(d.Get<bool>("pausemenuactive"));
                float frozen = d.Game.TimeRemainingScale.X;
                d.Frames(10);
                Assert.Equal(frozen, d.Game.TimeRemainingScale.X);
                d.Click(667, 320, 3);
                Assert.False(d.Get<bool>("pausemenuactive"));

                var tile = d.NextTile();
                d.Click(tile.Value.Centre.X, tile.Value.Centre.Y, 1);
                Assert.Equal(1, d.Game.ChainCounter);
                d.Click(780, 15, 3);
                d.Click(400, 320, 3);
                Assert.False(d.Get<bool>("pausemenuactive"));
                Assert.Equal(0, d.Game.ChainCounter);
                Assert.Equal(d.Game.NumberOfRounds, d.Game.NumberOfRoundsRemaining);

                Assert.Equal(3, d.Game.mode);
                d.Frames(10);
                d.Click(400, 240, 10);
                Assert.True(d.Until(() => d.Game.mode == 1, 50));
                d.Frames(5);
                d.Click(780, 15, 3);
                d.Click(133, 320, 30);
                Assert.Equal(0, d.Game.mode);
                Assert.Equal(20, d.Get<Vector2>("MenuZoom").X);
            }
        }
    }
}
