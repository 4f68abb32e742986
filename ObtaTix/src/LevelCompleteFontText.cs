/*
 * Animates one word of a level-complete message in an 800x480 reference space. The word waits out
 * its delay, falls from above the screen while accelerating to the vertical centre, holds there,
 * then falls off the bottom and deactivates. setup starts it, Update advances it each frame, and
 * Draw hands it to Game1's DrawJustifiedText. The static TSpeed is shared by every instance, so
 * one tap or button press speeds up all words at once, and each setup call resets it to 5.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ObtaTix.Player_Dir;

namespace ObtaTix
{
    class LevelCompleteFontText : ColoursClass
    {

        private Vector2 location, targetlocation1;
        private float acceleration, speed;
        private string String;
        /// <summary>
        /// delay staggers the start of the first fall; Centerdelay is how long the word holds at
        /// the centre.
        /// </summary>
        float delay; float Centerdelay;
        private bool movingtocenter;

        public LevelCompleteFontText()
        {
            active = false;
            acceleration = 15f;

        }

        public virtual void Reset()
        {
            active = false;

        }

        public virtual void setup(string Word, string sentence, string Scentencesofar, SpriteFont Intelli, Color Clr,  float Delay)
        {
            // A word that is already animating ignores setup.
            if (!active)
            {
                movingtocenter = true;
                speed = 0f;

                String = Word;

                this.SetAllColours(Clr.R, Clr.G, Clr.B, Clr.R, Clr.G, Clr.B);

                Vector2 sentencesofar = Intelli.MeasureString(Scentencesofar);

                // The word starts one sentence-height above the top and stops where that height is
                // centred on 240; with a height of 40 it starts at -40 and stops at 220.
                location.X = 400;
                location.Y = -sentencesofar.Y;

                targetlocation1 = new Vector2(location.X, 240 - sentencesofar.Y / 2);


                active = true;
                delay = Delay;
                Centerdelay = 4;
                acceleration = 15f; TSpeed = 5;



                
            }
        }
        /// <summary>
        /// Time multiplier shared by all instances; at 10 or more, the delays are skipped and words
        /// fall straight away.
        /// </summary>
        static float TSpeed = 5;

        public virtual void Update(float TimeElapsed, Vector2 TapLocation, Obbenex_Player obbenexplayer)
        {
            if (active)
            {
                // A tap once the word is on screen, or back or the pad's Confirm, sets the
                // speed to 20 for every word at once.
                if (TapLocation.X > 0 && location.Y > 0 || (Game1.BackButtonPressed || obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.Confirm]))
                {
                    TSpeed = 20f;
                }

                if (TSpeed < 10)
                {
                    if (movingtocenter)
                    {


                        // At the normal TSpeed of 5, the delay drains at 5 per second and speed
                        // grows by acceleration * (5 - 4) = 15 per second. Speed is added to Y
                        // once per update.
                        delay -= (TimeElapsed * TSpeed);
                        if (delay < 0 && movingtocenter)
                        {
                            location.Y += speed;
                            speed += acceleration * TimeElapsed * (TSpeed - 4);
                            if (location.Y > targetlocation1.Y)
                            {
                                location.Y = targetlocation1.Y;
                                speed = 0f;

                                movingtocenter = false;

                            }
                        }


                    }

                    if (!movingtocenter)
                    {

                        // The hold drains at TSpeed * 0.4, which is 2 per second at 5, so the
                        // default Centerdelay of 4 lasts about 2 seconds.
                        Centerdelay -= (TimeElapsed * (TSpeed * 0.4f));
                        if (Centerdelay < 0)
                        {
                            location.Y += speed;
                            speed += acceleration * TimeElapsed * (TSpeed - 4);
                            // 500 is past the 480 bottom edge, so the word is out of view before
                            // it deactivates.
                            if (location.Y > 500)
                            {

                                active = false;
                                return;

                            }
                        }
                    }

                }
                else
                {

                    // In fast mode the word falls from wherever it is, and the factor (20 - 4)
                    // makes it accelerate 16 times faster.
                    location.Y += speed;
                    speed += acceleration * TimeElapsed * (TSpeed - 4);
                    if (location.Y > 500)
                    {

                        active = false;
                    }
                }
            }
        }

        public virtual void Draw(SpriteBatch spriteBatch, SpriteFont Intelli, Game1 Game1Instance)
        {
            // Colour channels are cast to int, matching the 0–255 byte values that setup passed to
            // SetAllColours.
            if (active)

                Game1Instance.DrawJustifiedText(String, Game1Instance.Rescale(2), Game1Instance.Reposition(location), new Color((int)red, (int)green, (int)blue), 1f, Intelli, spriteBatch, Game1.ReferencescreenRes, false, true);

        }
    }
}
