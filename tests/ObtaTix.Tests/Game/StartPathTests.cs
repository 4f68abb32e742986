using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Xunit;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// MonoGame allows one Game at a time, and the engine's localization is static: everything that
    /// makes a Game or sets up the localization runs in this collection, one test after another.
    /// </summary>
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection
    {
    }

    [Collection("Game")]
    public class StartPathTests
    {
        /// <summary>
        /// The game the host makes plays its splash (mode 6), the intro (5) and the logo (8) and
        /// reaches the world-select menu (mode 0) with no input, about 35 seconds of game time.
        /// Each frame is the game's own Update and Draw with a tenth of a second of game time, so the
        /// 35 seconds take about one.
        /// </summary>
        [Fact]
        public void GameMadeByExposeRunsFromTheSplashIntoTheMenu()
        {
            MethodInfo update = typeof(Microsoft.Xna.Framework.Game).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo draw = typeof(Microsoft.Xna.Framework.Game).GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance);
            using (Game1 game = (Game1)Expose.GetAndMakeGame())
            {
                game.RunOneFrame();
                Assert.Equal(6, game.mode);
                TimeSpan step = TimeSpan.FromSeconds(0.1), total = TimeSpan.Zero;
                bool seenIntro = false, seenLogo = false;
                int menuFrames = 0;
                for (int i = 0; i < 600 && menuFrames < 30; i++)
                {
                    total += step;
                    GameTime time = new GameTime(total, step);
                    update.Invoke(game, new object[] { time });
                    draw.Invoke(game, new object[] { time });
                    seenIntro |= game.mode == 5;
                    seenLogo |= game.mode == 8;
                    menuFrames += game.mode == 0 ? 1 : 0;
                }
                Assert.True(seenIntro && seenLogo, "the intro and the logo play before the menu");
                Assert.Equal(0, game.mode);
                Assert.Equal(30, menuFrames);
            }
        }
    }
}
