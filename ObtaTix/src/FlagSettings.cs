/*
 * Holds static settings shared across the program: a results color, platform switches, window
 * zoom, a top-screen offset, god mode, localized text, and music and save toggles. Alongside them
 * sit small helpers: an FPS counter, a holder for a menu target position and two static debug
 * flags. FPSCounter needs UpdateFPS called on each update and DrawFPS on each draw. DrawFPS reads
 * the update time summed since the previous draw, shows it as rates and then resets it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
    class FlagSettings
    {
        static internal Color ResultsControolerCOlor = new Color(50, 90, 20);

        static internal bool Platform_DualScreen = false;
        static internal bool PlatformIs3DS = false;
        static internal bool PlatformIsSwitch = false;

        static internal bool IsConsoleVersion = false;
        static internal int WindowsScreenResZoom = 2;
        static internal int TopScreenOffsetFor3DS = 80;

        static internal bool IsGodMode = false;
        static internal bool Platform_UsingLocalizedText = true;


        static internal bool MusicDisabled = false;
        static internal bool DisableSave = false;
    }

    class FPSCounter : GameObject
    {
        /// <summary>
        /// Sums update deltas since the last draw; two updates of 1/120 before a draw give 1/60,
        /// shown as FPS 60.
        /// </summary>
        float RenderTime;

        /// <summary>
        /// Holds the longest frame time seen, so 1 / LowestFrameRate is the lowest rate. UpdateFPS
        /// zeroes it once its own summed deltas pass 10.
        /// </summary>
        float LowestFrameRate;
        float ClearLowestFrameRateTimer;


        public void UpdateFPS(float deltatime)
        {
            RenderTime += deltatime;
            ClearLowestFrameRateTimer += deltatime;
            if(ClearLowestFrameRateTimer > 10)
            {
                ClearLowestFrameRateTimer = 0;
                LowestFrameRate = 0;
            }
        }

        public void DrawFPS(float DeltaTime, Game1 Game1Instance, SpriteFont Font, Vector2 ScreenRes, SpriteBatch spritebatch)
        {
            // In dual-screen mode the counter draws only when the current viewport is not 0.
            if (FlagSettings.Platform_DualScreen && Game1.CurrentViewport == 0)
                return;

            DrawTextWithDropShadow("FPS: " + (1f / RenderTime), Game1Instance.Rescale(2), Game1Instance.Reposition(new Vector2(20, 20)), Color.White, 1, Font, spritebatch, ScreenRes, true, false, true);
            // The update rate line appears only when the last delta differs from the summed time,
            // such as after more than one update since the previous draw.
            if(DeltaTime != RenderTime)
                DrawTextWithDropShadow("Update: " + (1 /DeltaTime), Game1Instance.Rescale(2), Game1Instance.Reposition(new Vector2(20, 50)), Color.White, 1, Font, spritebatch, ScreenRes, true, false, true);
            if ( RenderTime > LowestFrameRate)
            {
                LowestFrameRate = RenderTime;
            }
            DrawTextWithDropShadow("Lowest: " + (1 / LowestFrameRate), Game1Instance.Rescale(2), Game1Instance.Reposition(new Vector2(20, 80)), Color.White, 1, Font, spritebatch, ScreenRes, true, false, true);
            RenderTime = 0;
        }
    }

    class MenuTargetController
    {

        Vector2 MenuTargetOrigin;


        public Vector2 GetMenuTargetOrigin()
        {
            return MenuTargetOrigin;
        }

        public void SetMenuTargetOrigin(Vector2 newPosition)
        {
            MenuTargetOrigin = newPosition;
        }

        public void SetMenuTargetOriginY(float NewY)
        {
            // MenuTargetOrigin is a field rather than a property copy, so setting one component
            // changes the stored vector in place.
            MenuTargetOrigin.Y = NewY;
        }

        public void SetMenuTargetOriginX(float newX)
        {
            MenuTargetOrigin.X = newX;
        }
    }

    class DebugFunctions
    {
        internal static bool DebugPause;
        internal static bool SpeedUpActive;
    }
}
