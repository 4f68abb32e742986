/*
 * Draws the game's menu, options, pause, results and tutorial screens, and runs a few per-frame
 * helpers for touch handling, a perfect-score pulse and level-complete setup, all within the Game1
 * class. Every position is given in a fixed reference layout and passed through Reposition and
 * Rescale to reach screen space. Text comes from Localization.GetText or from Localize, depending
 * on FlagSettings.Platform_UsingLocalizedText. Menu state such as Pausemenustate,
 * AREYOUSUREyouwanttodelete and datadeleted decides which buttons and highlights appear. Some draw
 * methods also change shared state: DrawLogoOnMenu can zero ObbenexALpha, and DrawTutorial
 * advances the first zygote's colour.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    public partial class Game1 : Game
    {
        //-----------------------------Draw Functions Below----------------------
        public void DrawMissionName(float AdjustedMenuOffset, float AdjustedMenuALpha)
        {
            // Missions sit in one flat LevelScores array at 40 per world, so world 2 mission 3
            // reads entry 83. The scale factor comes from MathStuff.GetFontRescaleToMaxLength for
            // the upper-cased mission name against a fixed reference string.
            float stringresize = MathStuff.GetFontRescaleToMaxLength("CUBE WATERMELON", NewFont, LevelScores[CurrentWorld * 40 + SelectedMission].MissionName.ToUpper());
            // Capping at 1 means a long name is shrunk from the 1.5 base size, but a short one is
            // never enlarged beyond it.
            stringresize = MathHelper.Min(1f, stringresize);

            // The name is drawn at the right-hand heading position (550, 50) and shifted by the
            // same slide offset and alpha as the rest of the menu.
            DrawTextWithDropShadow(LevelScores[CurrentWorld * 40 + SelectedMission].MissionName, Rescale(1.5f * stringresize), Reposition(new Vector2(550 + AdjustedMenuOffset, 50)), Color.White, AdjustedMenuALpha, NewFont, PointBlendBatch, ScreenResolution, false, false);
        }

        public void DrawWorldName(float AdjustedMenuOffset, float AdjustedMenuALpha)
        {
            // The world title uses the same size and height as the mission name but sits at the
            // left edge, so both slide together as AdjustedMenuOffset changes.
            DrawTextWithDropShadow(WorldNames[CurrentWorld], Rescale(1.5f), Reposition(new Vector2(20 + AdjustedMenuOffset, 50)), Color.White, AdjustedMenuALpha, NewFont, PointBlendBatch, ScreenResolution, false, false);
        }

        public void DrawBackButton(float AdjustedMenuOffset, float AdjustedMenuALpha)
        {
            // The button face is the 2x2 white pixel region with origin (1, 1), its centre,
            // stretched by (50, 30). This gives a box of about 100 by 60 reference units centred
            // on (70, 480), tinted by BaseButtonColor and faded with the menu alpha.
            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(70 + AdjustedMenuOffset, 480)), WhitePixel2x2Rectangle, BaseButtonColor * AdjustedMenuALpha, 0, Vector2.One, Reposition(new Vector2(50, 30)), SpriteEffects.None, 0);

            // Both branches place the label 15 units above the box centre and differ only in how
            // the string is fetched.
            if (FlagSettings.Platform_UsingLocalizedText)
            {
                DrawJustifiedText(ObtaTix.Engine.Localization.Localization.GetText("WORLDS", (int)Engine.Localization.StringID.WorldTitle), Rescale(1.5f), Reposition(new Vector2(70 + AdjustedMenuOffset, 480 - 15)), Color.White, AdjustedMenuALpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            }
            else
            {
                DrawJustifiedText(Localize(ObtaTix.Engine.Localization.StringID.Fg19), Rescale(1.5f), Reposition(new Vector2(70 + AdjustedMenuOffset, 480 - 15)), Color.White, AdjustedMenuALpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            }
        }

        /// <summary>
        /// Draws the title letters revealed so far and, in rush mode, an extra label, all placed
        /// relative to MenuOrigin. It can also clear ObbenexALpha, so each call affects the alpha
        /// used on later frames.
        /// </summary>
        public void DrawLogoOnMenu(Vector2 MenuOrigin)
        {
            // The logo alpha is the larger of the ObbenexALpha fade and 30% of the first zygote's
            // alpha, and each is raised by how far MenuZoom.X is below 1. When the menu is zoomed
            // out, (1 - MenuZoom.X) adds to the alpha and can push it past 1, hence the clamp
            // below.
            float AlphaValue = Math.Max(ObbenexALpha + (1 - MenuZoom.X), 0.3f * zygotes[0].fAlpha + (1 - MenuZoom.X));
            // Once the zygote-driven term overtakes ObbenexALpha, that fade is zeroed and the
            // zygote value takes over from then on.
            if (0.3f * zygotes[0].fAlpha > ObbenexALpha)
                ObbenexALpha = 0.0f;
            AlphaValue = MathHelper.Clamp(AlphaValue, 0.0f, 1.0f);


            // Only the first ActiveLogoLetter letters are drawn, so raising that counter reveals
            // the logo one letter at a time. Each letter sits at its LetterPositions entry offset
            // by MenuOrigin.
            for (int l = 0; l < ActiveLogoLetter; l++)
            {
                DrawTextWithDropShadow(theLogoLetters[l], Rescale(LogoCharacterScale, true), Reposition(LetterPositions[l] + MenuOrigin), Color.White, AlphaValue, NewFont, PointBlendBatch, ScreenResolution, false);
            }


            if (ObbenexRush)
            {
                // The rush label sits 730 units right of the menu origin and 38 units lower. The
                // downward shift is scaled uniformly before the whole position is repositioned.
                Vector2 MshiftPos = new Vector2(0, 38);

                MshiftPos = VectorScaleUniform(MshiftPos);


                DrawJustifiedText(Localize(ObtaTix.Engine.Localization.StringID.NuRS30), Rescale(1.0f), Reposition(MenuOrigin + new Vector2(730, 0) + MshiftPos), Color.White, AlphaValue, NewFont, PointBlendBatch, Vector2.Zero, false);
            }
        }

        /// <summary>
        /// Has two modes: the normal options page, or the erase confirmation once
        /// AREYOUSUREyouwanttodelete is set. The confirmation becomes a notice with only a back
        /// button after datadeleted is set.
        /// </summary>
        public void DrawOptions()
        {
            if (AREYOUSUREyouwanttodelete == false)
            {
                blendbatch.DrawString(Intellivision, "Options", Reposition(new Vector2(10, 20)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);
                blendbatch.Draw(LeveleffectsSprite01, Reposition(new Vector2(358, 404)), null, Color.White, 0, Vector2.Zero, Rescale(0.6f), SpriteEffects.None, 0);
                // The footer lines use ScoreFont at 0.4 scale, in rows 25 units apart starting at
                // y 400.
                blendbatch.DrawString(ScoreFont, "Alpha-Gene Version 1.3,", Reposition(new Vector2(10, 400)), Color.White, 0.0f, new Vector2(0, 0), Rescale(0.4f), SpriteEffects.None, 0.0f);
                blendbatch.DrawString(ScoreFont, "all content     Sam Carter/Bluebox Games 2011.", Reposition(new Vector2(250, 400)), Color.White, 0.0f, new Vector2(0, 0), Rescale(0.4f), SpriteEffects.None, 0.0f);
                blendbatch.DrawString(ScoreFont, "Created by Sam Carter, music on level 19 performed by Noisebox.", Reposition(new Vector2(10, 425)), Color.White, 0.0f, new Vector2(0, 0), Rescale(0.4f), SpriteEffects.None, 0.0f);
                blendbatch.DrawString(ScoreFont, "Additional testing / highscores set by Jordan Lee", Reposition(new Vector2(10, 450)), Color.White, 0.0f, new Vector2(0, 0), Rescale(0.4f), SpriteEffects.None, 0.0f);

                // The music and sfx frames are centred on x 399, which is 532 - 133, the same x
                // used to centre their labels below. The labels sit 30 units above each frame.
                blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(399, 100)), SquareFrameDrawRect, Color.White, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);
                blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(399, 300)), SquareFrameDrawRect, Color.White, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);


                // Labels are centred by subtracting half the measured string width from the target
                // x. This centres "reset data" on 133 and "back" on 800 - 133 = 667, the same x
                // values as the left and right frames.
                Vector2 datmeasure = Intellivision.MeasureString("reset data");
                blendbatch.DrawString(Intellivision, "reset data", Reposition(new Vector2(133 - (datmeasure.X / 2), 170)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);
                datmeasure = Intellivision.MeasureString("back");
                blendbatch.DrawString(Intellivision, "back", Reposition(new Vector2(800 - (datmeasure.X / 2) - 133, 170)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);

                if (MusicActive == true)
                {
                    datmeasure = Intellivision.MeasureString("music on");
                    blendbatch.DrawString(Intellivision, "music on", Reposition(new Vector2(532 - (datmeasure.X / 2) - 133, 70)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);
                }
                else
                {
                    datmeasure = Intellivision.MeasureString("music off");
                    blendbatch.DrawString(Intellivision, "music off", Reposition(new Vector2(532 - (datmeasure.X / 2) - 133, 70)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);
                }

                if (SFXActive == true)
                {
                    datmeasure = Intellivision.MeasureString("sfx on");
                    blendbatch.DrawString(Intellivision, "sfx on", Reposition(new Vector2(532 - (datmeasure.X / 2) - 133, 270)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);
                }
                else
                {
                    datmeasure = Intellivision.MeasureString("sfx off");
                    blendbatch.DrawString(Intellivision, "sfx off", Reposition(new Vector2(532 - (datmeasure.X / 2) - 133, 270)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);
                }


                // Pausemenustate 1 to 4 map to reset/cancel, music, sfx and back/confirm. The highlight
                // is drawn on the matching frame.
                if (Pausemenustate == 2)
                    blendbatch.Draw(MenuX, Reposition(new Vector2(399, 100)), null, Color.White, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);
                else if (Pausemenustate == 3)
                    blendbatch.Draw(MenuX, Reposition(new Vector2(399, 300)), null, Color.White, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);


                // In this mode the right-hand frame at (667, 200) belongs to the back button.
                blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(667, 200)), SquareFrameDrawRect, Color.White, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);

            }
            else
            {
                // In the confirmation view the left button becomes cancel and the right one
                // confirm delete, with the right frame drawn in red.
                if (datadeleted == false)
                {
                    blendbatch.DrawString(Intellivision, "Are you sure you want to erase all saved progress?", Reposition(new Vector2(10, 20)), Color.Red, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);

                    Vector2 datmeasure = Intellivision.MeasureString("cancel");
                    blendbatch.DrawString(Intellivision, "cancel", Reposition(new Vector2(133 - (datmeasure.X / 2), 170)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);
                    datmeasure = Intellivision.MeasureString("confirm delete");
                    blendbatch.DrawString(Intellivision, "confirm delete", Reposition(new Vector2(800 - (datmeasure.X / 2) - 133, 170)), Color.Red, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);



                    blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(667, 200)), SquareFrameDrawRect, Color.Red, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);

                }
                else
                {
                    // After deletion only the left button remains, relabelled back, and the right
                    // frame is not drawn.
                    blendbatch.DrawString(Intellivision, "All Save Data has been deleted", Reposition(new Vector2(10, 20)), Color.Red, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);
                    Vector2 datmeasure = Intellivision.MeasureString("back");
                    blendbatch.DrawString(Intellivision, "back", Reposition(new Vector2(133 - (datmeasure.X / 2), 170)), Color.White, 0.0f, new Vector2(0, 0), Rescale(1.0f), SpriteEffects.None, 0.0f);

                }
            }

            // The left frame at (133, 200) and its highlight are drawn in every mode, since the
            // left button exists in all three views.
            blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(133, 200)), SquareFrameDrawRect, Color.White, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);
            if (Pausemenustate == 1)
                blendbatch.Draw(MenuX, Reposition(new Vector2(133, 200)), null, Color.White, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);





            // The right-hand highlight is skipped once data is deleted, because that button is no
            // longer shown.
            if (Pausemenustate == 4 && datadeleted == false)
                blendbatch.Draw(MenuX, Reposition(new Vector2(667, 200)), null, Color.White, 0, new Vector2(NumberWidth / 2, 0), Reposition(Vector2.One), SpriteEffects.None, 0);




        }

        /// <summary>
        /// Draws three black button frames for quit, restart and resume along y 300, with a filled
        /// square behind the one selected by Pausemenustate. State 1 is quit at x 133, 4 is restart
        /// at x 400, 3 is resume at x 667, and other values fill none.
        /// </summary>
        public void DrawPause()
        {
            // A fixed 80 by 80 region of the tile sheet serves as the solid fill for the selected
            // button.
            Rectangle PauseSquare = new Rectangle(912, 80, 80, 80);
            // The fill is issued before the three frames in call order.
            if (Pausemenustate == 1)
                pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(133, 300)), PauseSquare, Color.Black, 0, new Vector2(NumberWidth / 2, 0), VectorScaleUniform(Vector2.One, true), SpriteEffects.None, 0);
            else if (Pausemenustate == 3)
                pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(667, 300)), PauseSquare, Color.Black, 0, new Vector2(NumberWidth / 2, 0), VectorScaleUniform(Vector2.One, true), SpriteEffects.None, 0);
            else if (Pausemenustate == 4)
                pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(400, 300)), PauseSquare, Color.Black, 0, new Vector2(NumberWidth / 2, 0), VectorScaleUniform(Vector2.One, true), SpriteEffects.None, 0);

            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(133, 300)), SquareFrameDrawRect, Color.Black, 0, new Vector2(NumberWidth / 2, 0), VectorScaleUniform(Vector2.One, true), SpriteEffects.None, 0);
            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(667, 300)), SquareFrameDrawRect, Color.Black, 0, new Vector2(NumberWidth / 2, 0), VectorScaleUniform(Vector2.One, true), SpriteEffects.None, 0);
            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(400, 300)), SquareFrameDrawRect, Color.Black, 0, new Vector2(NumberWidth / 2, 0), VectorScaleUniform(Vector2.One, true), SpriteEffects.None, 0);
            // Labels use a fixed size of 2 rather than Rescale and sit 30 units above the frame
            // positions.
            float PauseMenuTextSize = 2.0f;


            //Draws text in the correct language switch
            if (FlagSettings.Platform_UsingLocalizedText)
            {
                DrawJustifiedText(ObtaTix.Engine.Localization.Localization.GetText("QUIT", (int)Engine.Localization.StringID.Button_Quit), PauseMenuTextSize, Reposition(new Vector2(133, 270)), Color.Black, 1.0f, NewFont, pointSpritebatchbopLayer, Vector2.Zero);
                DrawJustifiedText(ObtaTix.Engine.Localization.Localization.GetText("RESUME", (int)Engine.Localization.StringID.Button_Resume), PauseMenuTextSize, Reposition(new Vector2(667, 270)), Color.Black, 1.0f, NewFont, pointSpritebatchbopLayer, Vector2.Zero);
                DrawJustifiedText(ObtaTix.Engine.Localization.Localization.GetText("RESTART", (int)Engine.Localization.StringID.Button_Restart), PauseMenuTextSize, Reposition(new Vector2(400, 270)), Color.Black, 1.0f, NewFont, pointSpritebatchbopLayer, Vector2.Zero);
            }
            else
            {
                DrawJustifiedText(Localize(ObtaTix.Engine.Localization.StringID.Fg27), PauseMenuTextSize, Reposition(new Vector2(133, 270)), Color.Black, 1.0f, NewFont, pointSpritebatchbopLayer, Vector2.Zero);
                DrawJustifiedText(Localize(ObtaTix.Engine.Localization.StringID.Fg28), PauseMenuTextSize, Reposition(new Vector2(667, 270)), Color.Black, 1.0f, NewFont, pointSpritebatchbopLayer, Vector2.Zero);
                DrawJustifiedText(Localize(ObtaTix.Engine.Localization.StringID.Fg29), PauseMenuTextSize, Reposition(new Vector2(400, 270)), Color.Black, 1.0f, NewFont, pointSpritebatchbopLayer, Vector2.Zero);
            }
        }

        /// <summary>
        /// Draws level effects first, then the accuracy results only when the level was won, then
        /// the results of each LevelNames entry whose number equals ActiveLevel.
        /// </summary>
        public void DrawResults()
        {
            foreach (Leveleffects l in leveleffects)
            {
                l.Draw(blendbatch, this, 1.0f, PointBlendBatch, pointSpriteBatch, spritebatch, ColourInversion, EffectsDrawValue);
            }


            if (LevelActiveWonOrFailed == Gamestates.LevelWon)
            {
                foreach (ResultsAccuracy ra in resultsaccuracy)
                {
                    ra.draw(blendbatch, this);
                }
            }

            // The whole list is scanned with no early exit, so if several entries share
            // ActiveLevel, each of them draws its results at (400, 380).
            foreach (LevelNames l in levelnames)
            {
                if (l.LevelNumber == ActiveLevel)
                {
                    l.drawresults(blendbatch, new Vector2(400, 380), 0.5f, ScoreFont, LevelActiveWonOrFailed, GamePerformance, levelsunlocked, ActiveLevel, this);
                }
            }


        }

        /// <summary>
        /// Draws the tutorial text, then the arrow guides on the first level of worlds 1 to 3, then
        /// the level effects on top, and finally steps the first zygote's colour.
        /// </summary>
        public void DrawTutorial()
        {
            foreach (TutorialText t in tutorialtext)
            {
                t.Draw(ActiveLevel, PointBlendBatch, NewFont, this, CurrentWorld, language, JapaneseTutorialText, blendbatch, JapaneseActive, levelscomplete, ObbenexRushDisableTutorialValue);
            }

            // World 1 gets one reverse arrow and world 2 one normal arrow, both at x 400. World 3
            // gets a reverse arrow at 250 and a normal one at 550, and other worlds get none.
            if (ActiveLevel == 0)
            {
                if (CurrentWorld == 1)
                {
                    DrawTutorialArrowGuide(true, 400);
                }
                else if (CurrentWorld == 2)
                {
                    DrawTutorialArrowGuide(false, 400);
                }
                else if (CurrentWorld == 3)
                {
                    DrawTutorialArrowGuide(true, 250);
                    DrawTutorialArrowGuide(false, 550);
                }
            }


            foreach (Leveleffects l in leveleffects)
            {
                l.Draw(blendbatch, this, 1.0f, PointBlendBatch, pointSpriteBatch, spritebatch, ColourInversion, EffectsDrawValue);
            }

            // The colour is advanced after the arrows have read it, so the arrows in a frame use
            // the colour from the previous step. The colour only changes on frames where this
            // method runs.
            zygotes[0].UpdateNewTextColour(DeltaTime);
        }

        /// <summary>
        /// Reverse swaps in the other arrow sprite row, the CircleRect background and a mirrored
        /// vertical offset. XPos sets the horizontal centre, while y is fixed at 270.
        /// </summary>
        public void DrawTutorialArrowGuide(bool Reverse, float XPos)
        {
            // Drawing happens only on level 0 of worlds 1 to 3, so calls from any other level or
            // world draw nothing.
            if (CurrentWorld > 0 && CurrentWorld < 4)
            {
                if (ActiveLevel == 0)
                {
                    if (CurrentWorld == 1 || CurrentWorld == 2 || CurrentWorld == 3)
                    {
                        Vector2 ArrowsPos = new Vector2(XPos, 270);
                        Rectangle Arr = new Rectangle(0, 192, 9, 5);
                        Rectangle Cir = new Rectangle(832, 80, 80, 80);
                        float ArrowSize = 2.0f;
                        string up;
                        if (FlagSettings.Platform_UsingLocalizedText)
                        {
                            up = ObtaTix.Engine.Localization.Localization.GetText("UP", (int)Engine.Localization.StringID.Level_Tutorial_UP);
                        }
                        else
                        {
                            up = Localize(ObtaTix.Engine.Localization.StringID.Fg02);
                        }
                        // MeasureAdjust is the arrow's draw origin in sprite pixels. Its x of 4.5
                        // centres the 9 pixel wide sprite, and a positive y places the arrow above
                        // the circle centre while the negative reverse value places it below.
                        Vector2 MeasureAdjust = new Vector2(4.5f, 43);
                        if (Reverse)
                        {
                            Arr = new Rectangle(0, 197, 9, 5);
                            Cir = CircleRect;
                            MeasureAdjust = new Vector2(4.5f, -40);

                            if (FlagSettings.Platform_UsingLocalizedText)
                            {
                                up = ObtaTix.Engine.Localization.Localization.GetText("DOWN", (int)Engine.Localization.StringID.Level_Tutorial_DOWN);
                            }
                            else
                            {
                                up = Localize(ObtaTix.Engine.Localization.StringID.Fg03);
                            }
                        }

                        float CircleAlpha = 0.5f;
                        if (Reverse)
                        {
                            // The reverse circle is drawn through blendbatch with origin (160,
                            // 160) at a quarter of ArrowSize. The normal circle uses the 80 by 80
                            // region with origin (40, 40), its centre, at double size. Both are
                            // drawn at half alpha.
                            blendbatch.Draw(NumericTileSheet, Reposition(ArrowsPos), Cir, Color.White * CircleAlpha, 0, new Vector2(160, 160), Rescale(ArrowSize * 0.25f), SpriteEffects.None, 0);
                        }
                        else
                        {
                            PointBlendBatch.Draw(NumericTileSheet, Reposition(ArrowsPos), Cir, Color.White * CircleAlpha, 0, new Vector2(40, 40), Rescale(ArrowSize), SpriteEffects.None, 0);
                        }
                        // The arrow takes the first zygote's current colour, replaces its red
                        // channel with blue, and is then multiplied by 0.8 to fade it.
                        Color ArrowDraw = zygotes[0].NewColourObj.GetColour();
                        ArrowDraw.R = ArrowDraw.B;
                        PointBlendBatch.Draw(NumericTileSheet, Reposition(ArrowsPos), Arr, ArrowDraw * 0.8f, 0, MeasureAdjust, Rescale(ArrowSize), SpriteEffects.None, 0);
                    }
                }

            }
        }

        /// <summary>
        /// Runs only while perfectScoreAttained is set, and the timer advances by DeltaTime on each
        /// call in a loop. Below 0.1 seconds nothing else happens, from 0.1 DNATargetGrowth.Y is
        /// pinned to 1 on every call, and past 0.2 the timer returns to 0. With 1/60 second steps,
        /// pinning starts around the sixth or seventh call and the reset comes around the
        /// thirteenth.
        /// </summary>
        public void UpdateInGame100percentflash()
        {
            if (perfectScoreAttained == true)
            {
                if (InGameBallsTimer < 0.05f || InGameBallsTimer < 0.1f)
                {
                    if (InGameBallsTimer >= 0.05f && InGameBallsTimer < 0.1f)
                    {
                        InGameBallsTimer += DeltaTime;
                    }
                    else
                    {
                        InGameBallsTimer += DeltaTime;
                    }
                }
                else
                {
                    InGameBallsTimer += DeltaTime;
                }

                if (InGameBallsTimer >= 0.1f)
                {
                    DNATargetGrowth.Y = 1.0f;

                    if (InGameBallsTimer > 0.2f)
                    {
                        InGameBallsTimer = 0.0f;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes every number's tap data, then for each touch slot releases numbers that were
        /// clicked by that touch but are now too far from it.
        /// </summary>
        public void CreateArrays_TestForTapDistances_AndRemovetooFar()
        {
            // Make sure all tap variables are recorded before regardless of game state
            foreach (NumberClass n in Numbers)
            {
                // Test runs for every number first, so the clicked flags and DistanceFromMouse
                // values read in the loop below are current for this frame.
                n.Test(mouseposition, MultiTouchLocationArray, false);
            }

            // --------------------------
            // DISTANCE CALCULATION
            // --------------------------
            for (int i = 0; i < MultiTouchLocationArray.Count(); i++)
            {
                // The touch index i also indexes each number's clicked and DistanceFromMouse
                // arrays, so those arrays must be at least as long as MultiTouchLocationArray.
                foreach (NumberClass n in Numbers)
                {
                    // Firstly determine if any clicked numbers are now too far away from the touch location
                    if ((n.active == true) && (n.childof4 == false) && (n.clicked[i] == true) && (n.DistanceFromMouse[i] > 100 * (1 + ((n.scale - 1) * 0.5f))))
                    {
                        // Only this touch's flag is cleared, so a number stays clicked for any
                        // other touch still near it. The radius is 100 at scale 1, 150 at scale 2
                        // and 75 at scale 0.5, and numbers with childof4 set keep their flag.
                        n.clicked[i] = false;
                    }
                }
            }
        }

        private void SetUpReultsMusic()
        {
        }

        /// <summary>
        /// Puts the level into the won state, loads the success message into the level-complete
        /// text objects, adds the round score and spawns score numbers in proportion to the time
        /// left. modestart is set last.
        /// </summary>
        public void SetUpLevelSuccess()
        {
            SetUpReultsMusic();
            LevelActiveWonOrFailed = Gamestates.LevelWon;
            // Every text is deactivated first, so the search below starts from a clear list.
            foreach (LevelCompleteFontText l in levelcompletefonttext)
            {
                l.active = false;
            }



            // Each of the 11 passes hands index i, and the same success message for all three
            // parts, to the first entry that is inactive at that moment. FoundOne stops each pass
            // after one entry.
            for (int i = 0; i < 11; i++)
            {
                bool FoundOne = false;
                foreach (LevelCompleteFontText l in levelcompletefonttext)
                {
                    if ((FoundOne == false) && (l.active == false))
                    {
                        if (FlagSettings.Platform_UsingLocalizedText)
                        {
                            Pt1 = ObtaTix.Engine.Localization.Localization.GetText("DNA SEQUENCING SUCCESSFUL", (int)Engine.Localization.StringID.ResultNotify_Success);
                            Pt2 = ObtaTix.Engine.Localization.Localization.GetText("DNA SEQUENCING SUCCESSFUL", (int)Engine.Localization.StringID.ResultNotify_Success);
                            Pt3 = ObtaTix.Engine.Localization.Localization.GetText("DNA SEQUENCING SUCCESSFUL", (int)Engine.Localization.StringID.ResultNotify_Success);
                        }
                        else
                        {
                            Pt1 = Localize(ObtaTix.Engine.Localization.StringID.Res01);
                            Pt2 = Localize(ObtaTix.Engine.Localization.StringID.Res01);
                            Pt3 = Localize(ObtaTix.Engine.Localization.StringID.Res01);
                        }
                        l.setup(Pt1, Pt2, Pt3, NewFont, new Color(10, 40, 10), i);
                        FoundOne = true;
                    }
                }
            }
            // The cast binds before the division, so X is truncated and then divided by ten as
            // integers: 57.9 becomes 57 and then 5.
            int complete = (int)TimeRemainingScale.X / 10;
            // Normal play uses UpdteRoundCompleteScore, while survival mode adds a flat 50 points.
            if (survivalmode == false)
            {
                UpdteRoundCompleteScore();
            }
            else
            {
                CurrentScore += 50;
            }
            // At least one score number is requested even with under 10 units of time left.
            if (complete < 1)
                complete = 1;
            // Each ScoreNumbers whose Spawn returns true uses up one of the count, so with a count
            // of 5, Spawn stops being called after the fifth success. The numbers start 10 units
            // right of TimeRemaining.X at y 15 and are given DNABallsPos.
            foreach (ScoreNumbers s in scorenumbers)
            {
                if ((complete > 0) && s.Spawn(complete, new Vector2(TimeRemaining.X + 10, 15), DNABallsPos))
                {
                    complete -= 1;
                }
            }
            modestart = true;
        }
    }
}
