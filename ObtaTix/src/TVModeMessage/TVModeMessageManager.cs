/*
 * On Switch, when the console is not docked and Mode is anything but 5, 6 or 8, the screen is
 * dimmed and a localized dock error is drawn over it. In every other case the method draws
 * nothing. It only issues Draw calls, so it needs a SpriteBatch that the caller has already begun.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix.TVModeMessage
{
    class TVModeMessageManager
    {

        public void DrawTVModeMessage(int Mode, SpriteBatch PointBlendBatch, Texture2D NumericTileSheet, Rectangle WhitePixelRectangle, Game1 game1, SpriteFont NewFont)
        {
            if (Mode != 6 && Mode != 5 && Mode != 8 && FlagSettings.PlatformIsSwitch == true && SEngine.Input.Switch.SwitchControllerConfig.GetSwitchMode() != SEngine.Input.Switch.SwitchMode.Docked)
            {
                // Tints the WhitePixelRectangle region of the tile sheet 80% black and scales it
                // by the repositioned reference resolution, so a one-pixel source becomes a
                // full-screen overlay.
                PointBlendBatch.Draw(NumericTileSheet,
                                     Vector2.Zero,
                                     WhitePixelRectangle,
                                     Color.Black * 0.8f,
                                     0,
                                     new Vector2(0, 0),
                                     game1.Reposition(Game1.ReferencescreenRes),
                                     SpriteEffects.None,
                                     0);
                // Drawn after the overlay so the text sits on top of it, at (30, 30) as mapped by
                // Reposition.
                game1.DrawTextWithDropShadow(ObtaTix.Engine.Localization.Localization.GetText("DOCKERROR", (int)Engine.Localization.StringID.DockError),
                                             game1.Rescale(1),
                                             game1.Reposition(new Vector2(30, 30)),
                                             Color.White,
                                             1,
                                             NewFont,
                                             PointBlendBatch,
                                             Game1.ScreenResolution,
                                             false,
                                             false);
            }
        }

    }
}
