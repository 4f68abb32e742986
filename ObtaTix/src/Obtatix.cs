/*
 * Defines the small game objects of a MonoGame (XNA) puzzle game, plus a static helper class of
 * colour, easing, oscillation and hit-test maths. The objects are: growing link lines, logo
 * letters that drop and bounce into place, menu scroll arrows, numbered tiles, a purchase/restore
 * progress indicator, and results-screen sprites. Most classes derive from ColoursClass and share
 * its red/green/blue tint, active flag and PreparingToDie flag. Each frame, update methods advance
 * timers by the elapsed time, then draw methods map 800x480-style layout coordinates through
 * Game1Instance.Reposition and Rescale. LogoLetters.targetlocation and the NumberClass pause
 * multipliers are static, so every instance of those classes shares them.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

using Spring.Comms;

namespace ObtaTix
{
    class LinkingLines : ColoursClass
    {
        public Vector2 position;
        public Vector2 end;
        public Int32 attachedto;
        public Int32 alsoattachedto;
        public Vector2 scale;

        public LinkingLines()
        {
            PreparingToDie = false;
        }

        public virtual void SetUp()
        {
            active = false;
            PreparingToDie = false;
            SetAllColours(255,255,255,255,255,255);
        }

        /// <summary>
        /// Each axis grows on its own by speed units per second and is clamped at end. For example,
        /// scale.Y 0.9 with end.Y 1, TimeElapsed 0.016 and speed 10 gives 1.06, which is clamped to
        /// 1. An axis already at or past end is left alone, so this never shrinks a line, and
        /// inactive lines do not change.
        /// </summary>
        public virtual void GrowTheLines(float TimeElapsed, Int32 speed)
        {
            if (active)
            {

                if (scale.Y < end.Y)
                {
                    scale.Y += TimeElapsed * speed;
                    if (scale.Y > end.Y){scale.Y = end.Y;}
                }

                if (scale.X < end.X)
                {
                    scale.X += TimeElapsed * speed;
                    if (scale.X > end.X){scale.X = end.X;}
                }
            }
        }

    }
}

namespace ObtaTix
{
    class LogoLetters : ColoursClass
    {
        public Vector2 location;
        /// <summary>
        /// Static, so each constructor overwrites it and all letters share the value from the most
        /// recently built one. Only its Y of 440 is read later, and that Y is the same for every
        /// order.
        /// </summary>
        public static Vector2 targetlocation;
        public Vector2 startlocation;
        public Int32 order;
        public Texture2D sprite;
        public Vector2 scale;
        public Vector2 FadedScale;
        public float delaytimer;
        public float fallvelocity;
        public bool falling;
        public string String;

        /// <summary>
        /// Letters are spaced 25 apart, ending at X 755 for order 10: order 1 gives 780 - 250 =
        /// 530, then the nudge below makes it 537. The small per-order additions adjust individual
        /// letters.
        /// </summary>
        public LogoLetters(Int32 Order, Int32 Wholewordwidth, Int32 currentwordwidth, string Letter)
        {
            active = false;
            order = Order;

            targetlocation = new Vector2(780 - (25 * (11 - order)), 440);
            if (order == 1) { targetlocation.X += 7; };
            if (order == 2) { targetlocation.X += 8; };
            if (order == 6) { targetlocation.X += 3; };
            if (order == 8) { targetlocation.X += 3; };

            // startlocation copies this letter's X now, before the next constructor replaces the
            // static targetlocation, and places the letter above the top of the screen.
            startlocation = new Vector2(targetlocation.X, -20) ;
            String = Letter;
        }

        /// <summary>
        /// Puts the letter back at its start and staggers the drop by order / 4 seconds, so order 6
        /// waits 1.5 s. The letter stays inactive, and so is not yet flagged for drawing, until the
        /// delay ends.
        /// </summary>
        public virtual void setuplogo()
        {
            location = startlocation;
            scale = Vector2.One;
            FadedScale = Vector2.One;

            delaytimer = order / 4f;
            falling = false;
            fallvelocity = 0;
            active = false;
        }

        /// <summary>
        /// The method has two phases: wait out delaytimer, then fall under gravity. After a letter
        /// lands, delaytimer holds order * 5 seconds, so the waiting branch runs again and later
        /// restarts a fall from the resting position.
        /// </summary>
        public virtual void updatetimers(float TimeElapsed)
        {
            if ((falling == false) && (delaytimer > 0))
            {
                delaytimer -= TimeElapsed;
                if (delaytimer < 0)
                {
                    delaytimer = order * 5;
                    falling = true;
                    active = true;
                }
            }


            if (falling == true)
            {
                // fallvelocity is added to Y unscaled on every call, while gravity adds 28 per
                // second of elapsed time.
                location.Y += fallvelocity;
                fallvelocity += 28 * TimeElapsed;

                // On passing the target, the letter is clamped to the target and rebounds with 40%
                // of its speed. An impact at 10 bounces at -4, while an impact at 3 gives -1.2,
                // which is above -1.5, so the letter stops falling.
                if (location.Y > targetlocation.Y)
                {
                    location.Y = targetlocation.Y;
                    fallvelocity = -fallvelocity;

                    fallvelocity = fallvelocity * 0.4f;
           
                    if (fallvelocity > -1.5)
                    {
                        fallvelocity = 0;
                        falling = false;
                    }
                }
            }
        }
    
    }
}

namespace ObtaTix
{
    class MathStuff
    {
        /// <summary>
        /// Alpha is left untouched, and a percent of zero or less returns the colour unchanged.
        /// </summary>
        public static Color GetInvertedColurPercent(Color OriginalColour, float PercentInverted_0To1)
        {
            Color ThisColour = OriginalColour;
            if (PercentInverted_0To1 > 0)
            {
                ThisColour.R = GetInversion(ThisColour.R, PercentInverted_0To1);
                ThisColour.G = GetInversion(ThisColour.G, PercentInverted_0To1);
                ThisColour.B = GetInversion(ThisColour.B, PercentInverted_0To1);
            }
            return ThisColour;
        }

        /// <summary>
        /// Returns the scale that makes ThisString as wide as MaxLengthString. A maximum width of
        /// 200 and a string width of 400 give 0.5.
        /// </summary>
        public static float GetFontRescaleToMaxLength(string MaxLengthString, SpriteFont font, string ThisString)
        {
            Vector2 MaxVector = font.MeasureString(MaxLengthString);
            Vector2 ThisStringVector = font.MeasureString(ThisString);

            return MaxVector.X / ThisStringVector.X;
        }

        /// <summary>
        /// Bright channels move down and dark channels move up, by a share of the gap to 255. At
        /// 0.5, 200 becomes 200 - 27 = 173 and 50 becomes 50 + 102 = 152. A value of exactly 128
        /// matches neither branch and is returned as is.
        /// </summary>
        private static Byte GetInversion(Byte BaseColour, float PercentInverted)
        {
            Byte ThisColour = BaseColour;
            if (ThisColour > 128)
            {
                ThisColour -= (Byte)((255 - ThisColour) * PercentInverted);
            }
            else if (ThisColour < 128)
            {
                ThisColour += (Byte)((255 - ThisColour) * PercentInverted);
            }
            return ThisColour;
        }

        /// <summary>
        /// Runs the float through LerpVector as the X of a vector whose Y is 0 on both sides, so
        /// only X moves.
        /// </summary>
        public static void LerpFloat(float DeltaTime, float EaseOutSpeed, float EaseInSpeed, ref float LerpTimer, float TargetValue, ref float Value)
        {
            Vector2 targetValue = new Vector2(TargetValue, 0);
            Vector2 value = new Vector2(Value, 0);
            LerpVector(DeltaTime, EaseOutSpeed, EaseInSpeed, ref LerpTimer, targetValue, ref value);
            Value = value.X;
        }

        /// <summary>
        /// LerpTimer is carried across calls by ref. It ramps from 0.05 to 1 over EaseInSpeed
        /// seconds, so movement starts slowly, and the caller must reset it to get a fresh ease-in.
        /// The timer advances even when the value already sits on the target. Each call then closes
        /// a share of the remaining gap: EaseOutSpeed 0.5 at 1/60 s with the timer at 1 gives 0.5 *
        /// (1/60) * 30 = 25% per call, so the approach slows as it nears the target.
        /// </summary>
        public static void LerpVector(float DeltaTime, float EaseOutSpeed, float EaseInSpeed, ref float LerpTimer, Vector2 vTargetLocation, ref Vector2 vLocation)
        {
            if (EaseInSpeed == 0)
            {
                //Must be 100% lerp
                LerpTimer = 1.0f;
            }
            else
            {
                //Scale lerp timer to amount past minimum
                LerpTimer += (DeltaTime / EaseInSpeed);
                LerpTimer = MathHelper.Clamp(LerpTimer, 0.05f, 1.0f);
            }

            if (vLocation != vTargetLocation)
            {
                vLocation = vLocation + ((vTargetLocation - vLocation) * Math.Min((EaseOutSpeed * DeltaTime * 30) * LerpTimer, 1.0f));

                //Clamp on value, less then x will cause jutter.
                if (Math.Abs(vLocation.X - vTargetLocation.X) < .001)
                {
                    vLocation.X = vTargetLocation.X;
                }

                if (Math.Abs(vLocation.Y - vTargetLocation.Y) < .001)
                {
                    vLocation.Y = vTargetLocation.Y;
                }
            }
        }

        /// <summary>
        /// Speed is in cycles per unit of time and the result lies in -1..1. Time 0.5 at speed 0.5
        /// gives sin(pi/2) = 1.
        /// </summary>
        public static float OscillateWithSin(float time, float speed)
        {

 
            double result;
 
 
            result = Math.Sin(time * 2f * 3.14159f * speed);

            return (float)result;
        
        }

        /// <summary>
        /// Each component is 1 - n/100 with n from 0 to 199, so the range is -0.99 to 1.0 in steps
        /// of 0.01. The vector is not normalised.
        /// </summary>
        public static Vector2 GetRandomnVector(Random Rnd)
        {
            return new Vector2(1f-(Rnd.Next(0, 200)/100f), 1f-(Rnd.Next(0, 200)/100f));
        }

        /// <summary>
        /// When CollisionFromCentre is false, Location is treated as the top-left corner and moved
        /// to the centre first. Location is a struct parameter, so the caller's copy is unchanged.
        /// The bounds are strict, so a point exactly on an edge is outside. A top-left of (100,100)
        /// with width 50 and scale 2 accepts X in the open range 100..200.
        /// </summary>
        public static bool CheckPointCollision(bool CollisionFromCentre,Vector2 Location, float scale, Single Width, Single Height, Vector2 TouchPoint)
        {
            bool CollisionFlag = true;

            if (CollisionFromCentre == false)
            {
                Location.X += (Width * scale) / 2;
                Location.Y += (Height * scale) / 2;
            }

            if (TouchPoint.X <= Location.X-((Width*scale)/2) 
            ||
            TouchPoint.X >= Location.X+((Width * scale) / 2))
            {
                CollisionFlag = false;//point is either left or right of the object
            }
            else if (TouchPoint.Y <= Location.Y - ((Height * scale) / 2) 
            ||
            TouchPoint.Y >= Location.Y + ((Height * scale) / 2))
            {
                CollisionFlag = false;//point is either above or below the object
            }


            return CollisionFlag;
        }

        /// <summary>
        /// Returns a velocity the caller must add to CurrentValue and pass back in as Velocity on
        /// the next call.
        /// </summary>
        public virtual float MathLerp(float DeltaTime, float Velocity, float acceleration, float SlowDownRange, float TerminalVelocity, float TargetValue, float CurrentValue, float CancelTollerance)
        {
            //Apply Acceleration
            Velocity += (acceleration * DeltaTime);

            //Apply Terminal Velocity... Unsigned
            if (Math.Abs(Velocity) >= Math.Abs(TerminalVelocity))
            {
                // This replaces the velocity with TerminalVelocity including its sign, not just
                // its size.
                Velocity = TerminalVelocity;
            }

            //Apply Stopping Velocity as it gets close the the target value
            if (Math.Abs(CurrentValue - TargetValue) < SlowDownRange)
            {
                // Inside SlowDownRange the velocity is scaled by the signed distance over the
                // range: a range of 10 with 5 left halves it.
                Velocity *= (TargetValue - CurrentValue) / SlowDownRange;
            }

            // Returns exactly the remaining difference so that adding it lands on the target. The
            // difference is signed, so any current value above the target also takes this branch.
            if ((TargetValue - CurrentValue) < CancelTollerance)
            {
                Velocity = TargetValue - CurrentValue;
            }

            return Velocity;
        }

    }
}

namespace ObtaTix
{
    class MenuArrows : ColoursClass
    {
        private Vector2 location;
        public float scale;
        private Texture2D sprite;
        private Vector2 origin;
        private float Rotation;
        public bool uparrow;

        /// <summary>
        /// Index 0 is the top arrow, rotated 180 degrees and flagged up; index 1 is the bottom one.
        /// Both are 50 from the screen edge of a 480-high layout. The origin is the sprite centre,
        /// so the rotation and the scale act about the middle.
        /// </summary>
        public MenuArrows(Texture2D Sprite, Int32 Index)
        {
            scale = 0.5f;

            sprite = Sprite;
            location = new Vector2(65, 0);

            if (Index == 0)
            {
                location.Y = 50 + Sprite.Height/2;
                Rotation = MathHelper.ToRadians(180);
                uparrow = true;
            }

            if (Index == 1)
            {
                location.Y = 480 - (Sprite.Height / 2)-50;
                Rotation = MathHelper.ToRadians(0);
                uparrow = false;
            }

            origin = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }

        /// <summary>
        /// Arrows are hidden while the menu is scrolling. The up arrow is drawn only when
        /// MenuScroll is not 0 and the down arrow only when it is not 7, so neither points past an
        /// end of the scroll range.
        /// </summary>
        public virtual void draw(SpriteBatch spriteBatch, Int32 MenuScroll, Boolean MenuScrollactive, Game1 Game1Instance)
        {

            if (MenuScrollactive == false)
            {
                if ((MenuScroll != 0) || (uparrow == false))
                {
                    if ((MenuScroll != 7) || (uparrow == true))
                    {
                        spriteBatch.Draw(sprite, Game1Instance.Reposition(location), null, new Color((Int32)red, (Int32)green, (Int32)blue), Rotation, origin, Game1Instance.Rescale(scale), SpriteEffects.None, 0.0f);
                    }
                }
            }
        }

        /// <summary>
        /// The hover box uses the unscaled sprite size, widened by 30 on each side and by 7 above
        /// and below. For a sprite 40 wide, X must lie strictly between 15 and 115. Inside the box
        /// the scale becomes 1.0; outside it returns to 0.5.
        /// </summary>
        public virtual void updatescale(Vector2 mousepos, SoundEffect SFXClick, float SFXVolume, Int32 Menuscroll)
        {

            Int32 ExpansionSize = 30;
            Int32 VerticalSpacer = 7;

             if((mousepos.X > location.X - ExpansionSize - (sprite.Width/2))
                 && (mousepos.X < location.X +( sprite.Width/2 )+ ExpansionSize)
                 && (mousepos.Y > (location.Y - (sprite.Height / 2)) - VerticalSpacer )
                 && (mousepos.Y < (location.Y + sprite.Height /2)+ VerticalSpacer))
            {
                if (scale == 0.5f)
                {
                    Boolean OwnHalf = true;
                    if (Menuscroll == 0)
                    {
                        if (mousepos.Y < 480 / 2)
                        {
                            OwnHalf = false;
                        }

                    }

                    if (Menuscroll == 7)
                    {
                        if (mousepos.Y > 480 / 2)
                        {
                            OwnHalf = false;
                        }
                    }
                }

                    scale = 1.0f;
             }
            else
             {
                 scale = 0.5f;
             }

        }


    }
}

namespace ObtaTix
{
    class NumberClass : ColoursClass
    {
        


        public Vector2 location;
        public Texture2D NumberSprite;
        public Int32 value;
        /// <summary>
        /// Indexed by touch. Test reallocates this at the size of the touch array on every call.
        /// </summary>
        public Boolean[] clicked;
        public float scale;
        public float Spawntimer;
        public bool spawning;
        public bool inplay; //No Back to base box
        public bool reverse;
        public float cascadecounter;
        public bool tier1; //Back to base
        public bool tier2;
        public bool tier3;
        public bool tier4;
        public bool tier5;
        public bool tier6;
        public Int32 Tiervalue;

        //Child number box of double.
        public bool childof4;
        //TOuch data for determin which box the children should have
        public float[] DistanceFromMouse;
        public bool Childof8;
        /// <summary>
        /// Static, so pausing changes them for every tile. Each UpdateScale call on any tile
        /// advances the shared ramp, so its speed depends on how many calls are made per frame.
        /// </summary>
        private static float GamePausedScaleMultiplier;
        private static float GamePausedOffsetMultiplier;
        /// <summary>
        /// Set to 0.5 for normal tiles and 1 for tier 6, whose scale is 2, so the pause shift keeps
        /// the shrinking glyph centred in the larger box.
        /// </summary>
        private float PositionOffsetforScaleUp;
        public Int32 SpriteWidth;
        public float ChildOf4BoxSpawnScale;
        private Rectangle HDKanjiRect;


        /// <summary>
        /// DrawRect picks the glyph from 80-pixel cells starting at X 512: value 3 maps to X 752 on
        /// row 0, and value 8 maps to X 672 on row 80. The 320-pixel kanji cells follow the same
        /// split, so value 2 maps to X 640. Exactly one tier flag is set for tiers 1 to 6 and none
        /// otherwise. inplay ends up true.
        /// </summary>
        public NumberClass(Int32 iValue, Texture2D sNumberSprite, Int32 Tier)
        {
            SpriteWidth = 80;
            Childof8 = false;
            active = false;
            inplay = false;

            value = iValue;
            NumberSprite = sNumberSprite;
            
            //Not alocated for touch
            clicked = new Boolean[1]; 
            clicked[0] = false;

            scale = 1;

            red = 255;
            green = 255;
            blue = 255;

            targetred = 255;
            targetgreen = 255;
            targetblue = 255;

            PreparingToDie = false;

            //Falkse to allow delay timer

            spawning = false;

            inplay = true;
            reverse = false;

            PositionOffsetforScaleUp = 0.5f;

            DrawToRect = true;
            DrawRect = new Rectangle(512 + (iValue * 80), 0, 80, 80);
            if (iValue > 5)
            {
                DrawRect = new Rectangle(512 + ((iValue-6) * 80), 80, 80, 80);
            }

            HDKanjiRect = new Rectangle(iValue*320, 1005, 320, 320);
            if (iValue > 5)
            {
                HDKanjiRect = new Rectangle((iValue-6)*320 , 1323, 320, 320);
            }

            Tiervalue = Tier;

            tier1 = false;
            tier2 = false;
            tier3 = false;
            tier4 = false;
            tier5 = false;
            tier6 = false;

            if (Tier == 1)
            {
                tier1 = true;
            }
            else if (Tier == 2)
            {
                tier2 = true;
            }
            else if (Tier == 3)
            {
                tier3 = true;
            }
            else if (Tier == 4)
            {
                tier4 = true;
            }
            else if (Tier == 5)
            {
                tier5 = true;
            }
            else if (Tier == 6)
            {
                tier6 = true;
                scale = 2;
                PositionOffsetforScaleUp = 1;
            }

        }

        /// <summary>
        /// Only tier 6 has its scale restored, to 2; other tiers keep their current scale. A
        /// ChildOf4BoxSpawnScale of 1 means no spawn enlargement.
        /// </summary>
        public virtual void SetUp()
        {
            Childof8 = false;
            cascadecounter = 0;
            active = false;
            spawning = false;

            PreparingToDie = false;
            if (Tiervalue == 6)
            {
                scale = 2;
            }
            ChildOf4BoxSpawnScale = 1;

        }

        /// <summary>
        /// A Spawntimer of exactly -10 stops the countdown. Once the timer drops below 0, the tile
        /// activates only if inplay; otherwise it stays inactive and the timer keeps falling.
        /// </summary>
        public void Spawn(float TimeElapsed)
        {

            if ((Spawntimer != -10) && (active == false))
            {
                Spawntimer -= TimeElapsed;
                if (Spawntimer < 0)
                {
                    if (inplay == true)
                    {
                        active = true;
                        spawning = false;
                    }
                }

            }


        }

        /// <summary>
        /// Only active tiles that are not childof4 record touches. With IgnoreTouch set, the fresh
        /// arrays stay all false and zero.
        /// </summary>
        public void Test(Vector2 mouselocation, Vector2[] MultiTouchLocationArray, Boolean IgnoreTouch = false)
        {
            float spacer = 40;

            if (active == true)
            {
                if (childof4 == false)
                {

                    Vector2 ThisTouchLoaction = mouselocation;
                    Int32 NumberOfTouchLocationsTotal = 1;

                    NumberOfTouchLocationsTotal = MultiTouchLocationArray.Count();

                    clicked = new Boolean[NumberOfTouchLocationsTotal];
                    DistanceFromMouse = new float[NumberOfTouchLocationsTotal];

                    if (!IgnoreTouch)
                    {

                        for (int i = 0; i < NumberOfTouchLocationsTotal; i++)
                        {

                            ThisTouchLoaction = MultiTouchLocationArray[i];
                            NewTouchTest(ThisTouchLoaction, spacer, i);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Measures from the touch to the tile centre, which is location plus half of SpriteWidth *
        /// scale. A tile at (100,100) with scale 1 has its centre at (140,140), so a touch at
        /// (143,144) is 5 away. clicked is set for every index whatever the distance, so deciding
        /// which tile is nearest is left to readers of DistanceFromMouse.
        /// </summary>
        private void NewTouchTest(Vector2 ThisTouchLoaction, float spacer, Int32 CurrentTouchIndex) 
        {
            Vector2 touchDistanceVector =  ThisTouchLoaction - (location + new Vector2(SpriteWidth * scale * 0.5f, SpriteWidth * scale * 0.5f));
            float touchDistance = touchDistanceVector.Length();

            if (clicked[CurrentTouchIndex] == false)
            {
                clicked[CurrentTouchIndex] = true;
                DistanceFromMouse[CurrentTouchIndex] = touchDistance;
            }
            else
            {
                if (DistanceFromMouse[CurrentTouchIndex] > touchDistance)
                {
                    DistanceFromMouse[CurrentTouchIndex] = touchDistance;
                }
            }
        }

      

        /// <summary>
        /// 160 * 0.125 means the multiplier moves 20 per second, so it takes 0.4 s to go between 0
        /// and 8. The offset multiplier is always that value divided by 8. State 4 only ramps up, a
        /// paused game snaps to half, and otherwise the multiplier ramps back down to 0.
        /// </summary>
        public void UpdateScale(float DeltaTime, bool gamepaused, Int32 LevelActiveWonorFailed)
        {
            if (LevelActiveWonorFailed == 4)//Pause 
            {
                if (GamePausedScaleMultiplier < 8)
                {
                    GamePausedScaleMultiplier += DeltaTime * 160 * 0.125f;
                    GamePausedOffsetMultiplier = GamePausedScaleMultiplier / 8;
                    if (GamePausedScaleMultiplier > 8)
                    {
                        GamePausedScaleMultiplier = 8;
                        GamePausedOffsetMultiplier = 1;
                    }
                }
            }
            else
            {
                if (gamepaused == true)
                {
                    GamePausedScaleMultiplier = 4;
                    GamePausedOffsetMultiplier = 0.5f;
                }
                else
                {
                    if (GamePausedScaleMultiplier > 0)
                    {
                        GamePausedScaleMultiplier -= DeltaTime * 160 * 0.125f;
                        GamePausedOffsetMultiplier = GamePausedScaleMultiplier / 8;
                        if (GamePausedScaleMultiplier < 0)
                        {
                            GamePausedScaleMultiplier = 0;
                            GamePausedOffsetMultiplier = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The enlarged child box shrinks back at 8 per second and is clamped at 1, so a scale of 2
        /// settles in 0.125 s.
        /// </summary>
        public void updateChildOf4Scale(float DeltaTime)
        {
            if (ChildOf4BoxSpawnScale > 1)
            {
                ChildOf4BoxSpawnScale -= DeltaTime * 8f;
                ChildOf4BoxSpawnScale = MathHelper.Max(1, ChildOf4BoxSpawnScale);
            }
            
        }

        /// <summary>
        /// Nothing is drawn while the pause menu is up, while the tile is inactive, or for childof4
        /// tiles.
        /// </summary>
        public void DrawNumberFrame(SpriteBatch spriteBatch, Boolean pausemenuactive, Game1 Game1Instance, bool gamepaused, 
            SpriteFont NewFont, SpriteBatch pointspritebatch, 
            Rectangle CircleRect, Random Rnd, Int32 NearDeathRandom, 
            Int32 LevelActiveWonorFailed, float TimeRemainingScale,
            bool KanjiModeActive, Int32 CurrentLevel, int CurrentWorld, Boolean Inverted)
        {
            if (pausemenuactive == false)
            {
                if (active == true)
                {
                    if (childof4 == false)
                    {

                        float Spawnscalemod = 0.7f;


                        // The glyph below is drawn at scale * (1 - offset) and shifted by this
                        // amount, which keeps it centred while it shrinks. At offset 0.5 and scale
                        // 1, a 40-pixel glyph is shifted 20, which puts its centre 40 into the
                        // 80-pixel box.
                        Vector2 ShakeOffset = new Vector2(SpriteWidth * GamePausedOffsetMultiplier * PositionOffsetforScaleUp * Game1.ScreenRatioReductionMultiplier, SpriteWidth * GamePausedOffsetMultiplier * PositionOffsetforScaleUp * Game1.ScreenRatioReductionMultiplier);

                        if (!KanjiModeActive)
                        {
                            pointspritebatch.Draw(NumberSprite, (Game1Instance.Reposition(location) + Game1Instance.VectorScaleUniform(ShakeOffset, true)),
                               new Rectangle?(DrawRect), new Color((int)red, (int)green, (int)blue), 0.0f, Vector2.Zero,
                               Game1Instance.Rescale(scale * (1 - GamePausedOffsetMultiplier)), SpriteEffects.None, 0);
                        }
                        else
                        {
                            // The 320-pixel kanji cell drawn at 0.25 covers the same 80 pixels as
                            // a normal glyph cell.
                            spriteBatch.Draw(NumberSprite, (Game1Instance.Reposition(location) + Game1Instance.VectorScaleUniform(ShakeOffset, true)),
                               new Rectangle?(HDKanjiRect), new Color((int)red, (int)green, (int)blue), 0.0f, Vector2.Zero,
                               Game1Instance.Rescale(scale * (1 - GamePausedOffsetMultiplier) * 0.25f), SpriteEffects.None, 0);
                            pointspritebatch.Draw(NumberSprite, (Game1Instance.Reposition(location) + Game1Instance.VectorScaleUniform(ShakeOffset, true)),
                               new Rectangle?(HDKanjiRect), new Color((int)red, (int)green, (int)blue) * 0.8f, 0.0f, Vector2.Zero,
                               Game1Instance.Rescale(scale * (1 - GamePausedOffsetMultiplier) * 0.25f), SpriteEffects.None, 0);
                        }

                        Vector2 WobblemeJello = Vector2.Zero;

                        // Per-axis jitter comes from Random.Next, whose upper bound is exclusive,
                        // times 0.2. With NearDeathRandom 10 it ranges from -2 to 1.8 pixels. It
                        // moves only the frame and arrow, because the glyph has already been
                        // drawn.
                        if (NearDeathRandom > 0)
                        {

                            float Wobblescalar = 0.2f;


                            WobblemeJello.X = Rnd.Next(-NearDeathRandom, NearDeathRandom);
                            WobblemeJello.Y = Rnd.Next(-NearDeathRandom, NearDeathRandom);
                            WobblemeJello *= Wobblescalar;

                        }


                        // The frame and arrow are skipped in state 4, where the pause ramp runs.
                        if (LevelActiveWonorFailed != 4)
                        {

                            Vector2 ChildOf4BoxSpawnScaleOffset = Vector2.Zero;

                            //Green arrow sprite co-ords.. data/shaders are overdefining the space of the snake so were splitting it up into its own 512 square  
                            Vector2 ArrowOffset = new Vector2((40) * scale, 65 * scale);
                            Rectangle ArrowRect = new Rectangle(0, 192, 9, 5);
                            float ArrowAlpha = 1.0f;

                            if (CurrentWorld == 0)
                            {
                                //no green arrow
                                ArrowAlpha = 0.0f;
                            }

                            // reverse and Inverted act as an exclusive or. When exactly one is
                            // set, the reversed arrow cell is drawn below the box, 78 or 81 down.
                            // Otherwise the normal arrow is drawn at the top: only its X is
                            // repositioned, so its Y offset is 0.
                            if ((reverse == true && Inverted == false) || (Inverted == true && reverse == false))
                            {
                                ArrowOffset = new Vector2((40) * scale * Game1.ScreenRatioReductionMultiplier, 65 * scale);
                                //Green Reverse arrow sprite co-ords.. data/shaders are overdefining the space of the snake so were splitting it up into its own 512 square  
                                ArrowRect = new Rectangle(0, 197, 9, 5);
                                ArrowOffset = Game1Instance.Reposition(new Vector2(ArrowOffset.X, 0));
                                if (Inverted == true)
                                {
                                    ArrowOffset.Y = Game1Instance.Rescale(78 * scale);
                                }
                                else
                                {
                                    ArrowOffset.Y = Game1Instance.Rescale(81 * scale);
                                }
                            }
                            else
                            {
                                ArrowOffset = new Vector2((40) * scale * Game1.ScreenRatioReductionMultiplier, -2 * scale);
                                //Green arrow sprite co-ords.. data/shaders are overdefining the space of the snake so were splitting it up into its own 512 square  
                                ArrowRect = new Rectangle(0, 192, 9, 5);
                                ArrowOffset = Game1Instance.Reposition(new Vector2(ArrowOffset.X, 0));
                            }


                            Int32 CLRMod = 0;

                            // In the last 10 units of TimeRemainingScale, with no pause in effect,
                            // the red tint grows by 25 per unit: 4 left gives 150.
                            if (TimeRemainingScale < 10)
                            {
                                if (gamepaused == false)
                                {
                                    if (GamePausedScaleMultiplier == 0)
                                    {
                                        CLRMod = (Int32)((10 - TimeRemainingScale) * 25.0f);
                                    }
                                }
                            }


                            // Shifts the enlarged box back by half its growth so it stays centred.
                            // A scale of 1.5 moves it 20 on Y, and on X the same 20 times the
                            // screen-ratio multiplier.
                            if (ChildOf4BoxSpawnScale > 1)
                            {
                                ChildOf4BoxSpawnScaleOffset = new Vector2(((ChildOf4BoxSpawnScale - 1) * 0.5f) * SpriteWidth * Game1.ScreenRatioReductionMultiplier, ((ChildOf4BoxSpawnScale - 1) * 0.5f) * SpriteWidth);
                            }



                            Color GreyBoxColour = Color.Gray;
                            // Exactly one of these two blocks runs. A normal tile gets a grey box
                            // from fixed cells at full scale. A reversed tile gets a black box
                            // (white when Inverted) using CircleRect for the frame and the cell
                            // 1024 to its right for the background, at 0.25 scale. The arrow is
                            // hidden while the game is paused.
                            if (reverse == false)
                            {
                                DrawFrameAndBackground(spriteBatch, GreyBoxColour, new Rectangle(832, 80, 80, 80), new Rectangle(40, 80 * 2, 80, 80), WobblemeJello, Spawnscalemod, CLRMod, ChildOf4BoxSpawnScaleOffset, Game1Instance, 1.0f);
                                if (gamepaused == false)
                                {
                                    DrawArrow(spriteBatch, ArrowRect, ArrowOffset, ArrowAlpha, WobblemeJello, CLRMod, ChildOf4BoxSpawnScaleOffset, Game1Instance);
                                }
                            }

                            if (reverse == true)
                            {
                    
                                Color BlackWhiteBoxColour = Color.Black;
                                if (Inverted == true)
                                {
                                    BlackWhiteBoxColour = Color.White;
                                }
                                Rectangle NumberFrameRect = CircleRect;
                                NumberFrameRect.X += 1024;

                                DrawFrameAndBackground(spriteBatch, BlackWhiteBoxColour, CircleRect, NumberFrameRect, WobblemeJello, Spawnscalemod, CLRMod, ChildOf4BoxSpawnScaleOffset, Game1Instance, 0.25f);
                                if (gamepaused == false)
                                {
                                    DrawArrow(spriteBatch, ArrowRect, ArrowOffset, ArrowAlpha, WobblemeJello, CLRMod, ChildOf4BoxSpawnScaleOffset, Game1Instance);
                                }

                            }



                          
                            


                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both colours fade toward red as CLRMod rises. Each channel is multiplied by 1 -
        /// CLRMod/255, then CLRMod is added to the frame's red and half of it to the background's
        /// red. At CLRMod 150 a white frame becomes (255,105,105). Both sprites go to the shared
        /// Game1.SpriteBatchNumberFrames rather than the spriteBatch argument, with the background
        /// queued before the frame. Multiplying by spawnscalemod scales every channel of the
        /// background, alpha included.
        /// </summary>
        private void DrawFrameAndBackground(SpriteBatch spriteBatch, Color baseColor, Rectangle frameRect, Rectangle backgroundRect, Vector2 ShakeOffset, float spawnscalemod, Int32 CLRMod, Vector2 ChildScaleOffset, Game1 Game1Instance, float frameScale)
        {
            Color backgroundColor = new Color((Int32)(CLRMod / 2 + baseColor.R * (1 - (CLRMod / 255.0f))), (Int32)(baseColor.G * (1 - (CLRMod / 255.0f))), (Int32)(baseColor.B * (1 - (CLRMod / 255.0f))));
            Color frameColor = new Color((Int32)(CLRMod + red * (1 - (CLRMod / 255.0f))), (Int32)(green * (1 - (CLRMod / 255.0f))), (Int32)(blue * (1 - (CLRMod / 255.0f))));

            Game1.SpriteBatchNumberFrames.Draw(NumberSprite, Game1Instance.Reposition(location + ShakeOffset - ChildScaleOffset),
                new Rectangle?(backgroundRect), backgroundColor * spawnscalemod, 0.0f, Vector2.Zero,
                Game1Instance.Rescale(scale * frameScale * ChildOf4BoxSpawnScale), SpriteEffects.None, 0);

            Game1.SpriteBatchNumberFrames.Draw(NumberSprite, Game1Instance.Reposition(location + ShakeOffset - ChildScaleOffset),
               new Rectangle?(frameRect), frameColor, 0.0f, Vector2.Zero,
               Game1Instance.Rescale(scale * frameScale * ChildOf4BoxSpawnScale), SpriteEffects.None, 0);

        }

        /// <summary>
        /// Green and blue are reduced by CLRMod to match the frame's red tint. An ArrowAlpha of 0,
        /// as in world 0, makes the arrow invisible. The origin (4.5, 2.5) is the centre of the 9x5
        /// cell.
        /// </summary>
        private void DrawArrow(SpriteBatch spriteBatch, Rectangle ArrowRect, Vector2 ArrowOffset, float ArrowAlpha, Vector2 ShakeOffset, Int32 CLRMod, Vector2 ChildScaleOffset, Game1 Game1Instance)
        {
            // Current Arrow
            spriteBatch.Draw(NumberSprite, (ArrowOffset + Game1Instance.Reposition(location + ShakeOffset - ChildScaleOffset)),
                                new Rectangle?(ArrowRect), new Color((Int32)red, (Int32)(green - CLRMod), (Int32)(blue - CLRMod)) * ArrowAlpha, 0.0f, new Vector2(4.5f, 2.5f),
                                Game1Instance.Rescale(scale * ChildOf4BoxSpawnScale), SpriteEffects.None, 0);
        }

    }
}

namespace ObtaTix
{
    /// <summary>
    /// The purchase and restore flows share FrameTimer and Frame, so starting either one resets the
    /// other's animation timing. In each flow's state, 0 means waiting, 1 success and 2 failure.
    /// </summary>
    class PurchasingDelay : GameObject
    {

       
        private float DefaultFrameTime = 0.3f;
        private float FrameTimer = 0;
        private Int32 Frame = 0;
        private Int32 Wait_Sucess_Fail = 0;
        private Int32 Restore_Wait_Sucess_Fail = 0;
        private Boolean RestoreActive;

        public PurchasingDelay()
        {
            RestoreActive = false;
        }

        public void StartRestoreMessage()
        {
            RestoreActive = true;
            FrameTimer = 0;
            Frame = 0;
            Restore_Wait_Sucess_Fail = 0;
            SetAlpha(false, 0.3f, 1f, 0.2f);
        }

        public void StopRestoreMessage(Boolean Success)
        {
            if (Success)
            {
                Restore_Wait_Sucess_Fail = 1;
            }
            else
            {
                Restore_Wait_Sucess_Fail = 2;
            }
        }

        public void StartPurchaseMessage()
        {
            bActive = true;
            FrameTimer = 0;
            Frame = 0;
            Wait_Sucess_Fail = 0;
            SetAlpha(false, 0.3f, 1f, 0.2f);
        
        }

        public void StopPurchaseMessage(Boolean Success)
        {
            if (Success)
            {
                Wait_Sucess_Fail = 1;
            }
            else
            {
                Wait_Sucess_Fail = 2;
            }
        }

        /// <summary>
        /// While any active flow is still waiting, Frame cycles through 0 to 3, one step per 0.3 s.
        /// Once no active flow is waiting, the result shows for 2 s and then both flows are cleared
        /// together.
        /// </summary>
        public void UpdatePurchaseMessage(float DeltaTime)
        {
            if (bActive || RestoreActive)
            {
                UpdateColours(DeltaTime);

                FrameTimer += DeltaTime;

                if ((bActive == true && Wait_Sucess_Fail == 0) || (RestoreActive && Restore_Wait_Sucess_Fail == 0))
                {
                    //cycle frame
                    if (FrameTimer > DefaultFrameTime)
                    {
                        // Subtracting keeps the leftover time so the average period stays 0.3 s. A
                        // long delta still advances only one frame per call.
                        FrameTimer -= DefaultFrameTime;
                        Frame++;
                        
                        SetAlpha(false, 0.3f, 1f, 0.8f);
                        

                        if (Frame >3)
                        {
                            Frame = 0;
                        }

                    }
                }
                else
                {
                    //Display success/fail message 
                    //Operation is complete, cut out dot cycle to success fail display.
                    //reset timer for time watching success fail
                    if (FrameTimer > 2)
                    {
                        // FrameTimer is not reset when a Stop call arrives, so the 2 s display
                        // counts from whatever was left over from the dot cycle.
                        FrameTimer = 0;
                        bActive = false;
                        RestoreActive = false;
                    }


                }
            }
        }
    }
}

namespace ObtaTix
{
    class ResultsAccuracy : ColoursClass
    {
        public int speed;
        public Vector2 location;
        public Texture2D Sprite;

        public ResultsAccuracy(Texture2D sprite)
        {
            Sprite = sprite;
            // Centres the sprite horizontally on an 800-wide layout, 50 from the top.
            location = new Vector2(((800 - Sprite.Width) / 2), 50);
            speed = 800;
            active = true;
        }

        /// <summary>
        /// The target flips only when red sits exactly on 255 or 0; any value in between leaves the
        /// current target in place, which makes the sprite pulse between black and white.
        /// </summary>
        public virtual void updatefade()
        {
            if (red == 255)
            {
                SetTargetColours(0, 0, 0);

            }

            if (red == 0)
            {
                SetTargetColours(255, 255, 255);
            }

        }

        public virtual void setup()
        {
            PreparingToDie = false;
            // The first three colour arguments start at 0 and the last three at 255.
            SetAllColours(0, 0, 0, 255, 255, 255);
            active = true;
        }

        public virtual void draw(SpriteBatch spriteBatch, Game1 Game1Instance)
        {
                spriteBatch.Draw(Sprite, Game1Instance.Reposition(location), null, new Color((Int32)red, (Int32)green, (Int32)blue), 0f, new Vector2(0,0), Game1Instance.Rescale(1), SpriteEffects.None, 0.0f);
        }

    }
}

namespace ObtaTix
{
    class ResultsScreenText : ColoursClass
    {

        public Texture2D Sprite;
        public Vector2 location;
        public Int32 Value;

        /// <summary>
        /// Index 0 is placed at Y 355 and index 1 at Y 405, one 50-pixel row apart. Any other index
        /// leaves location at (0,0).
        /// </summary>
        public ResultsScreenText( Int32 index)
        {
            Value = index;

            if (index == 0)
            {
                location = new Vector2(50, 355);
            }
            if (index == 1)
            {
                location = new Vector2(50, 405);
            }

        }

        /// <summary>
        /// Must run before draw, which reads Sprite. It resets all six colour arguments to 255.
        /// </summary>
        public virtual void setup(Texture2D sprite)
        {

            Sprite = sprite;
            SetAllColours(255, 255, 255, 255, 255, 255);
        }

        public virtual void draw(SpriteBatch spriteBatch, Game1 Game1Instance)
        {
                // The text sprite is drawn at half size from its top-left corner.
                spriteBatch.Draw(Sprite, Game1Instance.Reposition(location), null, new Color((Int32)red, (Int32)green, (Int32)blue), 0f, Vector2.Zero, Game1Instance.Rescale(0.5f), SpriteEffects.None, 0.0f);
        }

    }
}
