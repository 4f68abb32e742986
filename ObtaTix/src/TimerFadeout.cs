/*
 * A coloured timer that keeps its set colour for half a second, then targets black, or white when
 * inverted. It switches off once another half second has passed and the current colour exactly
 * equals the target. updatetimers only sets the targets, so switching off depends on the colours
 * being moved toward them elsewhere.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    class TimerFadeout:ColoursClass
    {
        float lifetime;
        /// <summary>
        /// This value is static, so it is shared by every instance and sets both the hold time and
        /// the further wait before switching off.
        /// </summary>
        static float defaulttime = 0.5f;
        public Vector2 scale;

        public virtual void SetNew(Vector2 timerscale, int r, int g, int b)
        {
            if (!active)
            {
                active = true;
                scale = timerscale;
            }
            // Lifetime and colour are reset even when the timer is already active, but the scale
            // is kept from the first activation.
            lifetime = defaulttime;
            red = r;
            green = g;
            blue = b;
            targetred = r;
            targetgreen = g;
            targetblue = b;
        }

        public virtual void updatetimers(float TimeElapsed, bool inverted)
        {
            if (active)
            {
                lifetime -= TimeElapsed;
                if (lifetime < 0)
                {
                    if (!inverted) 
                    { 
                        targetred = 0; targetgreen = 0; targetblue = 0; 
                    } 
                    else 
                    { 
                        targetred = 255; targetgreen = 255; targetblue = 255; 
                    }
                }
                // Switching off needs more than 1.0 of elapsed time since the last SetNew.
                if (lifetime < -defaulttime
                    && red == targetred
                    && blue == targetblue
                    && green == targetgreen)
                {
                    active = false;
                }
            }
        }
    }
}
