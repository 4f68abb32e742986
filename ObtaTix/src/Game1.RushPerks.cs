/*
 * Handles the timed-rush mode's perks menu and the animated background effects and tutorial steps
 * around it. Setup has an order: SetUpPerksArrays allocates the 15-slot button arrays, then
 * SetUpRushPerksStrings and SetUpRushPerksData fill labels and positions. Each frame,
 * UpdateObbenexPerksScreen hit-tests a tap against those positions and sends the button index to
 * UpdateRushPerksButtonActions. DrawObbenexRushPerksScreen draws the same indices offset by
 * MenuOrigin.X, which AdjustMenuMatrix eases toward its target. Background colours come from
 * GetFloatWorldColours and are pushed onto the shared leveleffects list by SetWorldColours and
 * SetupMenuLevelEffects.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Runtime.CompilerServices;
using ObtaTix.Engine;
using ObtaTix.Engine.Localization;
using System.Security.Cryptography;

namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Writes a colour as three 0–1 components into the ref arguments, in the order first,
        /// second, third. ObbenexRush takes priority, so while it is set the World argument is
        /// ignored and the result is always 0.9, 0.4, 0.2. Worlds 0 to 7 each have a fixed colour.
        /// Any other World value leaves the three arguments as the caller passed them.
        /// </summary>
        public static void GetFloatWorldColours(ref float FR, ref float FG, ref float FB, int World)
        {
            
            if (Game1.ObbenexRush)
            {
                FR = 0.9f; 
                FG = 0.4f;
                FB = 0.2f;
            }
            else
            {
                if (World == 0)
                {
                    FR = 0.9607843f;
                    FG = 0.4392157f;
                    FB = 0.7725490f;
                }
                else
                {
                    if (World == 1)
                    {
                        FR = 0;
                        FG = 0.6156863f;
                        FB = 0.8627451f;
                    }
                    else
                    {
                        if(World == 2)
                        {
                            FR = 0;
                            FG = 0.6862745f;
                            FB = 0.007843138f;
                        }
                        else
                        {
                            if (World == 3)
                            {
                                FR = 0.94509804f;
                                FG = 0.56078434f;
                                FB = 0.003921569f;
                            }
                            else
                            {
                                if(World == 4)
                                {
                                    FR = 0.8f;
                                    FG = 0;
                                    FB = 0.1f;
                                }
                                else
                                {
                                    if(World == 5)
                                    {
                                        FR = 0.7f;
                                        FG = 0.85f;
                                        FB = 1;
                                    }
                                    else
                                    {
                                        if(World == 6)
                                        {
                                            FR = 0.4f;
                                            FG = 0.4f;
                                            FB = 0.4f;
                                        }
                                        else
                                        {
                                            if(World == 7)
                                            {
                                                FR = 0.05f;
                                                FG = 0.05f;
                                                FB = 0.8f;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Has no body, so calling it changes no state.
        /// </summary>
        public void ResetLevelEffects()
        {
            
        }

        /// <summary>
        /// Gives every level effect a new random dark target colour and a fast fade. The next
        /// colour step is done once per effect, so each effect gets its own random shade.
        /// </summary>
        public void SetWorldColours(int World)
        {
            float FB = 0f;
            float FG = 0f;
            float FR = 0f;
            using (List<Leveleffects>.Enumerator enumerator = this.leveleffects.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Leveleffects wildeffect = enumerator.Current;
                    // In rush mode each component is a random byte-range value halved. For
                    // example, Rnd.Next(40, 60) = 50 gives 50/255 ≈ 0.196, then 0.098 after
                    // halving, then floor(0.098*255) = 24 when sent below. The upper bound of
                    // Rnd.Next is exclusive, so the first component ranges over 40–59.
                    if (Game1.ObbenexRush)
                    {
                        FB = (float)Rnd.Next(40, 60) / 255f;
                        FG = (float)Rnd.Next(30, 40) / 255f;
                        FR = (float)Rnd.Next(5, 12) / 255f;
                        FB /= 2f;
                        FG /= 2f;
                        FR /= 2f;
                    }
                    else
                    {
                        // The ref slots are filled in the order FB, FG, FR, so the world's first
                        // component lands in FB. SetTargetColours receives them in that same
                        // order. Each component is then scaled by a random factor from 0.1 up to
                        // 0.45, so world colours become 10–45% as bright.
                        GetFloatWorldColours(ref FB, ref FG, ref FR, World);
                        FB *= (float)(Rnd.NextDouble() * 0.35 + 0.1);
                        FG *= (float)(Rnd.NextDouble() * 0.35 + 0.1);
                        FR *= (float)(Rnd.NextDouble() * 0.35 + 0.1);
                    }
                    // The 0–1 floats are turned into 0–255 integers by multiplying by 255 and
                    // flooring.
                    wildeffect.SetTargetColours((int)Math.Floor((double)(FB * 255f)), (int)Math.Floor((double)(FG * 255f)), (int)Math.Floor((double)(FR * 255f)));
                    wildeffect.colourspeed = 100;
                }
            }
        }

        /// <summary>
        /// Eases the menu camera toward its targets each frame and does nothing once a value
        /// already equals its target. Origin and zoom each keep their own timer field, passed by
        /// ref, so the two blends progress independently. Zoom uses three quarters of
        /// MenuBlendSpeed, so it settles more slowly than the origin slide.
        /// </summary>
        public void AdjustMenuMatrix()
        {
            if (this.MenuOrigin != this.MenuTargetOrigin.GetMenuTargetOrigin())
            {
                MathStuff.LerpVector(this.DeltaTime, this.MenuBlendSpeed, 0.1f, ref this.MenulerpTimer, this.MenuTargetOrigin.GetMenuTargetOrigin(), ref this.MenuOrigin);
            }
            if (this.MenuZoom != this.MenuTargetZoom)
            {
                MathStuff.LerpVector(this.DeltaTime, this.MenuBlendSpeed * 0.75f, 0.1f, ref this.MenuZoomlerpTimer, this.MenuTargetZoom, ref this.MenuZoom);
            }
            
        }

        /// <summary>
        /// Steps Value toward TargetValue by DeltaTime*speed, then clamps it to [min, max]. For
        /// example, Value 0, target 1, DeltaTime 0.016 and speed 2 give 0.032 after one call. The
        /// step is fixed, not proportional, so a step larger than the remaining gap passes the
        /// target, and only the clamp bounds it.
        /// </summary>
        public void UpdateBlend(ref float Value, float TargetValue, float min = 0, float max = 1, float speed = 2)
        {
            if (Value != TargetValue)
            {
                if (Value < TargetValue)
                {
                    Value += this.DeltaTime * speed;
                }
                else
                {
                    Value -= this.DeltaTime * speed;
                }
                Value = MathHelper.Clamp(Value, min, max);
            }            
        }

        /// <summary>
        /// Rebuilds the menu background. It resets every effect, picks the sprite and source
        /// rectangle for the current mode, then activates and randomises effects by list position.
        /// </summary>
        public void SetupMenuLevelEffects()
        {
            foreach (Leveleffects wildeffect in this.leveleffects)
            {
                wildeffect.SetUp();
            }
            if (ObbenexRush)
            {
                Sprite03Rect = whitepixel;
                this.LeveleffectsSprite03 = EffectAtlus01;
            }
            else
            {
                Sprite03Rect = QuarterCircle;
                this.LeveleffectsSprite03 = EffectAtlus02;
            }
            // num3 counts the list position. num4–num6 are drawn once, before the loop, so every
            // active effect shares the same second colour triple (num6 between 40 and 69).
            int num3 = 0;
            int num4 = Rnd.Next(0, 10);
            int num5 = Rnd.Next(0, 10);
            int num6 = Rnd.Next(40, 70);
            foreach (Leveleffects wildeffect2 in this.leveleffects)
            {
                // Only positions 2 through 80 are activated, which is up to 79 effects. Every
                // other effect is switched off but still gets the round counters reset below.
                if (num3 >= 2 && num3 <= 80)
                {
                    wildeffect2.DrawRect = Sprite03Rect;
                    wildeffect2.Sprite = this.LeveleffectsSprite03;
                    wildeffect2.roundnumberwhenactive = 0;
                    wildeffect2.colourspeed = 20;
                    // Scale is a random 50–99 over 20000, about 0.0025–0.005, used on both axes.
                    // Location is a random point in an 800 by 480 area.
                    this.rnd = Rnd.Next(50, 100);
                    wildeffect2.scale = new Vector2((float)this.rnd / 20000f, (float)this.rnd / 20000f);
                    this.rnd = Rnd.Next(0, 800);
                    this.rnd2 = Rnd.Next(0, 480);
                    wildeffect2.location = new Vector2((float)this.rnd, (float)this.rnd2);
                    // The origin uses half the sprite width for both axes, which centres square
                    // sprites.
                    wildeffect2.origin = new Vector2((float)(this.LeveleffectsSprite03.Width / 2), (float)(this.LeveleffectsSprite03.Width / 2));
                    wildeffect2.SetAllColours(0, 0, 0, num4, num5, num6);
                    wildeffect2.Sprite = this.LeveleffectsSprite03;
                    wildeffect2.tiled = false;
                    wildeffect2.bounce = false;
                    wildeffect2.UniformRescale = true;
                    wildeffect2.DrawToRect = false;
                    wildeffect2.drawtorectangle = false;
                    // Each direction component is a random value from -30 to 29.
                    int num = Rnd.Next(0, 60);
                    num -= 30;
                    int num7 = Rnd.Next(0, 60);
                    num7 -= 30;
                    wildeffect2.DirVector = new Vector2((float)num7, (float)num);
                    wildeffect2.active = true;

                    // Rush mode turns each effect into a stretched point sprite. X scale is
                    // multiplied by 40–99 and Y by 20–59, then by 7 and later by 10. For example,
                    // a base 0.004 becomes 0.004*60*70 = 16.8 on X.
                    if (ObbenexRush == true)
                    {
                        wildeffect2.origin = new Vector2(0.5f, 0.5f);
                        wildeffect2.point = true;
                        wildeffect2.scale = new Vector2(wildeffect2.scale.X * (float)Rnd.Next(40, 100), wildeffect2.scale.Y * (float)Rnd.Next(20, 60));
                        wildeffect2.scale *= 7f;
                        wildeffect2.DirVector.Y = wildeffect2.DirVector.Y * 0.5f;
                        float TargetR = 0;
                        float TargetG = 0;
                        float TargetB =0;

                        // ObbenexRush is set on this branch, so the world argument 0 has no effect
                        // and the fixed rush colour 0.9, 0.4, 0.2 comes back. Scaled by 0.3*255 =
                        // 76.5, that gives target colours 68, 30, 15 after truncation.
                        GetFloatWorldColours(ref TargetR, ref TargetG, ref TargetB, 0);

                        TargetR *= 0.3f * 255;
                        TargetG *= 0.3f * 255;
                        TargetB *= 0.3f * 255;

                        wildeffect2.SetTargetColours((int)TargetR, (int)TargetG, (int)TargetB);
                        // The vertical direction ends at zero, so in rush mode these effects move
                        // only horizontally.
                        wildeffect2.DirVector.Y = 0;
                        wildeffect2.colourspeed = 100;
                        wildeffect2.scale *= 10f;
                    }
                }
                else
                {
                    wildeffect2.active = false;
                }
                wildeffect2.roundnumberwhenactive = 0;
                wildeffect2.currentroundslivedthrough = 1;
                num3++;
                // Only effects switched on above get their round-complete update. Inactive ones
                // keep just the reset counters.
                if (wildeffect2.active == true)
                {
                    wildeffect2.UpdateonRoundComplete();
                }
                
            }
        }
        
        /// <summary>
        /// Runs one frame of the tutorial. It advances music and background effects, handles the
        /// gamepad Back button, updates every tutorial text, and leaves for mode 1 once the current
        /// step is done.
        /// </summary>
        public void UpdateTutorial(MouseState Mse)
        {
            if (!this.CustomSountrackOLD)
            {
                this.PlayMusic();
            }
            foreach (Leveleffects wildeffect in leveleffects)
            {
                wildeffect.Update(this.DeltaTime, 1f);
            }
            GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);
            GamePadButtons buttons = gamePadState.Buttons;
            // Back sets modestart and mode 0. The rest of this method still runs in the same
            // frame.
            if (buttons.Back == ButtonState.Pressed)
            {
                if (!this.CustomSountrackOLD)
                {
                    MediaPlayer.Stop();
                }
                this.modestart = true;
                this.mode = 0;
            }
            // Only texts tied to the current level and world count. A cursor timeout over 15
            // forces completion, and an active time over 0.8 marks the step as seen.
            bool invalidTap = false;
            bool visitedByUser = false;
            foreach (TutorialText wildtext in this.tutorialtext)
            {
                
                wildtext.UpdateTutorial(this.ActiveLevel, this.DeltaTime, this.SFXClick, this.retract, this.SFXVolume, this.CurrentWorld, this, JapaneseActive);
               

                if (wildtext.LevelAssocaition == this.ActiveLevel && wildtext.WorldAssociation == this.CurrentWorld)
                {
                    if (wildtext.CursorTimeOut > 15f)
                    {
                        invalidTap = true;
                    }
                    if (wildtext.ActiveTime > 0.8f)
                    {
                        visitedByUser = true;
                    }
                }
            }

            // The operators group as (tap present && seen) || timed out. So a timeout completes
            // the step with no tap, while a tap only counts once a matching text has been visible
            // long enough. A negative TapLocation.X means no tap.
            if ((double)this.TapLocation.X >= 0.0 && visitedByUser || invalidTap)
            {
                // AutoComplete runs on every text before mode 1 is set, so no text is left
                // part-way when the mode changes.
                foreach (TutorialText wildtext in this.tutorialtext)
                {
                    wildtext.AutoComplete(ActiveLevel, CurrentWorld);
                }
                // Clicking is blocked on exit and only re-enabled below once the left button is
                // seen held, so the same press isn't read again in the next mode.
                this.CanMouseClick = false;
                this.modestart = true;
                this.mode = 1;
                // Texts fade toward 30,30,30. Past level 0 outside rush mode, the second call
                // overrides that with black, so the later call wins.
                foreach (TutorialText wildtext in this.tutorialtext)
                {
                    wildtext.SetTargetColours(30, 30, 30);
                    wildtext.Cursormode = false;
                    wildtext.cursor = false;
                    if (ActiveLevel > 0 && (!ObbenexRush))
                    {
                        wildtext.SetTargetColours(0, 0, 0);
                    }
                }
            }
            if (Mse.LeftButton == ButtonState.Pressed && !this.CanMouseClick)
            {
                this.CanMouseClick = true;
            }
        }

        /// <summary>
        /// Walks levels 0–39 and returns the highest level whose unlock threshold the given value
        /// reaches. When asked, it also clears the lock flag on matching world 0 levels. World 1 is
        /// checked in the same pass and stored from LevelScores index 40 on, but only for i below
        /// that world's level count. Its matches also set result, without the result &lt; i check.
        /// </summary>
        public int GetHighestavailablelevelfromevolution(int Passedevolution, bool UnlockLevelsIfFound)
        {
            int result = 0;
            for (int i = 0; i < 40; i++)
            {
                if (Passedevolution >= this.GetLevelsForUnocks(0, i) && result < i)
                {
                    result = i;
                    if (UnlockLevelsIfFound)
                    {
                        this.LevelScores[i].isLocked = false;
                    }
                }
                // World 1 unlocks happen whatever UnlockLevelsIfFound is.
                if (Passedevolution >= this.GetLevelsForUnocks(1, i) && i < this.NumberofLevelsPerworld[1])
                {
                    result = i;
                    if (this.LevelScores[40 + i].isLocked)
                    {
                        this.LevelScores[40 + i].isLocked = false;
                    }
                }
            }
            // The result is capped at 10000.
            result = Math.Min(10000, result);
            return result;
        }

        /// <summary>
        /// Returns the value needed to unlock a level, from fixed tables. World 0 levels 1–4 need
        /// 4, 8, 15 and 30. World 1 levels 0–9 need 2 to 50. Every other world or level falls
        /// through and returns 0.
        /// </summary>
        public int GetLevelsForUnocks(int Wld, int lvl)
        {
            int temp2 = 0;
            if (Wld == 0)
            {
                switch (lvl)
                {
                    case 1:
                        temp2 = 4;
                        break;
                    case 2:
                        temp2 = 8;
                        break;
                    case 3:
                        temp2 = 15;
                        break;
                    case 4:
                        temp2 = 30;
                        break;

                }
            }
            if (Wld == 1)
            {
                switch (lvl)
                {
                    case 0:
                        temp2 = 2;
                        break;
                    case 1:
                        temp2 = 6;
                        break;
                    case 2:
                        temp2 = 12;
                        break;
                    case 3:
                        temp2 = 18;
                        break;
                    case 4:
                        temp2 = 24;
                        break;
                    case 5:
                        temp2 = 28;
                        break;
                    case 6:
                        temp2 = 35;
                        break;
                    case 7:
                        temp2 = 40;
                        break;
                    case 8:
                        temp2 = 45;
                        break;
                    case 9:
                        temp2 = 50;
                        break;
                }
            }
            return temp2;
        }

        /// <summary>
        /// Sets both colour triples of every colour entry to 255, giving a white background for the
        /// rush intro.
        /// </summary>
        public void SetObbenexRushBGCLRForIntro()
        {
            foreach(ColoursClass w in coloursclass)
            {
                w.SetAllColours(255, 255, 255, 255, 255, 255);
            }
        }

        /// <summary>
        /// Hit-tests a tap against the perk buttons in index order. It stops testing once one
        /// button matches, so a tap triggers at most one action per frame.
        /// </summary>
        public void UpdateObbenexPerksScreen()
        {
            if (TapLocation.X > 0)
            {
                bool WithinButton = false;
                for (int i = 0; i < 15; i++)
                {
                    if (!WithinButton)
                    {
                        int SizeX = 0;
                        int SizeY = 0;
                        // Each index gets its own hit box. The back button (9) is 100 by 50. The
                        // upgrade rows (0–3 and 10) are 1420 by 55 with a 6 unit drop. The bottom
                        // buttons (12–14) are 350 by 55. All other indices keep a 0 by 0 size.
                        Vector2 ContainerAdjust = new Vector2(0, 0);

                        if (i == 9)
                        {
                            SizeY = 50;
                            SizeX = 100;
                        }
                        else if (i <= 3 || i == 10)
                        {
                            SizeY = 55;
                            SizeX = 1420;
                            ContainerAdjust = new Vector2(0, 6f);
                        }
                        else if (i == 12 || i == 13 || i == 14)
                        {
                            SizeY = 55;
                            SizeX = 350;
                        }

                        // X follows the sliding menu through MenuOrigin.X, but Y uses the stored
                        // position plus the row adjustment only, matching how the draw code places
                        // these buttons.
                        WithinButton = MathStuff.CheckPointCollision(true, new Vector2((PerkButtonPositions[i].X) + MenuOrigin.X, (PerkButtonPositions[i].Y) + ContainerAdjust.Y), 1, SizeX, SizeY, TapLocation);

                        if (WithinButton)
                        {
                            UpdateRushPerksButtonActions(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allocates the 15-entry button arrays. This must come before the string and position
        /// setup, which index into them, and calling it again throws away any labels and positions
        /// already filled in.
        /// </summary>
        public void SetUpPerksArrays()
        {
            PerkButtonPositions = new Vector2[15];
            PerkButtonNames = new string[15];
            PerkButtonNamesSecondLine = new string[15];
        }

        /// <summary>
        /// Fills in the localized button labels by index. Indices 4–7 and 11 all share one label,
        /// and index 12's label comes from the pack-state logic in UpdateRushStrings.
        /// </summary>
        public void SetUpRushPerksStrings()
        {
            PerkButtonNames[0] = Localize(StringID.NuRS05);
            PerkButtonNamesSecondLine[0] = string.Empty;

            PerkButtonNames[1] = Localize(StringID.NuRS06);
            PerkButtonNamesSecondLine[0] = string.Empty;

            PerkButtonNames[2] = Localize(StringID.NuRS07);
            PerkButtonNamesSecondLine[1] = string.Empty;

            PerkButtonNames[3] = Localize(StringID.NuRS08);
            PerkButtonNamesSecondLine[2] = string.Empty;

            PerkButtonNames[10] = Localize(StringID.NuRS09);
            PerkButtonNamesSecondLine[3] = string.Empty;

            PerkButtonNames[4] = Localize(StringID.NuRS10);
            PerkButtonNamesSecondLine[4] = string.Empty;

            PerkButtonNames[5] = Localize(StringID.NuRS10);
            PerkButtonNamesSecondLine[5] = string.Empty;

            PerkButtonNames[6] = Localize(StringID.NuRS10);
            PerkButtonNamesSecondLine[6] = string.Empty;

            PerkButtonNames[7] = Localize(StringID.NuRS10);
            PerkButtonNamesSecondLine[7] = string.Empty;

            PerkButtonNames[11] = Localize(StringID.NuRS10);
            PerkButtonNamesSecondLine[11] = string.Empty;

            PerkButtonNames[13] = Localize(StringID.NuRS11);
            PerkButtonNamesSecondLine[13] = string.Empty;

            PerkButtonNames[14] = Localize(StringID.NuRS19);
            PerkButtonNamesSecondLine[14] = string.Empty;

            UpdateRushStrings();
        }

        /// <summary>
        /// Chooses index 12's label from the two pack flags. No pack gives the first string, pack 1
        /// only gives the second, and pack 2 gives the third. The later checks overwrite the first,
        /// so a pack 2 purchase wins. It should be called again after a purchase or restore so the
        /// label follows the new state.
        /// </summary>
        public void UpdateRushStrings()
        {
            if (!(Pack1Purchased))
            {
                PerkButtonNames[12] = Localize(StringID.NuRS16);
                PerkButtonNamesSecondLine[12] = string.Empty;
            }

            if (Pack2Purchased)
            {
                PerkButtonNames[12] = Localize(StringID.NuRS18);
                PerkButtonNamesSecondLine[12] = string.Empty;
            }
            else if (Pack1Purchased)
            {
                PerkButtonNames[12] = Localize(StringID.NuRS17);
                PerkButtonNamesSecondLine[12] = string.Empty;
            }
        }
        /// <summary>
        /// Places buttons at negative X, left of the main menu. Draw and hit-test add MenuOrigin.X,
        /// so they appear once the menu slides over. Column one is at X -1550, column two at -980,
        /// and rows run from Y 100 to 300 in steps of 50. The purchase, extra and restore buttons
        /// sit below at Y 380 and 450.
        /// </summary>
        public void SetUpRushPerksData()
        {
            float ColumnOneOffset = 50;

            PerkButtonPositions[0] = new Vector2((-1600 + ColumnOneOffset), 100f);
            PerkButtonPositions[1] = new Vector2((-1600 + ColumnOneOffset), 150f);
            PerkButtonPositions[2] = new Vector2((-1600 + ColumnOneOffset), 200f);
            PerkButtonPositions[3] = new Vector2((-1600 + ColumnOneOffset), 250f);
            PerkButtonPositions[10] = new Vector2((-1600 + ColumnOneOffset), 300f);

            float ColumnTwoX = -980;
            PerkButtonPositions[4] = new Vector2((ColumnTwoX), 100f);
            PerkButtonPositions[5] = new Vector2((ColumnTwoX), 150f);
            PerkButtonPositions[6] = new Vector2((ColumnTwoX), 200f);
            PerkButtonPositions[7] = new Vector2((ColumnTwoX), 250f);
            PerkButtonPositions[11] = new Vector2((ColumnTwoX), 300f);

            PerkButtonPositions[12] = new Vector2((-1380f), 380f);
            PerkButtonPositions[13] = new Vector2((-1020f), 380f);
            PerkButtonPositions[14] = new Vector2((-1380f), 450f);
        }

        /// <summary>
        /// Carries out the action for a pressed perk button index. 9 slides the menu back. The
        /// upgrade rows start a purchase priced by their current rank. 12–14 handle pack buying,
        /// the extra upgrade and restoring purchases.
        /// </summary>
        public void UpdateRushPerksButtonActions(int cnt)
        {
            if (cnt == 9)
            {
                // The back action only sets a target. AdjustMenuMatrix then eases MenuOrigin
                // toward it over later frames.
                PlaySoundEffect(SFXBackButton, 1f, 0f, true);
                MenuTargetOrigin.SetMenuTargetOriginX(ReturnFromPerksMenuX);
                MenuTargetAlpha = 1;
            }
            else
            {
                // Each upgrade's price is PerkPrices at its current rank, so rank 3 costs
                // PerkPrices[3]. The second argument selects the perk: 2 time bonus, 3 time
                // penalty, 1 knowledge, 4 chain, 5 themes. At rank 10 the maxed flag is set and a
                // type 1 purchase is started with PerkPrices[0]. A rank above 10 does nothing.
                if (cnt <= 3 || cnt == 10)
                {
                    if (cnt == 0)
                    {
                        if (UnlockedTimeBonus < 10)
                        {
                            BeginKnowledgePurchase(PerkPrices[UnlockedTimeBonus], 2, false);
                        }
                        else if (UnlockedTimeBonus == 10)
                        {
                            MaxedRankInvalidPurchase = true;
                            BeginKnowledgePurchase(PerkPrices[0], 1, false);
                        }
                    }
                    else if ((cnt == 1))
                    {
                        if (UnlockedTimePenalty < 10)
                        {
                            BeginKnowledgePurchase(PerkPrices[UnlockedTimePenalty], 3, false);
                        }
                        else if (UnlockedTimePenalty == 10)
                        {
                            MaxedRankInvalidPurchase = true;
                            BeginKnowledgePurchase(PerkPrices[0], 1, false);
                        }
                    }
                    else if ((cnt == 2))
                    {
                        if (UnlockedKnowledgeBonus < 10)
                        {
                            BeginKnowledgePurchase(PerkPrices[UnlockedKnowledgeBonus], 1, false);
                        }
                        else if (UnlockedKnowledgeBonus == 10)
                        {
                            MaxedRankInvalidPurchase = true;
                            BeginKnowledgePurchase(PerkPrices[0], 1, false);
                        }
                    }
                    else if ((cnt == 3))
                    {
                        if (UnlockedChainBonus < 10)
                        {
                            BeginKnowledgePurchase(PerkPrices[UnlockedChainBonus], 4, false);
                        }
                        else if (UnlockedChainBonus == 10)
                        {
                            MaxedRankInvalidPurchase = true;
                            BeginKnowledgePurchase(PerkPrices[0], 1, false);
                        }
                    }
                    else if ((cnt == 10))
                    {
                        if (UnlockedThemes < 10)
                        {
                            BeginKnowledgePurchase(PerkPrices[UnlockedThemes], 5, false);
                        }
                        else if (UnlockedThemes == 10)
                        {
                            MaxedRankInvalidPurchase = true;
                            BeginKnowledgePurchase(PerkPrices[0], 1, false);
                        }
                    }
                }
                else if (cnt == 12)
                {
                    // Packs are offered in order: pack 1 until it is bought, then pack 2. Once
                    // both are bought the button does nothing.
                    if (!Pack1Purchased)
                    {
                        CheckUpgrades(true, false, false);
                    }
                    else if (!Pack2Purchased)
                    {
                        CheckUpgrades(false, true, false);
                    }
                }
                else if (cnt == 13)
                {
                    CheckUpgrades(false, false, true);
                }
                else if (cnt == 14)
                {
                    // Restore is only attempted while at least one pack is still unbought, the
                    // same condition under which the draw code shows this button.
                    if (!Pack1Purchased || !Pack2Purchased)
                    {
                        RestorePurchases();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the perks screen: title, back button, coin and knowledge total, the button rows,
        /// then a ten-pip rank bar for each upgrade row. Everything is offset by MenuOrigin.X and
        /// faded by KnowldgePurchaseAlpha.
        /// </summary>
        public void DrawObbenexRushPerksScreen(Color BaseButtonColor)
        {
            DrawTextWithDropShadow(Localize(StringID.MissionInfoShop), Rescale(2.5f), Reposition(new Vector2(-1555f + MenuOrigin.X, 30f)), Color.White, 1 * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, false);
            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[9].X + MenuOrigin.X, PerkButtonPositions[9].Y)), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(55f, 20f)), SpriteEffects.None, 0f);
            DrawJustifiedText(PerkButtonNames[9], Rescale(1.5f), Reposition(new Vector2(PerkButtonPositions[9].X + MenuOrigin.X, PerkButtonPositions[9].Y)), Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            Vector2 vector3 = VectorScaleUniform(new Vector2(0f, 30f), false);
            blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(-1557f + MenuOrigin.X, vector3.Y + 2f)), new Rectangle?(CoinRectangle), new Color(1f, 1f, 1f), 0f, new Vector2(0f, 0f), Rescale(1.2f * CoinScaleMultiplier), SpriteEffects.None, 0f);
            // While a change is pending, the total is shown as the earlier value plus the change.
            // For example, TotalKnowledge 120 with 20 earned reads "120-20 + 20", which is "100 +
            // 20". A negative change uses a plain space, so its own minus sign shows, as in "100
            // -5".
            if (Knowledgeearned != 0)
            {
                string Prestring = " + ";
                if (Knowledgeearned < 0)
                {
                    Prestring = " ";
                }
                DrawTextWithDropShadow(Localize(StringID.Knowledge) + (TotalKnowledge - (int)Knowledgeearned) + Prestring + (int)Knowledgeearned, Rescale(1f), Reposition(new Vector2(-1545f + MenuOrigin.X, vector3.Y)), Color.White, 0.8f, NewFont, PointBlendBatch, ScreenResolution, false, false);
            }
            else
            {
                DrawTextWithDropShadow(Localize(StringID.Knowledge) + TotalKnowledge, Rescale(1f), Reposition(new Vector2(-1545f + MenuOrigin.X, vector3.Y)), Color.White, 0.8f, NewFont, PointBlendBatch, ScreenResolution, false, false);
            }
            for (int j = 0; j < 15; j++)
            {
                float Adjustx = -2;
                float StScale = 1.50f;
                // Upgrade rows get a dark underline bar plus their label, and the first four also
                // show the current effect as a percentage.
                if (j <= 3 || j == 10)
                {
                    Vector2 vector4 = VectorScaleUniform(new Vector2(0f, 5f), false);
                    PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X + Adjustx, PerkButtonPositions[j].Y)), new Rectangle?(WhitePixel2x2Rectangle), new Color(30, 30, 30) * KnowldgePurchaseAlpha, 0f, Vector2.Zero, Reposition(new Vector2(350 - Adjustx, vector4.Y)), SpriteEffects.None, 0f);
                    DrawTextWithDropShadow(PerkButtonNames[j], Rescale(StScale), Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X, PerkButtonPositions[j].Y)), Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, false, true);
                    if (j == 0)
                    {
                        DrawPercent(UnlockedTimeBonus * StartTimeMultiplierBaseValue, StScale, new Vector2(PerkButtonPositions[j].X + MenuOrigin.X, PerkButtonPositions[j].Y));
                    }
                    else if (j == 1)
                    {
                        // The penalty row counts down from 100. For example, a base value of 20 at
                        // rank 5 gives 100 - (int)(20*5*0.1) = 90.
                        DrawPercent(100 - ((int)(TimePenaltyMultiplierBaseValue * this.UnlockedTimePenalty * 0.1f)), StScale, new Vector2(PerkButtonPositions[j].X + MenuOrigin.X, PerkButtonPositions[j].Y));
                    }
                    else if (j == 2)
                    {
                        DrawPercent(UnlockedKnowledgeBonus * EvolutionMultiplierBaseValue, StScale, new Vector2(PerkButtonPositions[j].X + MenuOrigin.X, PerkButtonPositions[j].Y));
                    }
                    if (j == 3)
                    {
                        DrawPercent(UnlockedChainBonus * ChainMultiplierBaseValue, StScale, new Vector2(PerkButtonPositions[j].X + MenuOrigin.X, PerkButtonPositions[j].Y));
                    }
                }
                else if (j <= 7 || j == 11)
                {
                    DrawTextWithDropShadow(PerkButtonNames[j], Rescale(StScale), Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X, PerkButtonPositions[j].Y)), Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, false, true);
                }
                else if (j == 12 || j == 13)
                {
                    PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X + Adjustx, PerkButtonPositions[j].Y)), new Rectangle?(WhitePixel2x2Rectangle), new Color(30, 30, 30) * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(165f, 12f)), SpriteEffects.None, 0f);
                    PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X + Adjustx, PerkButtonPositions[j].Y)), new Rectangle?(WhitePixel2x2Rectangle), new Color(30, 30, 30) * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(170f, 17f)), SpriteEffects.None, 0f);
                    DrawJustifiedText(PerkButtonNames[j], Rescale(StScale), Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X, PerkButtonPositions[j].Y)), Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
                else if (j == 14 && (!Pack1Purchased || !Pack2Purchased))
                {
                    PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X + Adjustx, PerkButtonPositions[j].Y)), new Rectangle?(WhitePixel2x2Rectangle), new Color(30, 30, 30) * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(165f, 12f)), SpriteEffects.None, 0f);
                    PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X + Adjustx, PerkButtonPositions[j].Y)), new Rectangle?(WhitePixel2x2Rectangle), new Color(30, 30, 30) * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(170f, 17f)), SpriteEffects.None, 0f);
                    DrawJustifiedText(PerkButtonNames[j], Rescale(StScale), Reposition(new Vector2(PerkButtonPositions[j].X + MenuOrigin.X, PerkButtonPositions[j].Y)), Color.White * 0.8f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
            }
            // Rank bars only draw for rows 0–3 and 10. The loop's other indices fall through, and
            // any index not matched keeps UnlockedTimeBonus as its rank. Each bar has ten grey
            // frames, and pip l is green when l < Rank, so rank 4 shows four green pips and six
            // black ones.
            for (int j = 0; j < 12; j++)
            {
                int Rank = UnlockedTimeBonus;
                if (j == 1)
                {
                    Rank = UnlockedTimePenalty;
                }
                if (j == 2)
                {
                    Rank = UnlockedKnowledgeBonus;
                }
                if (j == 3)
                {
                    Rank = UnlockedChainBonus;
                }
                if (j == 10)
                {
                    Rank = UnlockedThemes;
                }
                if (j <= 3 || j == 10)
                {
                    float AdjustY = -4;
                    float AdjustX = 440;
                    for (int l = 0; l < 10; l++)
                    {
                        pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(BonusBarPositions[l] + new Vector2(PerkButtonPositions[j].X + MenuOrigin.X + AdjustX, PerkButtonPositions[j].Y + AdjustY)), new Rectangle?(WhitePixel2x2Rectangle), new Color(100, 100, 100) * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(8f, 7f)), SpriteEffects.None, 0f);
                        if (l < Rank)
                        {
                            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(BonusBarPositions[l] + new Vector2(PerkButtonPositions[j].X + MenuOrigin.X + AdjustX, PerkButtonPositions[j].Y + AdjustY)), new Rectangle?(WhitePixel2x2Rectangle), new Color(90, 200, 90) * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(5f, 4f)), SpriteEffects.None, 0f);
                        }
                        else
                        {
                            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(BonusBarPositions[l] + new Vector2(PerkButtonPositions[j].X + MenuOrigin.X + AdjustX, PerkButtonPositions[j].Y + AdjustY)), new Rectangle?(WhitePixel2x2Rectangle), new Color(0, 0, 0) * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(5f, 4f)), SpriteEffects.None, 0f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the value as "x{Value}%" 250 units right of the given row position, using the same
        /// font and fade as the rest of the screen.
        /// </summary>
        public void DrawPercent(int Value, float StScale, Vector2 Pos)
        {
            DrawTextWithDropShadow("x" + Value + "%", Rescale(StScale), Reposition(new Vector2(Pos.X + 250, Pos.Y)), Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, false, false);
        }
    }
}
