/*
 * Runs the animated title intro: SetUpLogoScreen lays out ten letter slots and seeds a cloud of
 * level-effect particles, UpdateLogoScreen moves the letters in one after another each frame, and
 * DrawLogo renders the particles, the letters and, in the ObbenexRush variant, an extra title.
 * Letters move vertically in the normal variant and horizontally when ObbenexRush is set. Any
 * input, or the timer passing 7 units, starts a lerp in which UpdateLogoLerp pulls every letter
 * toward a shrunken target layout, and FinishLogoMode sets mode to 0. SetUpLogoScreen must run
 * before the update and draw methods, because they index the arrays it allocates.
 * PrepareMicroOrganismAssets picks per-level sprite rectangles and atlases, sharing the slot-three
 * fields that the logo setup also writes.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Looks up display text by the enum's integer value, so the StringID numbering must match
        /// the indices GetText expects.
        /// </summary>
        string Localize(Engine.Localization.StringID id)
        {
            return SEngine.Localization.Localization.GetText((int)id);
        } 


        #region Logo Screen
        /// <summary>
        /// Resets the intro state and builds ten letter slots. Slots 0 to 2 hold empty strings, so
        /// only slots 3 to 9 show glyphs, and a start Y of -100 puts the letters above their
        /// resting height.
        /// </summary>
        public void SetUpLogoScreen()
        {
            ObbenexRush_Alpha = 0f;
            ObbenexALpha = 0f;
            float TargetY = -100f;

            Accelerations = new float[10];
            theLogoLetters = new string[10];
            LetterPositions = new Vector2[10];
            ObbenexRushTargetX = new float[10];

            int i = 0;
            // Each slot's X is 80 * i + 40 minus a per-slot offset, which narrows the gaps between
            // the visible letters: slot 3 gets 240 + 40 - 200 = 80 and slot 4 gets 320 + 40 - 175
            // = 185.
            LetterPositions[i] = (new Vector2(80 * i + 40-50, TargetY));
            theLogoLetters[i] = "";
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-100, TargetY));
            theLogoLetters[i] = "";
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-150, TargetY));
            theLogoLetters[i] = "";
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-200, TargetY));
            theLogoLetters[i] = ("N");
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-175, TargetY));
            theLogoLetters[i] = ("U");
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-150, TargetY));
            theLogoLetters[i] = ("C");
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-125, TargetY));
            theLogoLetters[i] = ("L");
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-100, TargetY));
            theLogoLetters[i] = ("I");
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-100, TargetY));
            theLogoLetters[i] = ("E");
            i++;
            LetterPositions[i] = (new Vector2(80 * i + 40-75, TargetY));
            theLogoLetters[i] = ("N");
            i++;


            // Shifts the whole row 46 to the left, so slot 3 ends at 34 and slot 9 at 720 + 40 -
            // 75 - 46 = 639.
            for (int q = 0; q < 10; q++)
            {
                LetterPositions[q].X -= 46;
                Accelerations[q] = 2f;
            }

            LetterTargetPositions = new Vector2[10];
            for (int q = 0; q < 10; q++)//modifies the target
            {
                // The lerp target is the resting layout shrunk by 6.25 and moved to (630, 30); for
                // slot 3 the X is 34 / 6.25 + 630 = 635.44. It is computed before the Rush
                // override, so both variants share the same target.
                LetterTargetPositions[q] = (new
                Vector2(LetterPositions[q].X / 6.25f, LogoTargetY / 6.25f) + new Vector2(630, 30));
                if (ObbenexRush)
                {
                    // In the Rush variant the spaced X becomes a stop point, and every letter
                    // starts at (-150, 140) so that it slides in horizontally.
                    ObbenexRushTargetX[q] = LetterPositions[q].X;
                    LetterPositions[q].X = -150f;
                    LetterPositions[q].Y = 140f;
                }
                // Letters start at rest; UpdateLogoScreen builds up their speed from
                // AccelerationSpeed.
                Accelerations[q] = 0f;
            }


            foreach (Leveleffects item in this.leveleffects)
            {
                item.SetUp();
            }

            Sprite03Rect = QuarterCircle;
            LeveleffectsSprite03 = EffectAtlus02;
            int j = 0;
            foreach (Leveleffects item2 in this.leveleffects)
            { 
                // Only the first 51 particles (j from 0 to 50) are configured, or the first 26
                // when the screen is shorter than 768 pixels; every later particle is made
                // inactive.
                int rshg = 50;
                if (ScreenResolution.Y < 768f)
                {
                    rshg = 25;
                }
                if (j <= rshg)
                {
                    // Each of r, g and b is a random value from 0 to 5, passed as the last three
                    // SetAllColours arguments.
                    int r = Rnd.Next(0, 6);
                    int g = Rnd.Next(0, 6);
                    int b = Rnd.Next(0, 6);

                    //do level effect items
                    item2.roundnumberwhenactive = 0;
                    item2.colourspeed = 20;
                    rnd = Rnd.Next(50, 100);
                    item2.scale = new Vector2((float)rnd / 150f, (float)rnd / 150f);
                    item2.scale = new Vector2(0.1f, 0.1f);
                    rnd = Rnd.Next(0, 800);
                    rnd2 = Rnd.Next(0, 480);
                    item2.location = (new Vector2((float)rnd, (float)rnd2));

                    item2.origin = (new Vector2((float)(Sprite03Rect.Width / 2), (float)(Sprite03Rect.Width / 2)));
                    item2.SetAllColours(0, 0, 0, r, g, b);

                    item2.Sprite= (LeveleffectsSprite03);
                    item2.DrawRect = (Sprite03Rect);
                    item2.DrawToRect = (true);
                    item2.drawtorectangle = (true);
                    item2.tiled = (false);
                    item2.bounce = false;

                    // Gives each particle a random direction with components from -30 to 29.
                    int y = Rnd.Next(0, 60);
                    y -= 30;
                    int x = Rnd.Next(0, 60);
                    x -= 30;
                    item2.DirVector = new Vector2((float)x, (float)y);

                    item2.active = true;

                    // All particles share this start point, whatever random location was chosen
                    // above.
                    item2.location = (new Vector2(400f, 240f));
                    if (ObbenexRush)
                    {
                        item2.drawtorectangle = (true);
                        item2.origin = (new Vector2(0.5f, 0.5f));
                        item2.point = (true);
                        // Rush particles are drawn as stretched 1x1 points. From the 0.1 base
                        // scale, X becomes 0.1 * (40..99) * 3 = 12 to 29.7 and Y becomes 0.1 *
                        // (20..59) * 3 = 6 to 17.7.
                        item2.DrawRect = (new Rectangle(300 , 100, 1, 1));
                        item2.scale = (new
                            Vector2(item2.scale.X * Rnd.Next(40, 100), item2.scale.Y * Rnd.Next(20, 60)));
                        item2.scale *= 3f;

                        // Halving Y and then multiplying both components by 4 biases the motion
                        // sideways: X spans -120 to 116 and Y spans -60 to 58.
                        item2.DirVector.Y *= 0.5f;
                        item2.DirVector *= 4f;
                        item2.SetAllColours(200, 200, 200, 255, 255, 255);
                        item2.colourspeed = 10;

                    }
                }
                else
                {
                    item2.active = false;
                }
                // Round counters are reset for every particle, active or not, but only active
                // particles get UpdateonRoundComplete.
                item2.roundnumberwhenactive = 0;
                item2.currentroundslivedthrough = 1;
                j++;
                if (item2.active)
                {
                    item2.UpdateonRoundComplete();
                }
            }
        }
        /// <summary>
        /// Per-frame intro step, with PlayMusic called on every frame. In the skip test a negative
        /// TapLocation.X counts as no tap, and the 7-unit timer ends the intro even without input.
        /// </summary>
        public void UpdateLogoScreen()
        {

            PlayMusic();


            
            LogoScreenTimer += DeltaTime;
            if (BackButtonPressed || TapLocation.X >= 0 || LogoScreenTimer > 7f || obbenexplayer.inputmap.CheckActivate(
                true, ObtaTix.Player_Dir.GamePadButtonType.Confirm) || MultiTouchLocationArray.Count() > 0)
            {

                // Input is ignored until the logo is faintly visible. ObbenexALpha grows by 0.05
                // per DeltaTime unit, so it takes about 2.2 units to pass 0.11. The lerpactive
                // check makes the snap start only once.
                if (ObbenexALpha > 0.11f && !lerpactive)
                {
                    // On skip, all ten letters are shown at once, particle colour targets fade to
                    // zero at speed 10, letters draw at scale 2, and UpdateLogoLerp takes over the
                    // movement.
                    ActiveLogoLetter = 10;
                    lerpactive = true;
                    LogoAlphaTarget = 1f;
                    foreach (Leveleffects item in leveleffects)
                    {
                        item.colourspeed = 10;
                        item.targetblue = 0;
                        item.targetgreen = 0;
                        item.targetred = 0;
                    }
                    LogoCharacterScale = 2f;
                    AccelerationSpeed = -1;
                    LogoFalling = false;
                }
            }
            UpdateLogoLerp();
            // Alpha keeps rising but is capped by LogoAlphaTarget, which the skip raises to 1.
            ObbenexALpha += (DeltaTime * 0.05f);
            ObbenexALpha = (MathHelper.Min(ObbenexALpha, LogoAlphaTarget));
            //update all level effects
            foreach (Leveleffects item2 in this.leveleffects)
            {
                item2.Update(DeltaTime, GetMenuScaleModifier());
            }





            // While not lerping, only the first ActiveLogoLetter slots move. Each letter's speed
            // grows by DeltaTime * AccelerationSpeed per frame, and twice that in the Rush
            // variant.
            if (!lerpactive)
            {
                ObbenexRush_Alpha += (DeltaTime);
                for (int i = 0; i < ActiveLogoLetter; i++)
                {
                    Accelerations[i] += (DeltaTime * AccelerationSpeed);
                    if (ObbenexRush)
                    {
                        Accelerations[i] += (DeltaTime * AccelerationSpeed);
                    }

                    if (ObbenexRush)
                    {
                        LetterPositions[i].X += Accelerations[i];
                        // Chain reveal: once the newest visible letter passes X = -50, the next
                        // slot is revealed, up to a maximum of 10.
                        if (LetterPositions[i].X > -50 && ActiveLogoLetter == i + 1)
                        {
                            
                            if (ActiveLogoLetter < 10)
                            {
                                ActiveLogoLetter++;
                            }
                        }
                        // Prevents overshoot: when LogoFalling is set, a letter whose X is past
                        // its stop is snapped onto the stop; when it is clear, a letter whose X is
                        // below its stop is snapped.
                        if ((LogoFalling && (LetterPositions[i].X > ObbenexRushTargetX[i]))
                        || (!LogoFalling && (LetterPositions[i].X < ObbenexRushTargetX[i])))
                        {
                            LetterPositions[i].X = ObbenexRushTargetX[i];
                        }
                    }
                    else
                    {
                        LetterPositions[i].Y += Accelerations[i];
                        // Same chain reveal on the vertical axis, triggered when the newest letter
                        // passes Y = -70.
                        if (LetterPositions[i].Y > -70 && ActiveLogoLetter == i + 1)
                        {
                            if (ActiveLogoLetter < 10)
                            {
                                ActiveLogoLetter++;

                            }
                        }
                        // The vertical stop is the shared LogoTargetY, and the snapping follows
                        // the same LogoFalling rule as the Rush branch.
                        if ((LogoFalling && (LetterPositions[i].Y > LogoTargetY))
                        || (!LogoFalling && (LetterPositions[i].Y
                        < LogoTargetY)))
                        {
                            LetterPositions[i].Y = LogoTargetY;
                        }
                    }
                }
            }
            else
            {
                // Capping the value at 1 puts it below the 3 units DrawLogo subtracts, so the Rush
                // title disappears as soon as the lerp starts and stays hidden as the value keeps
                // falling.
                ObbenexRush_Alpha = Math.Min(ObbenexRush_Alpha, 1f);
                ObbenexRush_Alpha -= DeltaTime;
            }

        }
        /// <summary>
        /// Moves each letter toward LetterTargetPositions while lerpactive is set, with DeltaTime
        /// doubled in the Rush variant. The intro can end in three ways: a letter reaching its
        /// exact target, the farthest letter coming within 30 while mode is 8, or every letter
        /// being on its target.
        /// </summary>
        public void UpdateLogoLerp()
        {
            if (lerpactive)
            {
                for (int i = 0; i < 10; i++)
                {
                    {
                        // transitionspeed is reset to 0.5 for every letter, so any value
                        // LerpVector writes back through ref is not carried over to the next
                        // letter or frame.
                        float transitionspeed = 0.5f;
                        float deltatime = DeltaTime;
                        if (ObbenexRush)
                        {
                            deltatime *= 2f;
                        }
                        MathStuff.LerpVector(deltatime,
                            0.4f,
                            0.4f, ref transitionspeed,
                            LetterTargetPositions[i], ref LetterPositions[i]);
                        // Reaching the target exactly can trigger FinishLogoMode many times, but
                        // after the first call mode is 0 and later calls have no effect.
                        if (LetterTargetPositions[i] == LetterPositions[i])
                        {
                            FinishLogoMode();
                        }
                    }
                }
                // Finds the largest remaining distance across all ten letters.
                float distancetotarget = 0f;
                for (int i = 0; i < 10; i++)
                {
                        Vector2 location = (LetterTargetPositions[i] - LetterPositions[i]);
                        if (location.Length() > distancetotarget)
                        {
                            distancetotarget = location.Length();
                        }
                }
                // Within 30 units while mode is 8, the intro ends early and every letter snaps to
                // its target. FinishLogoMode sets mode to 0, so this branch does not repeat until
                // mode is 8 again.
                if (distancetotarget < 30 && mode == 8)
                {
                      FinishLogoMode();
                    for (int i = 0; i < 10; i++)
                    {
                            LetterPositions[i] = LetterTargetPositions[i];
                                
                    }
                }
                // Exact arrival switches the lerp off, after which UpdateLogoScreen resumes
                // per-letter motion using the settings the skip left behind.
                if (distancetotarget == 0)
                {
                    lerpactive = false;
                    for (int i = 0; i < 10; i++)
                    {
                        LetterPositions[i] = LetterTargetPositions[i];
                    }

                }
            }
        }
        /// <summary>
        /// Leaves the intro by setting mode to 0 and raising modestart and musicstart. The mode
        /// check makes any later call do nothing.
        /// </summary>
        public void FinishLogoMode()
        {
            if (mode != 0)
            {
                mode = 0;
                modestart = true;
                musicstart = true;
                SetUpSoundMenuButtonEffects(true);
                if (ObbenexRush)
                {
                    // In the Rush variant every ColoursClass item is given new colours and
                    // activated.
                    foreach (ColoursClass item in coloursclass)
                    {
                        item.SetAllColours(255, 255, 255,0, 0, 0);
                        item.active = true;
                    }
                }
            }
        }
        /// <summary>
        /// Draws the particles first so the letters sit above them. Rush uses the plain sprite
        /// batches, and the other variant uses the blend batches.
        /// </summary>
        public void DrawLogo()
        {
            foreach (Leveleffects item in this.leveleffects)
            {
                if (ObbenexRush)
                {
                    item.Draw(spritebatch, this, GetMenuScaleModifier(), pointSpriteBatch, pointSpriteBatch, spritebatch, ColourInversion, 1f);
                }
                else
                {
                item.Draw(blendbatch, this, GetMenuScaleModifier(), PointBlendBatch, pointSpriteBatch, spritebatch, ColourInversion, 1f);
                }
            }
            // Only revealed letters are drawn. Rush letters are orange at three times the shared
            // alpha, capped at 0.9; the other variant draws them white at the plain alpha.
            for (int i = 0; i < ActiveLogoLetter; i++)
            {
                if (ObbenexRush)
                {
                    DrawTextWithDropShadow(theLogoLetters[i],
                     Rescale(LogoCharacterScale), Reposition(LetterPositions[i]),
                     Color.Orange, Math.Min(0.9f,(ObbenexALpha)*3), NewFont, pointSpritebatchbopLayer, ScreenResolution, false, false);
                }
                else
                {
                    DrawTextWithDropShadow(theLogoLetters[i],
                    Rescale(LogoCharacterScale), Reposition(LetterPositions[i]), Color.White, ObbenexALpha, NewFont, PointBlendBatch, ScreenResolution, false, false);
                }
            }
            if (ObbenexRush)
            {
                // The "Rush" title starts fading in 3 timer units after the intro starts: f =
                // (ObbenexRush_Alpha - 3) * 0.5. It is clamped to three times the letter alpha and
                // capped at 0.9, which it reaches at about 4.8 units.
                float f = ObbenexRush_Alpha;
                f -= 3f;
                f *= 0.5f;
                f = MathHelper.Clamp(f, 0f, ObbenexALpha * 3f);
                // The title sits at (755, 0) plus a downward offset of 150 scaled by
                // VectorScaleUniform, and it then passes through Reposition like the letters.
                Vector2 rushoffset = new Vector2(0f, 150f);
                rushoffset = VectorScaleUniform(rushoffset, false);
                DrawTextWithDropShadow("Rush",
                    Rescale(3f), Reposition(new
                    Vector2(755f, 0f) + rushoffset),
                    Color.Orange, Math.Min(0.9f, f), NewFont, pointSpritebatchbopLayer, ScreenResolution,false,true);
            }
        }
        #endregion


        /// <summary>
        /// Chooses sprite rectangles and texture atlases for up to three particle slots, based on
        /// ActiveLevel. A level that sets fewer slots leaves the others as they were, so slot 3 may
        /// still hold the QuarterCircle from SetUpLogoScreen; any ActiveLevel outside 0 to 9
        /// changes nothing.
        /// </summary>
        public void PrepareMicroOrganismAssets()
        {
            if (ActiveLevel == 0)
            {
                Game1.Sprite01Rect = Game1.Effects_AlgaeCell;
                LeveleffectsSprite01 = EffectAtlus01;

                Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;

                Game1.Sprite03Rect = Game1.effects_gradientfrombottom;
                LeveleffectsSprite03 = EffectAtlus01;
                return;
            }
            if (ActiveLevel == 1)
            {
                Game1.Sprite01Rect = Game1.effects_Platelet;
                LeveleffectsSprite01 = EffectAtlus01;

                Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
                return;
            }
            if (ActiveLevel == 2)
            {
                Game1.Sprite01Rect = Game1.Effects_AlgaeCell;
                LeveleffectsSprite01 = EffectAtlus01;

                Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
                return;
            }
            if (ActiveLevel == 3)
            {
                Game1.Sprite01Rect = Game1.Effects_Krill;
                LeveleffectsSprite01 = EffectAtlus02;

                Game1.Sprite02Rect = Game1.effects_gradientfromleft;
                LeveleffectsSprite02 = EffectAtlus01;
                return;
            }
            if (ActiveLevel == 4)
            {
                Game1.Sprite01Rect = Game1.Effects_Sprinkles;
                // Level 4 draws its first particle slot from NumericTileSheet instead of an effect
                // atlas.
                LeveleffectsSprite01 = NumericTileSheet;

                Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
                return;
            }
            if (ActiveLevel == 5)
            {
                Game1.Sprite01Rect = Game1.QuarterCircle;
                LeveleffectsSprite01 = EffectAtlus02;

                Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;

                Game1.Sprite03Rect = Game1.effects_gradientfromright;
                LeveleffectsSprite03 = EffectAtlus01;
                return;
            }
            if (ActiveLevel == 6)
            {
                Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;

                Game1.Sprite02Rect = Game1.effects_gradientfromleft;
                LeveleffectsSprite02 = EffectAtlus01;

                Game1.Sprite03Rect = Game1.effects_gradientfrombottom;
                LeveleffectsSprite03 = EffectAtlus01;
                return;
            }
            // Level 7 sets only slot 1, so slots 2 and 3 keep their earlier values.
            if (ActiveLevel == 7)
            {
                Game1.Sprite01Rect = Game1.effects_Platelet;
                LeveleffectsSprite01 = EffectAtlus01;
                return;
            }
            if (ActiveLevel == 8)
            {
                Game1.Sprite01Rect = Game1.effects_Platelet;
                LeveleffectsSprite01 = EffectAtlus01;

                Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
                return;
            }
            if (ActiveLevel == 9)
            {
                Game1.Sprite01Rect = Game1.effects_white2x2;
                LeveleffectsSprite01 = EffectAtlus01;

                Game1.Sprite02Rect = Game1.effects_gradientfromleft;
                LeveleffectsSprite02 = EffectAtlus01;

                Game1.Sprite03Rect = Game1.effects_gradientfromright;
                LeveleffectsSprite03 = EffectAtlus01;
            }
        }

    }
}
