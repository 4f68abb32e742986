using System;
using Xunit;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// MonoGame allows one Game at a time, and the engine's localization is static: everything that
    /// makes a Game or sets up the localization runs in this collection, one test after another,
    /// with the save files in a temporary folder.
    /// </summary>
    [CollectionDefinition("Game", DisableParallelization = true)]
    public class GameCollection : ICollectionFixture<TempSaveFolder>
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
            using (GameDriver d = new GameDriver())
            {
                Assert.Equal(6, d.Game.mode);
                // One screen: one viewport, the size of the back buffer.
                var viewport = Assert.Single(d.Get<System.Collections.Generic.List<Microsoft.Xna.Framework.Graphics.Viewport>>("viewports"));
                Assert.Equal(d.Game.GraphicsDevice.PresentationParameters.Bounds.Size, viewport.Bounds.Size);
                bool seenIntro = false, seenLogo = false;
                int menuFrames = 0;
                for (int i = 0; i < 600 && menuFrames < 30; i++)
                {
                    d.Frame();
                    seenIntro |= d.Game.mode == 5;
                    seenLogo |= d.Game.mode == 8;
                    menuFrames += d.Game.mode == 0 ? 1 : 0;
                }
                Assert.True(seenIntro && seenLogo, "the intro and the logo play before the menu");
                Assert.Equal(0, d.Game.mode);
                Assert.Equal(30, menuFrames);
            }
        }

        /// <summary>
        /// Clicks skip the splash (5 s alone), the intro (21 s alone; the first click completes its
        /// text, the second skips it) and the logo (7 s alone).
        /// </summary>
        [Fact]
        public void ClicksSkipTheSplashTheIntroAndTheLogo()
        {
            using (GameDriver d = new GameDriver())
            {
                int[] frames = d.ClickToMenu();
                Assert.Equal(0, d.Game.mode);
                Assert.True(frames[0] < 48 && frames[1] < 60 && frames[2] < 45, string.Join(",", frames));
            }
        }
    }
}
