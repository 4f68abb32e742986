/*
 * Runs one ring of a number burst effect. ActivateCascade sets the ring's size, distance, delay
 * and colours from its ring number. UpdateCascade counts the delay down and then fades the colour
 * up and later back down. draw renders a number frame and a circle frame, either at the centre or
 * at eight points around it. A RadyAss of 1 gives a white centre piece; higher rings are smaller,
 * sit farther out and start later, and rings whose scale drops under 0.4 are left inactive. SetUp
 * must run before first use, and the colour stepping comes from ColoursClass.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
    class Cascade: ColoursClass
    {
        /// <summary>
        /// Texture sheet holding both the number frames and the circle frames; set once in the
        /// constructor.
        /// </summary>
        private Texture2D Sprite;
        private Vector2 location;
        private Vector2 origin;
        /// <summary>
        /// Hold time after the delay has run out; it counts down from 1 at 3 per second, so the
        /// fade back to black starts about a third of a second later.
        /// </summary>
        private float life;
        private float scale;
        /// <summary>
        /// Delay counter: it starts at the 0-based ring index and drops 15 per second, so ring
        /// index 3 starts fading in after 0.2 seconds.
        /// </summary>
        private float RadiusFromCentre;
        /// <summary>
        /// Distance in units from location to each copy of the ring, fixed at activation.
        /// </summary>
        private float RadiallocationOffset;
        private int speed;
        /// <summary>
        /// Half the sprite width at the scale in effect when ActivateCascade ran; DrawExplosion
        /// adds it after repositioning.
        /// </summary>
        private Vector2 ScaleOffset;
        private bool reversed;
        private Rectangle NumRect;
        private int NumberWidth;

        public Cascade(Texture2D TileSheet)
        {
            Sprite = TileSheet;
        }

        public virtual void SetUp()
        {
            active = false;
            SetAllColours(0, 0, 0, 255, 255, 255);
            scale = 1f;
            ScaleOffset = Vector2.Zero;
        }

        /// <summary>
        /// Resets the cascade for one ring. RadyAss is the 1-based ring number and is made 0-based
        /// first; every size, offset and delay below derives from it.
        /// </summary>
        public virtual void ActivateCascade(Vector2 Position, int RadyAss, bool Reversed, Rectangle NumberRectangle, int SpriteWidth, bool KanjiModeActive, float NumberScale)
        {
            this.NumberWidth = SpriteWidth;
            RadyAss = (RadyAss - 1);
            this.NumRect = NumberRectangle;
            if (KanjiModeActive)
            {
                // Kanji mode reads a frame of the same size 512 pixels further left on the sheet.
                this.NumRect = new Rectangle(NumRect.Left - 512, NumRect.Top, NumRect.Width, NumRect.Height);
            }
            reversed = false;
            // This reads the scale field before it is reset below, so the offset follows the scale
            // left by the previous activation (1 after SetUp).
            ScaleOffset = new Vector2(NumberWidth * scale/2f, NumberWidth * scale/2f);
            location = Position;
            // Integer division: an odd width such as 81 gives an origin of 40.
            origin = new Vector2(NumberWidth / 2, NumberWidth / 2);
            active = true;
            RadiusFromCentre =  RadyAss;
            scale = 1f;
            // The base scale is 2 for a reversed board at number scale 0.5, or for any board at
            // number scale 2; otherwise it is 1.
            if (Reversed && NumberScale == 0.5f)
            {
                scale = 2f;
            }
            else if (NumberScale == 2f)
            {
                scale = 2f;
            }
            // Linear shrink of 1/28 of the base per ring: index 7 at base 1 gives 1 - 7/28 = 0.75.
            // At base 1, index 17 gives about 0.39, so that ring and every later one is switched
            // off; at base 2 the cut-off is index 23.
            scale = scale - (RadyAss / 28f * scale);
            if (scale < 0.4)
            {
                scale = 0.3f;
                active = false;
            }
            // Sum of per-ring steps, each step being (NumberWidth - 10) with the same 1/28
            // falloff. Width 80 and index 3 give 70 × (1 + 0.964 + 0.929) ≈ 202.5 units. A step
            // below 0.4 (i of 17 or more) also switches the ring off.
            float RadialOffst = 0f;
            for (int i = 0; i < RadyAss; i++)
            {
                float perc = 1f - (i / 28f);
                if (perc < 0.4)
                {
                    scale = 0.3f;
                    active = false;
                }
                RadialOffst = RadialOffst + (perc * (NumberWidth - 10));
            }
            this.RadiallocationOffset = RadialOffst;

            // Each ring starts black and rises toward white once its delay ends.
            SetAllColours(0, 0, 0, 255, 255, 255);

            life = 1f;
            speed = 1000;
            // Index 0 is the centre burst: full size, no offset or delay, and already white. Its
            // later fade to black uses speed 400, so it takes about 0.64 seconds.
            if (RadyAss == 0)
            {
                scale = 1f;
                speed = 400;
                SetAllColours(255, 255, 255, 255, 255, 255);
                RadiusFromCentre = 0f;
                RadiallocationOffset = 0f;
            }
            
            if (Reversed)
            {
                this.reversed = true;
            }
        }

        /// <summary>
        /// Once the delay reaches zero, colours step toward their targets at speed units per
        /// second, and once life has also run out the target flips to black. At speed 1000 a ring
        /// goes from 0 to 255 in about 0.26 seconds.
        /// </summary>
        public virtual void UpdateCascade(float TimeElapsed)
        {
            if (active)
            {
                RadiusFromCentre = RadiusFromCentre - (TimeElapsed * 15);
                if (RadiusFromCentre <= 0f)
                {
                    life = life - (TimeElapsed * 3f);
                    if (life <= 0f)
                    {
                        SetTargetColours(0, 0, 0);
                    }
                    UpdateColours(TimeElapsed, speed);
                }
            }
        }

        /// <summary>
        /// Two passes, the number frame and then the circle frame, each drawn at the same positions
        /// in the current colour.
        /// </summary>
        public virtual void draw(SpriteBatch spriteBatch, Game1 Game1Instance, int CircleWidth, Rectangle CircleRect)
        {
            if (active)
            {
                for (int a = 0; a < 2; a++)
                {
                    
                    Rectangle DrawThisRectangle = NumRect;
                    bool Number = true;
                    if (a == 1)
                    {
                        Number = false;

                        
                        // Reversed boards use the circle frame passed in; otherwise a fixed
                        // 80-pixel frame from the sheet is used.
                        if (reversed)
                        {
                            DrawThisRectangle = CircleRect;
                        }
                        else
                        {
                            DrawThisRectangle = new Rectangle(104 * 8, 80, 80, 80);
                        }
                    }

                    // With a zero offset this is the only draw of the pass, and it lands on
                    // location itself.
                    DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, RadiallocationOffset, 
                        RadiallocationOffset, Number, CircleWidth);

                    // Rings with an offset are copied to positions shifted by RadiallocationOffset
                    // on one or both axes: the four diagonals and the four points straight left,
                    // right, up and down.
                    if (RadiallocationOffset != 0f)
                    {
                        DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, RadiallocationOffset,
                            RadiallocationOffset, Number, CircleWidth);
                        DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, -RadiallocationOffset,
                            RadiallocationOffset, Number, CircleWidth);
                        DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, RadiallocationOffset,
                            -RadiallocationOffset, Number, CircleWidth);
                        DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, -RadiallocationOffset,
                            -RadiallocationOffset, Number, CircleWidth);

                        DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, RadiallocationOffset,
                            0, Number, CircleWidth);
                        DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, -RadiallocationOffset,
                            0, Number, CircleWidth);
                        DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, 0,
                            RadiallocationOffset, Number, CircleWidth);
                        DrawExplosion(spriteBatch, Game1Instance, DrawThisRectangle, 0,
                            -RadiallocationOffset, Number, CircleWidth);
                    }
                }
            }
        }

        private void DrawExplosion(SpriteBatch spriteBatch, Game1 Game1Instance, Rectangle DrawThisRectangle, float XMod, float YMod, bool Number, int CircleWidth)
        {
            // On reversed boards, circle frames use their own width for the origin and shrink to
            // 23% of the ring scale.
            float sc = scale;
            Vector2 orc = origin;
            if (reversed && !Number)
            {
                sc = scale * 0.23f;
                orc = new Vector2(CircleWidth * 0.5f, CircleWidth*0.5f);
            }

            // The offset is added before Reposition maps the point, and ScaleOffset goes through
            // VectorScaleUniform afterwards.
            Vector2 drawposition = Game1Instance.Reposition(new Vector2(location.X + XMod, (location.Y + YMod))) + 
                Game1Instance.VectorScaleUniform(ScaleOffset, true);
            // Multiplying the Color by 0.5 halves all four channels, so the sprite is drawn at
            // half strength.
            spriteBatch.Draw(Sprite, drawposition,
               DrawThisRectangle, new Color((int)red, (int)green, (int)blue) * 0.5f,
               0, orc,
                  Game1Instance.Rescale(sc), SpriteEffects.None, 0f);
        }
    }
}
