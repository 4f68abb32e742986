/*
 * Moves, spins, wraps or bounces, and pulses a background effect sprite inside an 800x480
 * reference area, drawing it either as one sprite or as a screen-filling tile grid. SetUp puts it
 * in an inactive state. UpdateonRoundComplete counts finished rounds and activates it once the
 * count reaches roundnumberwhenactive. Update and Draw only act while it is active. The first Draw
 * overload fades the colour and picks one of four sprite batches from the point flag and
 * ColourInversion; the second makes the SpriteBatch calls, mapping positions through Game1's
 * Reposition.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    class Leveleffects : ColoursClass
    {
        public Vector2 location;
        /// <summary>
        /// Selects pointBatch or pointblendBatch instead of the plain batches when drawing.
        /// </summary>
        public bool point;
        /// <summary>
        /// Velocity in reference units per second.
        /// </summary>
        public Vector2 DirVector;

        public float speed;

        public bool bounce;

        //Sprite to draw associated with effect
        public Texture2D Sprite;

        //Round in which effectstarts at
        public int roundnumberwhenactive;

        //Rounds lived through
        public int currentroundslivedthrough;

        public Vector2 scale;

        /// <summary>
        /// Passed to the inherited UpdateColours each frame.
        /// </summary>
        public int colourspeed;

        public bool tiled;
        public bool scalecycle;

        /// <summary>
        /// Scale pulses between these two sizes at scalespeed per second. The pause values count
        /// down at 10 per second at each end, and scaledirection is 1 while growing and 0 while
        /// shrinking.
        /// </summary>
        public Vector2 scaletargetsmall, scaletargetbig;
        public float scalespeed, scalepausestatic, scalepausevalue;
        public int scaledirection;
        public float scalepausevaluelow;

        public Vector2 origin;

        public bool rotation;
        /// <summary>
        /// Kept in degrees; RotationSpeed adds degrees per second, and Draw converts the angle to
        /// radians.
        /// </summary>
        public float rotationangle;

        public bool UniformRescale;

        public bool drawtorectangle;
        public float RotationSpeed;

        public virtual void SetUp()
        {
            active = false;
            PreparingToDie = false;
            // With a threshold of 100, the effect only turns on after 100 completed rounds unless
            // the value is changed.
            roundnumberwhenactive = 100;
            currentroundslivedthrough = 0;
            PreparingToDie = false;

            scale = Vector2.One;

            DirVector = Vector2.Zero;

            tiled = false;
            scalecycle = false;

            rotation = false;
            rotationangle = 0f;

            origin = Vector2.Zero;
        }

        public virtual void Update(float TimeElapsed, float ScaleMultiplier)
        {
            if (active)
            {
                this.UpdateColours(TimeElapsed, colourspeed);
                location.X += (DirVector.X * TimeElapsed);
                location.Y += (DirVector.Y * TimeElapsed);
                if (rotation)
                    rotationangle += TimeElapsed * RotationSpeed;


                Rectangle rectan = DrawRect;

                if (!bounce)
                {
                    {
                        // When the sprite leaves past one edge, it is placed just beyond the
                        // opposite edge. With origin 0, width 100 and both scales 1, passing X 800
                        // moves it to -100, and dropping below -100 moves it to 800.
                        if (location.X > 800 + origin.X * scale.X * ScaleMultiplier)
                            location.X = 0 + (origin.X - rectan.Width) * scale.X * ScaleMultiplier;

                        if (location.X < 0 + (origin.X - rectan.Width) * scale.X * ScaleMultiplier)
                            location.X = 800 + origin.X * scale.X * ScaleMultiplier;

                        if (location.Y > 480 + rectan.Height * scale.Y * ScaleMultiplier)
                            location.Y = 0 - rectan.Height * scale.Y * ScaleMultiplier;

                        else if (location.Y < 0 - rectan.Height * scale.Y * ScaleMultiplier)
                            location.Y = 480 + rectan.Height * scale.Y * ScaleMultiplier;

                    }

                }
                else if (bounce)
                {
                    // Bouncing keeps the sprite's centre at least half its scaled width or height
                    // from each edge and reverses that velocity component; a 64-wide sprite at
                    // scale 1 stays between X 32 and 768.
                    if (location.X > 800 - (rectan.Width / 2) * scale.X * ScaleMultiplier)
                    { location.X = 800 - (rectan.Width / 2) * scale.X * ScaleMultiplier; DirVector.X = DirVector.X * -1; }

                    if (location.X < 0 + (rectan.Width / 2) * scale.X * ScaleMultiplier)
                    { location.X = 0 + (rectan.Width / 2) * scale.X * ScaleMultiplier; DirVector.X = DirVector.X * -1; }

                    if (location.Y > 480 - (rectan.Height / 2) * scale.Y * ScaleMultiplier)
                    { location.Y = 480 - (rectan.Height / 2) * scale.Y * ScaleMultiplier; DirVector.Y = DirVector.Y * -1; }

                    if (location.Y < 0 + (rectan.Height / 2) * scale.Y * ScaleMultiplier)
                    { location.Y = 0 + (rectan.Height / 2) * scale.Y * ScaleMultiplier; DirVector.Y = DirVector.Y * -1; }

                }


                if (scalecycle)
                {

                    if (scaledirection == 1)
                    {
                        scale.X += (scalespeed * TimeElapsed);
                        scale.Y += (scalespeed * TimeElapsed);

                        if (scale.Y > scaletargetbig.Y)
                            scale.Y = scaletargetbig.Y;

                        if (scale.X > scaletargetbig.X)
                            scale.X = scaletargetbig.X;

                        // The pause only counts down once both axes have been clamped to the big
                        // target.
                        if (scale == scaletargetbig)
                        {
                            scalepausevalue -= TimeElapsed * 10f;
                        }

                        if (scalepausevalue < 0)
                        {
                            // The grow pause is reloaded from the shrink pause value, which holds
                            // scalepausestatic once a shrink pause has finished. The shrink starts
                            // in this same update because the next check already sees direction 0.
                            scalepausevalue = scalepausevaluelow;
                            scaledirection = 0;
                        }
                    }

                    if (scaledirection == 0)
                    {

                        scale.X -= (scalespeed * TimeElapsed);
                        scale.Y -= (scalespeed * TimeElapsed);

                        if (scale.Y < scaletargetsmall.Y)
                            scale.Y = scaletargetsmall.Y;

                        if (scale.X < scaletargetsmall.X)
                            scale.X = scaletargetsmall.X;

                        if (scale == scaletargetsmall)
                        {
                            scalepausevaluelow -= TimeElapsed * 10f;
                        }

                        if (scalepausevaluelow < 0)
                        {
                            // From here on, both pauses are refilled from scalepausestatic; a
                            // value of 5 gives a half-second hold at each end.
                            scalepausevaluelow = scalepausestatic;
                            scaledirection = 1;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Updates / Resets FX at the end of each round. 
        /// </summary>
        public virtual void UpdateonRoundComplete()
        {

            // This method only ever sets active; clearing it again is left to SetUp.
            currentroundslivedthrough++;

            if (currentroundslivedthrough >= roundnumberwhenactive)
            {

                active = true;
            }

        }


        public virtual void Draw(SpriteBatch blendBatch, Game1 Game1Instance, float MenuScaleMod, SpriteBatch pointblendBatch, SpriteBatch pointBatch, SpriteBatch spritebatch, float ColourInversion, float EffectsDrawValue)
        {
            // A draw value of zero or less skips drawing.
            if (EffectsDrawValue > 0)
            {

                Color drawcolour = MathStuff.GetInvertedColurPercent(new Color(red / 255, green / 255, blue / 255), ColourInversion);
                drawcolour = new Color(red / 255, green / 255, blue / 255);

                // With any inversion, the plain or point batch is used and the colour is dimmed by
                // 1 - 0.9 * ColourInversion, so full inversion leaves 10%. Otherwise the blend
                // batches are used, and at zero inversion the factor is 1.
                if (ColourInversion > 0)
                {
                    if (point)
                        this.Draw(pointBatch, Game1Instance, MenuScaleMod, drawcolour * EffectsDrawValue * (1 - ColourInversion * 0.9f));

                    else 
                        this.Draw(spritebatch, Game1Instance, MenuScaleMod, drawcolour *  EffectsDrawValue * (1 - ColourInversion * 0.9f));

                }
                else if (ColourInversion < 1)
                {


                    if (point)
                        this.Draw(pointblendBatch, Game1Instance, MenuScaleMod, drawcolour *  EffectsDrawValue * (1 - ColourInversion * 0.1f));

                    else
                        this.Draw(blendBatch, Game1Instance, MenuScaleMod, drawcolour * EffectsDrawValue * (1 - ColourInversion * 0.2f));


                }
            }

        }


        public virtual void Draw(SpriteBatch blendBatch, Game1 Game1Instance, float MenuScaleMod, Color TheColor)
        {
            // Multiplying a colour by a small factor can round every channel to zero, and such a
            // colour draws nothing.
            if (TheColor.R > 0 || TheColor.G > 0 || TheColor.B > 0)
            {
                Vector2 scalemod;

                if (UniformRescale)
                    scalemod = Game1Instance.VectorScaleUniform((scale * MenuScaleMod), true);
                else
                    scalemod = Game1Instance.Reposition((scale * MenuScaleMod));

                if (active && tiled)
                {

                    // The tile counts are how many whole scaled tiles fit across 800 and 480, and
                    // the loops draw one extra tile so the edge is covered; a 256x256 tile at
                    // scale 1 gives 3+1 columns and 1+1 rows.
                    int x1 = (int)(800 / (DrawRect.Width * scale.X));
                    int y1 = (int)(480 / (DrawRect.Height * scale.Y));


                    for (int x = 0; x < ((float)x1 + 1); x++)
                    {

                        for (int y = 0; y < (int)((float)y1 + 1); y++)
                        {

                            // Tiles start at the top-left and ignore location, rotation and
                            // origin. They are scaled with Reposition(scale) rather than scalemod,
                            // so MenuScaleMod does not affect them.
                            blendBatch.Draw(Sprite, Game1Instance.Reposition(new Vector2((DrawRect.Width * x * scale.X), (DrawRect.Height * y * scale.Y))), DrawRect, TheColor, 0, Vector2.Zero, Game1Instance.Reposition(scale), SpriteEffects.None, 0);

                        }

                    }

                }
                if (active && !tiled)
                {

                    float rad = MathHelper.ToRadians(rotationangle);
                    if (drawtorectangle)
                        blendBatch.Draw(Sprite, Game1Instance.Reposition(location), DrawRect, TheColor, rad, origin, scalemod, SpriteEffects.None, 0);
                    else
                        blendBatch.Draw(Sprite, Game1Instance.Reposition(location), DrawRect, TheColor, rad, origin, scalemod, SpriteEffects.None, 0);
                }

            }
        }



    }
}
