/*
 * Base class for effects whose colour eases channel by channel toward a target. Callers set both
 * current and target colours, or only the targets, then call UpdateColours every frame. Each
 * channel moves at a fixed rate and stops exactly on its target. An object flagged PreparingToDie
 * switches itself off once all three channels have arrived.
 */
using Microsoft.Xna.Framework;

namespace ObtaTix
{
    class ColoursClass
    {
        /// <summary>
        /// Set from ints but kept as floats, so that small per-frame steps add up.
        /// </summary>
        public float red;
        public float green;
        public float blue;
        public float targetred;
        public float targetgreen;
        public float targetblue;
        /// <summary>
        /// UpdateColours does nothing while this is false.
        /// </summary>
        public bool active;
        public bool PreparingToDie;

        public bool DrawToRect;
        public Rectangle DrawRect;

        /// <summary>
        /// Sets the current and target colours in one call; equal values leave the colour still.
        /// </summary>
        public virtual void SetAllColours(int Red, int Green, int Blue, int RedT, int GreenT, int BlueT)
        {
            red = Red;
            blue = Blue;
            green = Green;
            targetred = RedT;
            targetblue = BlueT;
            targetgreen = GreenT;
        }

        public virtual void SetTargetColours(int RedT, int GreenT, int BlueT)
        {            
            targetred = RedT;
            targetblue = BlueT;
            targetgreen = GreenT;
        }

        /// <summary>
        /// Each channel moves toward its target by Timeelapsed × wrongnumberfadeoutspeed and is
        /// clamped there. Red going from 0 toward 255 at speed 1000 with 0.016-second frames rises
        /// 16 per call and lands on 255 on the 16th call.
        /// </summary>
        public virtual void UpdateColours(float Timeelapsed, int wrongnumberfadeoutspeed)
        {
            if (active)
            {

                if (red < targetred)
                {
                    red = red + (Timeelapsed * wrongnumberfadeoutspeed);
                    if (red > targetred)
                    {
                        red = targetred;
                    }
                }

                if (green < targetgreen)
                {
                    green = green + (Timeelapsed * wrongnumberfadeoutspeed);
                    if (green > targetgreen)
                    {
                        green = targetgreen;
                    }
                }
                if (blue < targetblue)
                {
                    blue = blue + (Timeelapsed * wrongnumberfadeoutspeed);
                    if (blue > targetblue)
                    {
                        blue = targetblue;
                    }
                }

                // A channel clamped above now equals its target, so this second check cannot move
                // it back in the same frame.
                if (red > targetred)
                {
                    red = red - (Timeelapsed * wrongnumberfadeoutspeed);
                    if (red < targetred)
                    {
                        red = targetred;
                    }
                }

                if (green > targetgreen)
                {
                    green = green - (Timeelapsed * wrongnumberfadeoutspeed);
                    if (green < targetgreen)
                    {
                        green = targetgreen;
                    }
                }
                if (blue > targetblue)
                {
                    blue = blue - (Timeelapsed * wrongnumberfadeoutspeed);
                    if (blue < targetblue)
                    {
                        blue = targetblue;
                    }
                }

                // Exact float equality works here because clamping assigns the target value
                // itself.
                if ((red == targetred) && (green == targetgreen) && (blue == targetblue) && (PreparingToDie))
                {
                    active = false;
                }
            }
        }
    }
}
