/*
 * Manages one world selector on a menu: a rotating two-layer ball placed by its Index, locked or
 * unlocked from level scores, completion percentages and purchase state, and drawn with a colour
 * strobe, size pulse and labels. The owner constructs it with an index and then must call
 * setupZygotes before UpdateZygote or DrawZygotte, because that call creates NewColourObj and
 * fixes position, scale, lock state and random pulse rates. Each frame, UpdateZygote advances
 * spin, colour, pulse and the strobe countdown. DrawZygotte turns that state into sprites and
 * text, and getStrobe restarts the strobe timer during drawing once it runs out. TapZygote reports
 * activation either from a tap hit test or from a controller confirm on the selected index.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using ObtaTix.Player_Dir;

namespace ObtaTix
{
    /// <summary>
    /// Builds on SpinningObbenexBall, whose inherited fields (vLocation, scale, RotationA/B,
    /// SpeedA/B, fRed/fGreen/fBlue, fAlpha) hold the position, size, rotation, colour and alpha
    /// that this class sets up and draws.
    /// </summary>
    class Zygote : SpinningObbenexBall
    {
        /// <summary>
        /// True when the world can be entered. It is set only in setupZygotes and is read by
        /// getStrobe and DrawZygotte.
        /// </summary>
        public bool Unlocked;
        /// <summary>
        /// Rates for the two layer pulses. setupZygotes keeps them different so the layers drift
        /// out of step.
        /// </summary>
        private float PulseSpeed01;
        private float PulseSpeed02;
        /// <summary>
        /// Pulse values advanced by UpdateSinRotation. Each is multiplied by 0.005 and added to the
        /// draw scale of layer A or layer B.
        /// </summary>
        private float PulseScale1;
        private float PulseScale2;
        /// <summary>
        /// Selects this zygote's layout slot, world colour, name and percentage entries. It is
        /// compared with ControllerNavigationMatrix.SelectedZygotte for controller selection.
        /// </summary>
        public int Index;
        /// <summary>
        /// Colour cycler for the unlock/new notice text and for the highlight of the locked tile;
        /// null until setupZygotes runs.
        /// </summary>
        public GameObject NewColourObj;
        /// <summary>
        /// Rates for the X and Y parts of WobbleOffset, chosen the same way as the pulse rates.
        /// </summary>
        private float WobbleSpeed;
        private float WobbleSpeed2;
        /// <summary>
        /// Seconds left in the strobe cycle. Above strobeDuration the ball rests at its minimum
        /// strobe; from strobeDuration down to 0 it runs one cosine pulse; at 0 or below, getStrobe
        /// restarts it.
        /// </summary>
        private float StrobeTimer;
        private Vector2 WobbleOffset;
        /// <summary>
        /// Length in seconds of one strobe pulse, and also the threshold above which the strobe
        /// rests.
        /// </summary>
        private const float strobeDuration = 2.5f;

        /// <summary>
        /// Stores only the index. All other state, including NewColourObj, comes from setupZygotes,
        /// which must run before any update or draw.
        /// </summary>
        public Zygote(int X)
        {
            Index = X;
        }
        
        /// <summary>
        /// Sets layout, random animation rates, colours and lock state. Later steps override
        /// earlier ones: the ObbenexRush placement replaces the slot layout, and Pack3Purchased
        /// outranks every score check. This method may write into LevelScores, because entry 200 is
        /// unlocked when world 5 opens.
        /// </summary>
        public void setupZygotes(Random Rnd, bool HiraganaMode, ref Game1.StructMissionInfo[] LevelScores, int[] NumberofLevelsPerworld, bool Pack3Purchased, float[] WorldPercentages, Game1 Game1Instance)
        {
            // Pivot at the centre of the 256 by 256 source cells used in DrawZygotte.
            DrawOrigin = new Vector2(128f, 128f);
            Unlocked = true;
            scale = 0.3f;
            // Rnd.Next(10, 80) yields 10 to 79, so the rate lies between 0.05 and 0.395; for
            // example, 40 gives 0.2.
            PulseSpeed01 = (Rnd.Next(10, 80) * 0.005f);// units per second
            PulseSpeed02 = PulseSpeed01;
            // Redraws until the second rate differs, so the two layers never pulse at exactly the
            // same rate; with 70 possible values the loop ends quickly.
            while (PulseSpeed01 == PulseSpeed02)
            {
                PulseSpeed02 = (Rnd.Next(10, 80) * 0.005f);// units per second
            }
            // Same scheme at a finer step, giving 0.010 to 0.079.
            WobbleSpeed = (Rnd.Next(10, 80) * 0.001f);// units per second
            WobbleSpeed2 = WobbleSpeed;
            while (WobbleSpeed == WobbleSpeed2)
            {
                WobbleSpeed2 = (Rnd.Next(10, 80) * 0.001f);// units per second
            }
            WobbleOffset = Vector2.Zero;

            // X divides the 600-pixel row into four slots.
            int X = 4;
            NewColourObj = new GameObject();
            NewColourObj.SetColours(true,0f,1f,1f,1f,1f,1f,1f);
            // Each layer gets its own rotation and speed from GetRotation, and both speeds are
            // then cut to a quarter.
            GetRotation(Rnd, ref RotationA, ref SpeedA);
            GetRotation(Rnd, ref RotationB, ref SpeedB);
            SpeedA = SpeedA * 0.25f;
            SpeedB = SpeedB * 0.25f;
            SetAlpha(false, 1f, 0f, 1f);
            // The target colour fields take world colour 6, not this zygote's own world colour;
            // getStrobeColor blends in the zygote's own world colour separately.
            setColorsByIndex(6);
            // Starts the strobe countdown: worlds 4 and 5 begin pulsing at once, and the others
            // only after a random rest.
            resetStrobeTimer();
            // Index 5 and Index 4 have fixed spots, and the remaining indices share one row.
            if (Index == 5)
            {
                vLocation = new Vector2(400f,100f);
            } else
            {
                if (Index == 4)
                {
                    vLocation = new Vector2(1200f, 240f);
                }
                else {
                    // With X = 4 this equals 150 * Index + 175, so Index 0 sits at 175, 1 at 325,
                    // 2 at 475 and 3 at 625, all at y 300.
                    vLocation = new Vector2((600f / X) * Index + 100f + 300f / X, 300f);
                } 
            }
            // In ObbenexRush only worlds 0 and 1 are placed, slightly smaller. This overrides the
            // layout above.
            if (Index == 0 && Game1.ObbenexRush)
            {
                vLocation = new Vector2(300f, 300f);
                scale = 0.27f;
            }
            else
            {
                if (Index == 1 && Game1.ObbenexRush)
                {
                    vLocation =new Vector2(500f, 300f);
                    scale = 0.27f;
                }
            }

            // ObbenexRush lock rules: world 0 always opens, world 1 opens when entry 40 in
            // Game1Instance.LevelScores is not locked, and every other index is locked.
            if (Game1.ObbenexRush)
            {
                if (!Game1Instance.LevelScores[40].isLocked && Index == 1)
                {
                    Unlocked = true;
                }
                else
                {
                    if (Index == 0)
                    {
                        Unlocked = true;
                    }
                    else
                    {
                        Unlocked = false;
                    }
                }
            }
            else
            {
                // lock the worlds if needed.
                if (LevelScores[0].Score == 0)
                {
                    // A zero score in entry 0 locks world 1, and entries 40 and 80 gate worlds 2
                    // and 3 the same way. Worlds 0 and 4 keep the true value set at the start.
                    if (Index == 1)
                    {
                        Unlocked = false;
                    }
                }
                if (LevelScores[40].Score == 0)
                {
                    if (Index == 2)
                    {
                        Unlocked = false;
                    }
                }
                if (LevelScores[80].Score == 0)
                {
                    if (Index == 3)
                    {
                        Unlocked = false;
                    }
                }

                // World 5 needs 100 or more in each of the first four percentages; otherwise it is
                // locked, even if the checks above left it open.
                if (Index == 5)
                {
                    if (WorldPercentages[0] >= 100 && WorldPercentages[1] >= 100 && WorldPercentages[2] >= 100 && WorldPercentages[3] >= 100)
                    {
                        Unlocked = true;

                        // Array elements are modified in place, so the caller's array sees entry
                        // 200 as unlocked.
                        LevelScores[200].isLocked = false;
                    }
                    else
                    {
                        Unlocked = false;
                    }
                }

                // This check runs last, so it opens every world, world 5 included, whatever the
                // score and percentage checks decided.
                if(Pack3Purchased)
                {
                    Unlocked = true;
                }

            }
            // Locked worlds get greyed colours. getStrobe returns 0 for them, so getStrobeColor
            // shows these colours with no world-colour blend.
            if (!Unlocked)
            {
                SetColours(false, 0f, 1f, 1f, 1f, 0.4f, 0.4f, 0.4f);
                
            }
        }

        /// <summary>
        /// Worlds 4 and 5 restart straight into a new pulse, so they strobe continuously. The
        /// others wait: NextDouble() * 4 + 3.5 lies in [3.5, 7.5), which leaves 1 to 5 seconds at
        /// rest above strobeDuration before each 2.5-second pulse.
        /// </summary>
        private void resetStrobeTimer()
        {
            if (Index == 5 || Index == 4)
                StrobeTimer = strobeDuration;
            else
                StrobeTimer = (float)Game1.Rnd.NextDouble() * 4f + strobeDuration + 1;
        }

        /// <summary>
        /// Returns the blend weight between the ball's own colour (0) and its world colour (1). A
        /// locked zygote gives 0 and the controller-selected zygote gives a steady 1; otherwise the
        /// value moves between StrobeMin and StrobeMax as the timer runs down. In controller mode
        /// both limits are 0.2, so unselected zygotes hold steady at 0.2.
        /// </summary>
        private float getStrobe()
        {
            if (!Unlocked)
            {
                return 0;
            }

            if (IsControllerSelected())
                return 1f;

            else
            {

                float StrobeMax;
                if (Obbenex_Player.IsUsingController)
                    StrobeMax = 0.2f;
                else
                    StrobeMax = 1;

                float StrobeMin;
                if (Index == 4 || Index == 5)
                    StrobeMin = 0.6f;
                else
                    StrobeMin = 0.2f;

                // Controller mode also lowers the rest level of worlds 4 and 5 to 0.2, matching
                // the others.
                if (Obbenex_Player.IsUsingController)
                    StrobeMin = 0.2f;

                // Above strobeDuration the timer is still in its rest gap.
                if (StrobeTimer > strobeDuration)
                    return StrobeMin;
                else
                if (StrobeTimer > 0)
                {
                    // t = StrobeTimer / 2.5 falls from 1 to 0, and (1 - cos(2πt)) / 2 rises from 0
                    // at t = 1 to 1 at t = 0.5, then falls back to 0; the result is mapped into
                    // [StrobeMin, StrobeMax]. For example, timer 1.25 with min 0.2 and max 1 gives
                    // cos(π) = -1, a weight of 1 and a result of 1.
                    return ((-(float)Math.Cos((StrobeTimer / strobeDuration) * Math.PI * 2) / 2 + 0.5f) * (StrobeMax - StrobeMin) + StrobeMin);
                }
                else
                {
                    // The early returns above skip this branch, so the timer can run below zero
                    // while a zygote is locked or selected, and it is reset on the first call that
                    // reaches here.
                    resetStrobeTimer();
                    return StrobeMin;
                }
            }
        }

        /// <summary>
        /// Blends the inherited fRed/fGreen/fBlue linearly with this index's world colour, using
        /// getStrobe's weight. A strobe of 0.2 gives 80% own colour and 20% world colour.
        /// </summary>
        private Color getStrobeColor()
        {
            float R = 0;
            float G = 0;
            float B = 0;

            float strobe = getStrobe();

            // Fills R, G and B by reference with the world colour for Index.
            Game1.GetFloatWorldColours(ref R,ref G,ref B, Index);

            return new Color(fRed * (1f - strobe) + R*(strobe), fGreen * (1f - strobe) + G * (strobe), fBlue * (1f - strobe) + B * (strobe));
        }

        /// <summary>
        /// Sets the target colour fields, by reference, to the world colour for targetIndex.
        /// </summary>
        public void setColorsByIndex(int targetIndex)
        {
            Game1.GetFloatWorldColours(ref fTargetRed, ref fTargetGreen, ref fTargetBlue, targetIndex);
        }

        /// <summary>
        /// Per-frame step. The strobe countdown happens here, but the timer is reset only in
        /// getStrobe during drawing.
        /// </summary>
        public void UpdateZygote(float DeltaTime)
        {
            UpdateObbenexBallSpin(DeltaTime);
            UpdateColours(DeltaTime);
            UpdateSinRotation(DeltaTime, PulseSpeed01, ref PulseScale1);
            UpdateSinRotation(DeltaTime, PulseSpeed02, ref PulseScale2);
            
            // The same helper drives the two wobble components in place, through ref to the
            // struct's fields.
            UpdateSinRotation(DeltaTime, WobbleSpeed, ref WobbleOffset.X);
            UpdateSinRotation(DeltaTime, WobbleSpeed2, ref WobbleOffset.Y);

            UpdateNewTextColour(DeltaTime);

            StrobeTimer -= DeltaTime;
        }

        /// <summary>
        /// Alternates NewColourObj between white (1,1,1) and yellow (1,1,0). Each branch fires only
        /// when both the current and the target fields equal one of these colours exactly, and then
        /// makes a SetColours call whose last three values are the other colour. Because the
        /// comparisons are exact, the next switch waits until the fields hold exactly those values.
        /// </summary>
        public void UpdateNewTextColour(float DeltaTime)
        {
            if (NewColourObj.fRed == 1f && NewColourObj.fGreen == 1f && NewColourObj.fBlue == 1f && NewColourObj.fTargetRed == 1f && NewColourObj.fTargetGreen == 1f && NewColourObj.fTargetBlue == 1f)
            {
                NewColourObj.SetColours(true,0.5f,0f,0f,0f,1f,1f,0f);
            }
            else if (NewColourObj.fRed == 1f && NewColourObj.fGreen == 1f && NewColourObj.fBlue == 0f && NewColourObj.fTargetRed == 1f && NewColourObj.fTargetGreen == 1f && NewColourObj.fTargetBlue == 0f)
            {
                NewColourObj.SetColours(true, 0.1f, 0f, 0f, 0f, 1f, 1f, 1f);
            }
            NewColourObj.UpdateColours(DeltaTime);
        }

        /// <summary>
        /// Returns true when this zygote should be entered, either from a tap or from a controller
        /// confirm. Unlocked is not checked here.
        /// </summary>
        public bool TapZygote(Vector2 TapLocation, Vector2 MenuOrigin, float MenuZoom, bool DebugActive,Obbenex_Player obbenexplayer)
        {
            bool Activate = false;
            
            // A negative X means there is no tap to test. Otherwise the tap is tested against the
            // 256 by 256 cell at the on-menu position, scaled by MenuZoom * scale, the same size
            // factor DrawZygotte uses before pulsing.
            if (TapLocation.X >= 0)
            {
                Activate = MathStuff.CheckPointCollision(true, MenuOrigin + vLocation, MenuZoom * scale, 256f, 256f, TapLocation);
            }

            // Confirm counts only while MenuOrigin sits in one of two small windows: X in (-33, 0]
            // or [-800, -730], with Y in (-50, 0]. For example, origin (-10, -20) passes and
            // (-100, -20) does not.
            if((MenuOrigin.X > -33 && MenuOrigin.X <= 0&& MenuOrigin.Y <= 0&&MenuOrigin.Y > -50)||(MenuOrigin.X >= -800 && MenuOrigin.X <= -730 && MenuOrigin.Y <= 0 && MenuOrigin.Y > -50))
            {
                // In controller mode, only the zygote matching SelectedZygotte (with a selection
                // above -1) activates on Confirm; a tap can still set Activate through the check
                // above.
                if(Obbenex_Player.IsUsingController)
                {
                 
                    if (ObtaTix.ContollerNavigation.ControllerNavigationMatrix.SelectedZygotte > -1 && Index == ObtaTix.ContollerNavigation.ControllerNavigationMatrix.SelectedZygotte)
                    {
                        if(obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm))
                            Activate = true;
                    }
                }
                else
                {
                    // Outside controller mode, Confirm activates nothing and instead switches to
                    // controller mode from the next frame.
                    if(obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm))
                        Obbenex_Player.IsUsingControllerNextFrame = true;
                }
            }
            
            return Activate;
        }
        /// <summary>
        /// True only in controller mode and only when this index is the selected one. getStrobe and
        /// the highlight layer in DrawZygotte use it.
        /// </summary>
        private bool IsControllerSelected()
        {
            return (Index == ContollerNavigation.ControllerNavigationMatrix.SelectedZygotte && Obbenex_Player.IsUsingController);
        }
        /// <summary>
        /// Draws the layer sprites and then the labels. An unlocked zygote gets its world name,
        /// completion percentage and a notice for new or purchasable levels; a locked one gets a
        /// grey tile. Nothing is drawn at zero alpha.
        /// </summary>
        public void DrawZygotte(SpriteBatch BlendBatch, Texture2D Cell, Game1 Game1Instance, float MenuZoom, 
            Vector2 MenuOrigin, SpriteBatch PointBlendBatch, Vector2 ScreenResolution, SpriteFont NewFont, SpriteFont ScoreFont,float[] WorldPercentages,string[] WorldNames,
            string[] MiniPhoneWorldNames,bool MiniPhone,float FreezeZoomTargetValue,bool[] NewLevelsAvailableInThisWorld,bool[] NewLevelsCanBePurchasedInThisWorld,Texture2D NumericTileSheet,float KnowldgePurchaseAlpha,string unlockstring,string newstring,string percentunlocked)
        {
            if (fAlpha > 0f)
            {
                // Locked worlds draw both layers at 80% of their alpha.
                float TargetStrobeIntensity = 1f;
                if(!Unlocked)
                {
                    TargetStrobeIntensity = 0.8f;
                }
                // Two source cells sit side by side in Cell at y 512: A for the main layer and B
                // for the second.
                Rectangle rectangleA = new Rectangle(0, 512, 256, 256);
                Rectangle rectangleB = new Rectangle(256, 512, 256, 256);

                float WobbleIntensity = 0f;

                Vector2 ZygotePostion = new Vector2(MenuOrigin.X + vLocation.X + WobbleOffset.X * WobbleIntensity, MenuOrigin.Y + vLocation.Y + WobbleOffset.Y * WobbleIntensity);
                
                // The selected zygote gets an extra white copy of layer A, 0.05 larger and at half
                // alpha.
                if (IsControllerSelected())
                {
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(ZygotePostion), Game1Instance.Rescale(MenuZoom * scale + 0.05f), RotationA, true, rectangleA, fAlpha*0.5f, Color.White);
                }
                // Each layer pulses its size by its own PulseScale times 0.005 and takes its
                // colour from getStrobeColor; the second layer also scales alpha by 0.6.
                // getStrobeColor is called once per layer, so a strobe reset happens on the first
                // of the two calls.
                Draw(BlendBatch, Cell, Game1Instance.Reposition(ZygotePostion), Game1Instance.Rescale(MenuZoom * scale + PulseScale1 * 0.005f), RotationA, true, rectangleA, fAlpha * TargetStrobeIntensity, getStrobeColor());
                Draw(BlendBatch, Cell, Game1Instance.Reposition(ZygotePostion), Game1Instance.Rescale(MenuZoom * scale + PulseScale2 * 0.005f), RotationB, true, rectangleB, fAlpha * 0.6f * TargetStrobeIntensity, getStrobeColor());

                // The offsets are (-30, -30) for the name and (-30, -32) for the glyph drawn
                // before it. ObbenexRush scales both by 1.6, to (-48, -48) and (-48, -51.2).
                Vector2 textOffset = new Vector2(-30f, -20f -10.0f);
                Vector2 digitOffset = new Vector2(-30f, -20f -12.0f);

                if (Game1.ObbenexRush)
                {
                    textOffset *= 1.6f;
                    digitOffset *= 1.6f;
                }
                
                if (Unlocked)
                {
                    float LanguageY = 50f;

                    // Labels appear only while FreezeZoomTargetValue is under 2.
                    if (FreezeZoomTargetValue < 2f)
                    {

                        // Zooming out below 1 raises the text alpha above fAlpha, and the clamp
                        // keeps it in [0, 1]. For example, fAlpha 0.5 at MenuZoom 0.8 gives 0.7,
                        // and at MenuZoom 1.6 it gives 0.
                        float NewTextDrawAlpha = fAlpha + (1f - MenuZoom);

                        NewTextDrawAlpha = MathHelper.Max(NewTextDrawAlpha, 0f);
                        NewTextDrawAlpha = MathHelper.Min(NewTextDrawAlpha, 1f);

                        if (MiniPhone == false)
                        {
                            if (Game1.ObbenexRush)
                            {
                                DrawJustifiedText(WorldNames[Index],
                                Game1Instance.Rescale(0.8f), Game1Instance.Reposition(new Vector2(ZygotePostion.X, ZygotePostion.Y + textOffset.Y)),
                                 Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                 PointBlendBatch, ScreenResolution, false, true);
                            }
                            else
                            {
                                // The backslash character in ScoreFont is drawn at digitOffset, at
                                // a small scale, before the name.
                                DrawTextWithDropShadow(@"\",
                                    Game1Instance.Rescale(0.16f), Game1Instance.Reposition(digitOffset + ZygotePostion),
                                    Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, ScoreFont,
                                    BlendBatch, ScreenResolution, false, false, true);

                                DrawTextWithDropShadow(WorldNames[Index],
                                    Game1Instance.Rescale(0.8f), Game1Instance.Reposition(textOffset + ZygotePostion),
                                     Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                     PointBlendBatch, ScreenResolution, false, true, true);
                            }
                            // The offsets move below and to the right of the centre for the
                            // percentage line.
                            textOffset = new Vector2(24f, 36f);
                            digitOffset = new Vector2(20f, 28f);

                            // World 5 shows no percentage.
                            if (Index < 5)
                            {
                                if (Game1.ObbenexRush)
                                {
                                    DrawJustifiedText(WorldPercentages[Index] + " %",
                                    Game1Instance.Rescale(1f), Game1Instance.Reposition(new Vector2(ZygotePostion.X, ZygotePostion.Y + LanguageY)),
                                    Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                    BlendBatch, ScreenResolution, false, false);
                                }
                                else
                                {
                                    DrawTextWithDropShadow(@"\",
                                        Game1Instance.Rescale(0.16f), Game1Instance.Reposition(digitOffset + ZygotePostion),
                                        Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, ScoreFont,
                                        BlendBatch, ScreenResolution, false, false, true);

                                    DrawTextWithDropShadow(WorldPercentages[Index] + " % "+ percentunlocked,
                                Game1Instance.Rescale(0.8f), Game1Instance.Reposition(textOffset + ZygotePostion),
                                 Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                 PointBlendBatch, ScreenResolution, false, false, true);
                                }

                            }
                            // The purchase and "new" notices are suppressed in ObbenexRush, which
                            // draws its own notice just below.
                            if (NewLevelsAvailableInThisWorld[Index] && !Game1.ObbenexRush)
                            {
                                if (NewLevelsCanBePurchasedInThisWorld[Index])
                                {
                                    DrawJustifiedText(unlockstring,
                                                             Game1Instance.Rescale(0.8f), Game1Instance.Reposition(ZygotePostion),
                                                              NewColourObj.GetColour(), NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                                              PointBlendBatch, ScreenResolution, false, true);
                                }
                                else
                                {
                                    DrawJustifiedText(newstring,
                                                             Game1Instance.Rescale(0.8f), Game1Instance.Reposition(ZygotePostion),
                                                              NewColourObj.GetColour(), NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                                              BlendBatch, ScreenResolution, false, true);

                                }
                            }
                            // In ObbenexRush, newstring is drawn on every unlocked zygote,
                            // whatever NewLevelsAvailableInThisWorld holds.
                            if (Game1.ObbenexRush)
                            {
                                DrawJustifiedText(newstring,
                                                         Game1Instance.Rescale(0.8f), Game1Instance.Reposition(ZygotePostion),
                                                          NewColourObj.GetColour(), NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                                          BlendBatch, ScreenResolution, false, true);
                            }
                        }
                        else
                        {
                            // MiniPhone layout: larger offsets and scales, names from
                            // MiniPhoneWorldNames, and a final flag of false on the drop-shadow
                            // text.
                            textOffset = new Vector2(-30f, -20f - 23.0f);
                            digitOffset = new Vector2(-30f, -20f - 31.0f);


                            if (Game1.ObbenexRush)
                            {
                                DrawJustifiedText(WorldNames[Index],
                                Game1Instance.Rescale(0.8f), Game1Instance.Reposition(new Vector2(ZygotePostion.X, ZygotePostion.Y + textOffset.Y)),
                                 Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                 PointBlendBatch, ScreenResolution, false, true);
                            }
                            else
                            {
                                DrawTextWithDropShadow(@"\",
                                    Game1Instance.Rescale(0.3f), Game1Instance.Reposition(digitOffset + ZygotePostion),
                                    Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, ScoreFont,
                                    BlendBatch, ScreenResolution, false, false, false);

                                DrawTextWithDropShadow(MiniPhoneWorldNames[Index],
                                    Game1Instance.Rescale(1.6f), Game1Instance.Reposition(textOffset + ZygotePostion),
                                     Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                     BlendBatch, ScreenResolution, false, true, false);
                            }
                            

                            // The percentage here leaves out percentunlocked.
                            textOffset = new Vector2(29f, 46f);
                            digitOffset = new Vector2(20f, 32f);

                            if (Index < 5)
                            {
                                if (Game1.ObbenexRush)
                                {
                                    DrawJustifiedText(WorldPercentages[Index] + " %",
                                Game1Instance.Rescale(1f), Game1Instance.Reposition(new Vector2(ZygotePostion.X, ZygotePostion.Y + LanguageY)),
                                Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                BlendBatch, ScreenResolution, false, false);
                                }
                                else
                                {
                                    DrawTextWithDropShadow(@"\",
                                        Game1Instance.Rescale(0.3f), Game1Instance.Reposition(digitOffset + ZygotePostion),
                                        Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, ScoreFont,
                                        BlendBatch, ScreenResolution, false, false, false);

                                    DrawTextWithDropShadow(WorldPercentages[Index] + " %",
                                Game1Instance.Rescale(1f), Game1Instance.Reposition(textOffset + ZygotePostion),
                                 Color.White, NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                 BlendBatch, ScreenResolution, false, false, false);
                                }
                            }
                            // Unlike the branch above, this path does not check ObbenexRush.
                            if (NewLevelsAvailableInThisWorld[Index])
                            {
                                if (NewLevelsCanBePurchasedInThisWorld[Index])
                                {
                                    DrawJustifiedText(unlockstring,
                                                             Game1Instance.Rescale(0.8f), Game1Instance.Reposition(ZygotePostion),
                                                             NewColourObj.GetColour(), NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                                              PointBlendBatch, ScreenResolution, false, true);
                                }
                                else
                                {
                                    DrawJustifiedText(newstring,
                                                             Game1Instance.Rescale(0.8f), Game1Instance.Reposition(ZygotePostion),
                                                             NewColourObj.GetColour(), NewTextDrawAlpha * KnowldgePurchaseAlpha, NewFont,
                                                              PointBlendBatch, ScreenResolution, false, true);

                                }
                            }
                        }
                    }
                } else
                {
                    // For a locked zygote, grey 110 is tinted by 5% of NewColourObj's blue
                    // channel, copied to all three channels. White gives B 255, so about 12 is
                    // added for roughly 122; yellow gives B 0, so 110 stays. The locked tile
                    // therefore brightens and dims with the notice colour cycle.
                    Color TargetColour = new Color(110, 110, 110);
                    Color TargetHighlight = NewColourObj.GetColour();
                    TargetHighlight.R = TargetHighlight.B;
                    TargetHighlight.G = TargetHighlight.B;
                     TargetHighlight *= 0.05f;

                    TargetColour.R += TargetHighlight.R;
                    TargetColour.G += TargetHighlight.G;
                    TargetColour.B += TargetHighlight.B;

                    
                    // Draws the 32 by 32 tile at (512, 512) in NumericTileSheet, centred on the
                    // zygote and scaled by MenuZoom * 1.5, at 60% of fAlpha times the locked
                    // intensity of 0.8.
                    PointBlendBatch.Draw(NumericTileSheet, Game1Instance.Reposition(ZygotePostion), new Rectangle?(new Rectangle(16 * 32, 16 * 32, 32, 32)), TargetColour * fAlpha * 0.6f* TargetStrobeIntensity, 0f, new Vector2(16f,16f), Game1Instance.Rescale(MenuZoom *1.5f), SpriteEffects.None, 0f);
                }
            }       
        }
    }
}
