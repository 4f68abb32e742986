using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// DesktopGL never feeds TouchPanel: the mouse joined to Game1.GetMultiTouch is the pointer.
    /// </summary>
    [Collection("Game")]
    public class PointerTests
    {
        /// <summary>
        /// On a back buffer twice the reference size, a press reaches the game as a newly pressed touch
        /// at the reference point, a held and moved button as a drag, and a short still click as a tap
        /// on release; a long drag is no tap.
        /// </summary>
        [Fact]
        public void MousePressDragAndReleaseReachTheGameAsOneTouchInReferenceSpace()
        {
            using (GameDriver d = new GameDriver())
            {
                GraphicsDeviceManager graphics = d.Get<GraphicsDeviceManager>("graphics");
                graphics.PreferredBackBufferWidth = 1600;
                graphics.PreferredBackBufferHeight = 960;
                graphics.ApplyChanges();
                d.Frame();
                Assert.Equal(1600, d.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);

                d.Mouse(300, 200, true);
                d.Frame(0.02);
                Assert.Equal(new Vector2(300, 200), d.Game.TapLocation);
                Assert.Equal(new[] { new Vector2(300, 200) }, d.Get<Vector2[]>("MultiTouchLocationArray"));
                d.Mouse(300, 230, true);
                d.Frame(0.02);
                Assert.Equal(new Vector2(-1000, -1000), d.Game.TapLocation);
                Assert.Empty(d.Get<Vector2[]>("MultiTouchLocationArray"));
                Assert.Equal(new Vector2(0, 30), d.Game.DragDelta);
                Assert.True(d.Get<bool>("DragDraggedBeyondTollerance"));
                d.Mouse(300, 230, false);
                d.Frame(0.02);
                Assert.Equal(-1000, d.Get<Vector2>("TapReleaseLocation").X);

                d.Mouse(500, 100, true);
                d.Frame(0.02);
                d.Mouse(500, 100, false);
                d.Frame(0.02);
                Assert.Equal(new Vector2(500, 100), d.Get<Vector2>("TapReleaseLocation"));
                Assert.Equal(-1000, d.Game.TapLocation.X);
            }
        }
    }
}
