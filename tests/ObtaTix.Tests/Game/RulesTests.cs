using System;
using System.Collections;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// The game's rules of play, through the game's own methods on a game run to the menu or into
    /// a level: chain and score, rank from score, knowledge earned.
    /// </summary>
    [Collection("Game")]
    public class RulesTests
    {
        /// <summary>
        /// Each hit in a chain scores 5 (chain 1-5), 15 (6-10), 55 (11-24), 105 (25 on); a hit after
        /// the chain timer ran out starts a new chain. A finished round scores the time left above
        /// the unlocked base and bonus times the chain multiplier (1 + chain/4, whole units, chain
        /// capped at 24).
        /// </summary>
        [Fact]
        public void ChainBonusGrowsWithTheChainAndRoundsScoreTheTimeLeft()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                PlayTests.StartFirstMission(d);
                Game1 g = d.Game;
                g.ChainCounter = 0;
                g.CurrentScore = 0;
                g.ChainTimer = g.chainTimerDefault;
                int[] gains = new int[26];
                for (int i = 0; i < 26; i++)
                {
                    float before = g.CurrentScore;
                    g.UpdateChainSpawn(1, Vector2.Zero, Vector2.One);
                    gains[i] = (int)(g.CurrentScore - before);
                }
                Assert.Equal(new[] { 5, 5, 5, 5, 5, 15, 15, 15, 15, 15, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 55, 105, 105 }, gains);
                Assert.Equal(26, g.ChainCounter);
                g.ChainTimer = 0;
                g.UpdateChainSpawn(1, Vector2.Zero, Vector2.One);
                Assert.Equal(1, g.ChainCounter);

                g.NumberOfRounds = 10;
                g.NumberOfRoundsRemaining = 5;
                d.Set("BaseTimeUnlockedBonusValue", 20f);
                d.Set("TimeBonusUnlockedBonusValue", 30f);
                foreach (var (chain, expected) in new[] { (4, 140), (1, 70), (2, 70), (100, 490) })
                {
                    g.TimeRemainingScale = new Vector2(120, 20);
                    g.ChainCounter = chain;
                    g.CurrentScore = 0;
                    g.UpdteRoundCompleteScore();
                    Assert.Equal(expected, g.CurrentScore);
                }
                // The first round takes no bonus off.
                g.NumberOfRoundsRemaining = 10;
                g.ChainCounter = 1;
                g.CurrentScore = 0;
                g.UpdteRoundCompleteScore();
                Assert.Equal(100, g.CurrentScore);
            }
        }

        /// <summary>
        /// Rank 3 at the level's perfect score, 2 from 75 % of it, 1 for any stored score, else 0.
        /// A win's knowledge is rank x 100 on the first clear, 75, 50 and then 25 on later ones, plus
        /// 10 % a knowledge perk rank; time trials earn none; the total stops at 99999. The win also
        /// keeps the best score and unlocks the next mission.
        /// </summary>
        [Fact]
        public void RankComesFromTheScoreAndKnowledgeFromRankPlaysAndPerk()
        {
            TempSaveFolder.Clear();
            using (GameDriver d = new GameDriver())
            {
                d.ClickToMenu();
                Game1 g = d.Game;
                int perfect = 0;
                foreach (object stats in d.Get<IEnumerable>("levelstats"))
                {
                    if ((int)Field(stats, "World") == 0 && (int)Field(stats, "Level") == 2)
                    {
                        perfect = (int)Field(stats, "perfectscore");
                    }
                }
                Assert.True(perfect > 0);
                Game1.StructMissionInfo[] levels = d.Get<Game1.StructMissionInfo[]>("LevelScores");
                Assert.Equal(3, g.GetRank(0, 2, perfect, true));
                Assert.Equal(2, g.GetRank(0, 2, perfect * 3 / 4 + 1, true));
                Assert.Equal(1, g.GetRank(0, 2, perfect / 2, true));
                levels[2].Score = 1;
                Assert.Equal(1, g.GetRank(0, 2, perfect / 2, true));
                levels[2].Score = perfect;
                Assert.Equal(3, g.GetRank(0, 2, 0));
                levels[2].Score = 0;

                d.Set("CurrentWorld", 0);
                g.ActiveLevel = 2;
                foreach (var (plays, bonus, timeTrial, expected) in new[] { (1, 0, false, 300), (2, 0, false, 225), (3, 0, false, 150), (7, 0, false, 75), (1, 2, false, 360), (1, 0, true, 0) })
                {
                    levels[2].NumberOfTimesPlayed = plays;
                    d.Set("UnlockedKnowledgeBonus", bonus);
                    d.Set("TimeAttack", timeTrial);
                    g.TotalKnowledge = 1000;
                    g.CurrentScore = perfect;
                    d.Call("SetUpNewHighScoreandAwardKnowledge");
                    Assert.Equal(expected, d.Get<float>("Knowledgeearned"));
                    Assert.Equal(1000 + expected, g.TotalKnowledge);
                }
                Assert.Equal(perfect, levels[2].Score);
                Assert.False(levels[3].isLocked);

                d.Set("TimeAttack", false);
                g.TotalKnowledge = 99900;
                d.Call("SetUpNewHighScoreandAwardKnowledge");
                Assert.Equal(99999, g.TotalKnowledge);
            }
        }

        static object Field(object inObject, string inName)
        {
            return inObject.GetType().GetField(inName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inObject);
        }
    }
}
