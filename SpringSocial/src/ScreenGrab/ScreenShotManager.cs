/*
 * Captures the back buffer once per request. RequestScreenShot sets a flag and clears the old
 * image, and the call after the base draw copies the pixels and clears the flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpringSocial.ScreenGrab
{
    /// <summary>
    /// Copies the back buffer after the next base draw once a screenshot is asked for.
    /// </summary>
    public class ScreenShotManager
    {
        bool ScreenShotRequested;

        public Color[] ScreenShot;
        public int Width;
        public int Height;

        public void RequestScreenShot()
        {
            ScreenShotRequested = true;
            // ScreenShot stays null until the capture, so a reader can tell a pending request from
            // a finished one.
            ScreenShot = null;
        }

        public void UpdatescreenshotstatusAfterBaseDraw(GraphicsDevice graphics)
        {
            if (!ScreenShotRequested)
            {
                return;
            }
            ScreenShotRequested = false;

            Width = graphics.PresentationParameters.BackBufferWidth;
            Height = graphics.PresentationParameters.BackBufferHeight;
            Color[] pixels = new Color[Width * Height];
            graphics.GetBackBufferData(pixels);
            ScreenShot = pixels;
        }
    }
}
