/*
 * Draws each frame of the game's scenes: the gameplay HUD (a time-attack clock or a bar timer,
 * number frames, chain icons, score popups, survival score text and the pause overlay), the intro,
 * the inverted-mode playfield and the main menu. It also holds the helpers that map layout
 * coordinates onto the real screen. Reposition maps positions in proportion from
 * ReferencescreenRes to ScreenResolution, and Rescale maps sizes from an 800-wide or 480-tall
 * reference. SetUpScreenForIPhone5 must run first so that ScreenXAddValue and
 * ScreenRatioReductionMultiplier hold values for the current resolution. DrawTimer writes
 * NearDeathRandom, and DrawGameLoop then passes it to each number frame, so the timer has to be
 * drawn before the numbers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using ObtaTix.Engine;
using System.Text;
using System.Linq;
using Android.Content;
using Spring;
using Spring.Comms;
using Localization = ObtaTix.Engine.Localization;

namespace ObtaTix
{
    // Methods for drawing individual 'scenes'
    public partial class Game1 : Game
    {
        // Methods for drawing individual 'scenes'
        #region Gameloop

        public void drawRoundsRemaining()
        {
            // Draws the remaining round count as plain text with a drop shadow into the bop-layer
            // batch.
            this.DrawTextWithDropShadow("Rounds :" + NumberOfRoundsRemaining, Rescale(2), new Vector2(300, 10), Color.White, 0.6f, NewFont, pointSpritebatchbopLayer, Vector2.Zero, false, false);
        }

        /// <summary>
        /// Draws the timer in one of two ways. In time-attack mode it prints the elapsed time, 60
        /// minus TimeRemainingScale.X, as seconds with two decimals. Otherwise it draws a
        /// horizontal bar whose filled length is TimeRemainingScale.X, with a white outline split
        /// into a base part and a bonus part.
        /// </summary>
        public void DrawTimer()
        {
            if (TimeAttack)
            {
                // Fades the green and blue channels once fewer than 10 units remain, so the clock
                // turns red. For example, X = 5 gives 0.5.
                float colourvalue = 1;
                if (TimeRemainingScale.X < 10)
                {
                    colourvalue = TimeRemainingScale.X * 0.1f;
                }

                // Holds the elapsed time as whole milliseconds, and the branches below slice its
                // digits into place. For example, X = 47.5 gives an elapsed 12.5 s and the string
                // "12500".
                string timestring = "" + (int)((60f - TimeRemainingScale.X) * 1000f);
                // Six-character buffer. The branches fill only indices 0 to 4, so the last
                // character stays a space.
                StringBuilder timeText = new StringBuilder("      ");
                // Elapsed time of 60 s or more is pinned to "6000", which the next branch prints
                // as "60.00".
                if ((60f - TimeRemainingScale.X) >= 60f)
                {
                    timestring = "6000";
                }

                // From 10 s upward the first two digits are whole seconds. For example, "12500"
                // becomes "12.50". Missing digits are padded with '0'.
                if ((60f - TimeRemainingScale.X) >= 10f)
                {
                    timeText[0] = timestring[0];
                    timeText[1] = timestring[1];
                    timeText[2] = '.';
                    if (timestring.Length > 2)
                    {
                        timeText[3] = timestring[2];
                    }
                    else
                    {
                        timeText[3] = '0';
                    }

                    if (timestring.Length > 3)
                    {
                        timeText[4] = timestring[3];
                    }
                    else
                    {
                        timeText[4] = '0';
                    }

                    if (timestring.Length > 4)
                    {
                        timeText[4] = timestring[3];
                    }
                    else
                    {
                        timeText[4] = '0';
                    }
                }
                else if ((60f - TimeRemainingScale.X) >= 1f)
                {
                    timeText[0] = timestring[0];
                    timeText[1] = '.';
                    if (timestring.Length > 1)
                    {
                        timeText[2] = timestring[1];
                    }
                    else
                    {
                        timeText[2] = '0';
                    }

                    if (timestring.Length > 2)
                    {
                        timeText[3] = timestring[2];
                    }
                    else
                    {
                        timeText[3] = '0';
                    }

                    timeText[4] = ' ';
                }
                else
                {
                    timeText[0] = '0';
                    timeText[1] = '.';
                    if (timestring.Length > 0)
                    {
                        timeText[2] = timestring[0];
                    }
                    else
                    {
                        timeText[2] = '0';
                    }

                    if (timestring.Length > 1)
                    {
                        timeText[3] = timestring[1];
                    }
                    else
                    {
                        timeText[3] = '0';
                    }
                }

                // Uses the float Color constructor, so red stays at full strength while
                // colourvalue dims the other two channels.
                this.DrawTextWithDropShadow(timeText.ToString(), Rescale(2), Reposition(new Vector2(40, 10)), new Color(1, colourvalue, colourvalue), 1, NewFont, pointSpritebatchbopLayer, ScreenResolution, true, false);
                // Each active fadeout shows a "+ 2" beside the clock, tinted by its own red, green
                // and blue values, which are cast to the 0 to 255 integer constructor.
                foreach (TimerFadeout fadeout in timerfadeout)
                {
                    if (fadeout.active == false)
                    {
                        continue;
                    }

                    this.DrawTextWithDropShadow("+ 2", Rescale(2), Reposition(new Vector2(180, 10)), new Color((int)fadeout.red, (int)fadeout.green, (int)fadeout.blue), 1, NewFont, pointSpritebatchbopLayer, ScreenResolution, true, false);
                }
            }
            else
            {
                // OldPosition starts as the current length and is replaced below by
                // TimeRemainingScaleOld when that is nonzero. In that case the solid bar shows the
                // earlier length and the gain is drawn as a separate segment.
                Vector2 OldPosition = TimeRemainingScale;
                float redTimer = TimeRemaining.X;

                // Splits TimeRemaining.X into a base part and a bonus part. With b =
                // UnlockedTimeBonus * TimeBonusPercentage, the bonus is X * b / (100 + b). For
                // example, X = 240 and b = 20 give a bonus of 40 and leave redTimer at 200.
                float beyondBaseTimeScale = redTimer / (100 + UnlockedTimeBonus * TimeBonusPercentage) * (UnlockedTimeBonus * TimeBonusPercentage);

                redTimer -= beyondBaseTimeScale;

                // Every horizontal length below is multiplied by ScaleModifier, so the full
                // outline (base plus bonus, which equals TimeRemaining.X) never exceeds 450 layout
                // units. For example, a total of 600 gives 0.75.
                int MAXTIMERSIZE = 450;
                float ScaleModifier = 1;
                if (redTimer + beyondBaseTimeScale > MAXTIMERSIZE)
                {
                    ScaleModifier = MAXTIMERSIZE / (redTimer + beyondBaseTimeScale);
                }

                // Time bonus stuff.
                if (TimeRemainingScale.X > 0)
                {
                    // Fadeouts are drawn as stretched white-pixel bars whose width is scaled by
                    // ScaleModifier so they line up with the outline.
                    foreach (TimerFadeout fadeout in timerfadeout)
                    {
                        if (fadeout.active == false)
                        {
                            continue;
                        }

                        pointSpriteBatch.Draw(NumericTileSheet, Reposition(new Vector2(10, 10)), WhitePixelRectangle, new Color((int)fadeout.red, (int)fadeout.green, (int)fadeout.blue), 0, new Vector2(0, 0), Reposition(new Vector2(fadeout.scale.X * ScaleModifier, fadeout.scale.Y)), SpriteEffects.None, 0);
                    }

                    if (TimeRemainingScaleOld != Vector2.Zero)
                    {
                        OldPosition = TimeRemainingScaleOld;

                        Vector2 TimerBlueScale = new Vector2(TimeRemainingScale.X - TimeRemainingScaleOld.X, TimeRemainingScale.Y - 1);

                        if (TimerBlueScale.X + OldPosition.X > MAXTIMERSIZE)
                        {
                            TimerBlueScale.X = MAXTIMERSIZE - OldPosition.X;
                        }

                        TimerBlueScale.X -= 1;
                        // Draws the gain since the old length as a translucent dark green block.
                        // It starts where the old bar ends and is TimeRemainingScale.X minus
                        // TimeRemainingScaleOld.X wide, in scaled units.
                        pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(11 + OldPosition.X * ScaleModifier, 11)), WhitePixelRectangle, new Color(20, 100, 20) * 0.8f, 0, new Vector2(0, 0), Reposition(new Vector2((TimeRemainingScale.X - TimeRemainingScaleOld.X) * ScaleModifier, OldPosition.Y)), SpriteEffects.None, 0);
                    }

                    // Floor for the low-time warning. The effective threshold is the larger of 15
                    // and 20% of the base length.
                    float MinimumCountDownTimer = 15;

                    // The bar stays white while the flash timer is above 0.1, while time is above
                    // both warning thresholds, or while the game is paused. Otherwise it is drawn
                    // red. For example, with redTimer 200 the bar can only turn red once X drops
                    // to 40 or below.
                    if (TimerFlashFlippierCountDownTimeThing > 0.1f || (TimeRemainingScale.X > redTimer * 0.2f && TimeRemainingScale.X > MinimumCountDownTimer) || (gamepaused || pausemenuactive))
                    {
                        pointSpriteBatch.Draw(NumericTileSheet, Reposition(new Vector2(11, 10)), WhitePixelRectangle, Color.White * 0.6f, 0, new Vector2(0, 0), Reposition(new Vector2(OldPosition.X * ScaleModifier, OldPosition.Y)), SpriteEffects.None, 0);
                    }
                    else
                    {
                        pointSpriteBatch.Draw(NumericTileSheet, Reposition(new Vector2(11, 10)), WhitePixelRectangle, Color.Red * 0.8f, 0, new Vector2(0, 0), Reposition(new Vector2(OldPosition.X * ScaleModifier, OldPosition.Y)), SpriteEffects.None, 0);
                    }

                    // Below the larger threshold, NearDeathRandom grows with the deficit. For
                    // example, threshold 40 and X = 10 give a deficit of 30, then 2 + 6 = 8,
                    // capped at 10. Outside the warning range it is reset to 0, and
                    // DrawNumberFrame receives it.
                    if (TimeRemainingScale.X < MinimumCountDownTimer || TimeRemainingScale.X < redTimer * 0.2f)
                    {
                        if (redTimer * 0.2f > MinimumCountDownTimer)
                        {
                            NearDeathRandom = (int)(redTimer * 0.2f - TimeRemainingScale.X);
                        }
                        else
                        {
                            NearDeathRandom = (int)(MinimumCountDownTimer - TimeRemainingScale.X);
                        }

                        NearDeathRandom = 2 + (int)(NearDeathRandom * 0.2f);
                        NearDeathRandom = MathHelper.Min(NearDeathRandom, 10); // Flashing
                                                                                    // for a
                                                                                    // bit
                                                                                    // before
                                                                                    // red
                    }
                    else
                    {
                        NearDeathRandom = 0;
                    }

                    // The bonus part of the outline is light green whenever any bonus share
                    // exists, and white otherwise.
                    Color colour = new Color(255, 255, 255);
                    if (beyondBaseTimeScale != 0)
                    {
                        colour = new Color(100, 230, 100);
                    }

                    // The outline is six one-unit lines: the top and bottom edges over the base
                    // length in white, the matching edges over the bonus length in the bonus
                    // colour, a white left edge, and a right edge at the full scaled length.
                    pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(10, 10)), WhitePixelRectangle, new Color(255, 255, 255), 0, new Vector2(0, 0), Reposition(new Vector2((redTimer * ScaleModifier) + 1, 1)), SpriteEffects.None, 0);
                    pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(10, 10 + TimeRemainingScale.Y)), WhitePixelRectangle, new Color(255, 255, 255), 0, new Vector2(0, 0), Reposition(new Vector2((redTimer * ScaleModifier) + 1, 1)), SpriteEffects.None, 0);

                    pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(10 + (redTimer * ScaleModifier) + 1, 10)), WhitePixelRectangle, colour, 0, new Vector2(0, 0), Reposition(new Vector2(beyondBaseTimeScale * ScaleModifier, 1)), SpriteEffects.None, 0);
                    pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(10 + (redTimer * ScaleModifier) + 1, 10 + TimeRemainingScale.Y)), WhitePixelRectangle, colour, 0, new Vector2(0, 0), Reposition(new Vector2(beyondBaseTimeScale * ScaleModifier, 1)), SpriteEffects.None, 0);
                    pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(10, 10)), WhitePixelRectangle, new Color(255, 255, 255), 0, new Vector2(0, 0), Reposition(new Vector2(1, TimeRemainingScale.Y)), SpriteEffects.None, 0);
                    pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(10 + (redTimer + beyondBaseTimeScale) * ScaleModifier, 11)), WhitePixelRectangle, colour, 0, new Vector2(0, 0), Reposition(new Vector2(1, TimeRemainingScale.Y)), SpriteEffects.None, 0);
                }
            }
        }

        /// <summary>
        /// Draws one gameplay frame in layers: timer and tutorial text, level effects, explosions,
        /// numbers with chains and score popups, survival score text, cascades, level-complete
        /// text, then the DNA balls and rank, and finally the pause overlay. DebugMode hides most
        /// of the HUD but still draws the level effects and the pause overlay.
        /// </summary>
        public void DrawGameLoop()
        {
            if (!DebugMode)
            {
                DrawTimer();
                foreach (TutorialText text in tutorialtext)
                {
                    text.Draw(ActiveLevel, PointBlendBatch, NewFont, this, CurrentWorld, language, JapaneseTutorialText, blendbatch, JapaneseActive, levelscomplete, ObbenexRushDisableTutorialValue);
                }
            }

            foreach (Leveleffects effect in leveleffects)
            {
                effect.Draw(blendbatch, this, 1, PointBlendBatch, pointSpriteBatch, spritebatch, ColourInversion, EffectsDrawValue);
            }

            if (!DebugMode)
            {
                foreach (ExplodingThing thing in explodingthings)
                {
                    if (thing.bActive)
                    {
                        thing.DrawExplodingThing(blendbatch, NumericTileSheet, this);
                    }
                }

                for (int i = 0; i < explodingbox.Count; i++)
                {
                    // Exploding boxes draw only while LevelActiveWonOrFailed is NoLevelActive or
                    // equals 2.
                    if (LevelActiveWonOrFailed == Gamestates.NoLevelActive || LevelActiveWonOrFailed == 2)
                    {
                        if (explodingbox[i].active)
                        {
                            explodingbox[i].Draw(spritebatch, this, NumberWidth, pausemenuactive);
                        }
                    }
                }

                // Numbers and chain icons are drawn here only outside inverted mode.
                // DrawInvertedMode draws them, on other batches, when inverted is set.
                if (!inverted && !DebugMode)
                {
                    foreach (NumberClass number in Numbers)
                    {
                        number.DrawNumberFrame
                        (blendbatch, pausemenuactive, this, gamepaused, NewFont, PointBlendBatch, CircleRect, Rnd, NearDeathRandom, LevelActiveWonOrFailed, TimeRemainingScale.X, KanjiModeActive, ActiveLevel, CurrentWorld, inverted);

                        // Colour fades advance during drawing, by DeltaTime, once for each time
                        // this loop runs.
                        number.UpdateColours(DeltaTime, wrongnumberfadeoutspeed);
                    }

                    foreach (LinkingLines line in linkinglines)
                    {
                        if (!line.active)
                        {
                            continue;
                        }
                    }

                    foreach (ChainIcons chain in chainicons)
                    {
                        chain.Draw(PointBlendBatch, this, NewFont, ScreenResolution, inverted, ColourInversion);
                    }

                    foreach (ScoreNumbers score in scorenumbers)
                    {
                        score.draw(blendbatch, this, NumericTileSheet);
                    }

                    foreach (DNAScore_Flash date in dnascoreflash)
                    {
                        date.draw(blendbatch, this);
                    }

                    if (survivalmode == false)
                    {
                        foreach (DNAScore date in dnascore)
                        {
                        }
                    }

                    // The pause icon is two 5-by-13 bars and shows only during active play with
                    // the pause menu closed.
                    if (pausemenuactive == false && LevelActiveWonOrFailed == Gamestates.NoLevelActive)
                    {
                        // 'Pause' button
                        blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(770, 10)), WhitePixelRectangle, new Color(200, 200, 200), 0, Vector2.Zero, Reposition(new Vector2(5, 13)), SpriteEffects.None, 0);
                        blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(780, 10)), WhitePixelRectangle, new Color(200, 200, 200), 0, Vector2.Zero, Reposition(new Vector2(5, 13)), SpriteEffects.None, 0);
                    }
                }

                // The score is truncated to an integer before it is shown.
                int TempScore = (int)CurrentScore;
                ScoreString = TempScore.ToString();
                if (survivalmode)
                {
                    // Font scale ends up as 1.2, or 1.6 on MiniPhone, after the 0.8 reduction.
                    float fontScale = 1.5f;
                    if (MiniPhone)
                    {
                        fontScale = 2f;
                    }
                    fontScale *= 0.8f;
                    // The label moves further left as the score gains digits, because the score
                    // itself is right-aligned at x = 750: 590 below 100000, 570 below 10000000,
                    // and 520 otherwise.
                    if (TempScore < 100000)
                    {
                        this.DrawTextWithDropShadow(Localize(Localization.StringID.NuRS25), Rescale(fontScale, false), Reposition(new Vector2(590, 7)), Color.White, 1, NewFont, PointBlendBatch, Vector2.One, false, false);
                    }
                    else if (TempScore < 10000000)
                    {
                        this.DrawTextWithDropShadow(Localize(Localization.StringID.NuRS25), Rescale(fontScale, false), Reposition(new Vector2(570, 7)), Color.White, 1, NewFont, PointBlendBatch, Vector2.One, false, false);
                    }
                    else
                    {
                        this.DrawTextWithDropShadow(Localize(Localization.StringID.NuRS25), Rescale(fontScale, false), Reposition(new Vector2(520, 7)), Color.White, 1, NewFont, PointBlendBatch, Vector2.One, false, false);
                    }
                    // LevelScores is a flat array with 40 slots per world. The previous best shows
                    // only when the current score is at or below it and within 10000 of it. For
                    // example, a best of 50000 and a current score of 45000 show it. Once the best
                    // is exceeded, a different localized line is shown instead.
                    if (LevelScores[ActiveLevel + CurrentWorld * 40].Score - TempScore < 10000 && LevelScores[ActiveLevel + CurrentWorld * 40].Score >= TempScore)
                    {
                        float alpha = 1;
                        // With the platform localization flag set, the text comes from
                        // Localization.GetText with an English fallback. Otherwise it goes through
                        // Localize.
                        if (FlagSettings.Platform_UsingLocalizedText)
                        {
                            this.DrawTextWithDropShadow(Localization.Localization.GetText("Previous Best: ", (int)Engine.Localization.StringID.Results_PreviousBest) + LevelScores[ActiveLevel + CurrentWorld * 40].Score, Rescale(fontScale * 0.7f, false), Reposition(new Vector2(750, 40)), Color.YellowGreen, alpha, NewFont, pointSpriteBatch, Vector2.One, false, true);
                        }

                        else
                        {
                            this.DrawTextWithDropShadow(Localize(Localization.StringID.ResultsPreviousBest) + LevelScores[ActiveLevel + CurrentWorld * 40].Score, Rescale(fontScale * 0.7f, false), Reposition(new Vector2(750, 40)), Color.YellowGreen, alpha, NewFont, pointSpriteBatch, Vector2.One, false, true);
                        }
                    }
                    else if (LevelScores[ActiveLevel + CurrentWorld * 40].Score < TempScore)
                    {
                        this.DrawTextWithDropShadow(Localize(Localization.StringID.NuRS27), Rescale(fontScale * 0.7f), Reposition(new Vector2(750, 40)), Color.YellowGreen, 1, NewFont, pointSpriteBatch, Vector2.One, false, true);
                    }
                    // Right-aligns the score. Only the measured width is kept (Y is zeroed),
                    // scaled, and subtracted from the anchor at x = 750.
                    Vector2 MeasureScore = NewFont.MeasureString(TempScore.ToString());
                    MeasureScore.Y = 0;
                    this.PointBlendBatch.DrawString(NewFont, TempScore.ToString(), Reposition(new Vector2(750, 7)) - MeasureScore * Rescale(fontScale, false), Color.White * 1, 0f, new Vector2(0, 0), Rescale(fontScale), SpriteEffects.None, 0);
                }

                foreach (Cascade cascade in cascade)
                {
                    cascade.draw(blendbatch, this, CircleWidth, CircleRect);
                }

                foreach (LevelCompleteFontText fonttext in levelcompletefonttext)
                {
                    fonttext.Draw(PointBlendBatch, NewFont, this);
                }
            }

            // DNA balls and the current rank are shown only during active play, outside survival
            // mode and debug mode.
            if (LevelActiveWonOrFailed == Gamestates.NoLevelActive && !survivalmode && !DebugMode)
            {
                foreach (DNAMenuBalls balls in IngameBalls)
                {
                    balls.DrawDNABalls(blendbatch, new Vector2(DNABallsPos, 18), NumericTileSheet, this, DNAGrowth.Y, 0, WorldNames, NewFont, PointBlendBatch, ScreenResolution, 0.15f, true, perfectScoreAttained);
                }

                // Rank brightness runs from 0.3 to 1.0 with rank progression, plus
                // VolatileRankAlpha, clamped. For example, a progression of 0.5 with no alpha
                // gives 0.65 grey.
                float ranktextfade = 0.3f + 0.7f * CurrentVolatileRankProgression;
                ranktextfade += VolatileRankAlpha;
                ranktextfade = MathHelper.Clamp(ranktextfade, 0, 1);
                this.DrawJustifiedText(CurrentVolatileRank + "", Rescale(1.5f), Reposition(new Vector2(DNABallsPos - 20, 22)), new Color(ranktextfade, ranktextfade, ranktextfade), 0.5f + VolatileRankAlpha * 0.5f, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
            }

            if (pausemenuactive)
            {
                // Reposition(ReferencescreenRes) maps the reference size to exactly
                // ScreenResolution, so the tinted pixel covers the whole screen behind the "Game
                // Paused" text.
                blendbatch.Draw(WhitePixelAlpha, Vector2.Zero, null, new Color(190, 190, 190), 0, new Vector2(0, 0), Reposition(ReferencescreenRes), SpriteEffects.None, 0);
                blendbatch.DrawString(NewFont, Localization.Localization.GetText("Game Paused", (int)Engine.Localization.StringID.GameInfo_Paused), Reposition(new Vector2(200, 200)), Color.Black, 0, new Vector2(0, 0), Rescale(2), SpriteEffects.None, 0);
            }
        }

        public void DrawSplashScreen()
        {
            DrawSpringSplash();
        }

        /// <summary>
        /// Shows tutorial text, passing -10 in place of the active level, until retract is set.
        /// Level effects join once introstate is above 0, at a fixed draw value of 1.
        /// </summary>
        public void DrawIntro()
        {
            if (retract == false)
            {
                foreach (TutorialText text in tutorialtext)
                {
                    text.Draw(-10, PointBlendBatch, NewFont, this, CurrentWorld, language, JapaneseTutorialText, blendbatch, JapaneseActive, levelscomplete, ObbenexRushDisableTutorialValue);
                }
            }

            // Level effects
            if (introstate > 0)
            {
                foreach (Leveleffects effect in leveleffects)
                {
                    effect.Draw(blendbatch, this, 1, PointBlendBatch, pointSpriteBatch, spritebatch, ColourInversion, 1);
                }
            }
        }

        /// <summary>
        /// Inverted-mode version of the numbers part of DrawGameLoop. It draws chain icons and
        /// number frames on pointSpriteBatch, spritebatch and the bop layer, and a darker pause
        /// icon that is also hidden while gamepaused is set.
        /// </summary>
        public void DrawInvertedMode()
        {
            if (inverted)
            {
                foreach (ChainIcons chain in chainicons)
                {
                    chain.Draw(pointSpriteBatch, this, NewFont, ScreenResolution, inverted, ColourInversion);
                }

                foreach (NumberClass number in Numbers)
                {
                    number.DrawNumberFrame
                    (spritebatch, pausemenuactive, this, gamepaused, NewFont, pointSpritebatchbopLayer, CircleRect, Rnd, NearDeathRandom, LevelActiveWonOrFailed, TimeRemainingScale.X, KanjiModeActive, ActiveLevel, CurrentWorld, inverted);

                    number.UpdateColours(DeltaTime, wrongnumberfadeoutspeed);
                }

                foreach (LinkingLines line in linkinglines)
                {
                    if (!line.active)
                    {
                        continue;
                    }
                }

                if (gamepaused == false && pausemenuactive == false)
                {
                    blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(770, 10)), WhitePixelRectangle, new Color(100, 100, 100), 0, Vector2.Zero, Reposition(new Vector2(5, 13)), SpriteEffects.None, 0);
                    blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(780, 10)), WhitePixelRectangle, new Color(100, 100, 100), 0, Vector2.Zero, Reposition(new Vector2(5, 13)), SpriteEffects.None, 0);
                }
            }
        }

        #endregion

        #region Menu and scale functions

        // Adjusts the scaling values for screens wider than the reference ratio
        public void SetUpScreenForIPhone5()
        {
            // On screens whose aspect ratio is 1.5 or more, it narrows the effective width and
            // centres it with ScreenXAddValue. For example, 1920x1080 (ratio about 1.778) gives a
            // width factor of 1 - 0.078, so about 1770.7 wide, and an offset of about 74.7.
            // OffRatioScaleValue becomes 1 - (ratio - 1.45), about 0.672 here.
            ScreenResolutionCalcValue = ScreenResolution;
            OffRatioScaleValue = 1;
            if (ScreenResolutionCalcValue.X / ScreenResolutionCalcValue.Y >= 1.5f)
            {
                OffRatioScaleValue = 1 - ((ScreenResolution.X / ScreenResolution.Y) - 1.45f);
                ScreenResolutionCalcValue = ScreenResolution;
                ScreenResolutionCalcValue.X *= (1 - ((ScreenResolutionCalcValue.X / ScreenResolutionCalcValue.Y) - 1.7f));
                ScreenXAddValue = ScreenResolution.X - ScreenResolutionCalcValue.X;
                ScreenXAddValue *= 0.5f;
            }

            // 0.6 equals 480/800, the height-to-width ratio behind Rescale. A 1080/1920 screen
            // (0.5625) gives a reduction of 0.9375 and an upward multiplier of about 1.067. An
            // 800x480 screen leaves both at 1.
            float CurrentPatchThing = 0.6f;
            float ThisDevicePatchThing = ScreenResolution.Y / ScreenResolution.X;

            ScreenRatioReductionMultiplier = ThisDevicePatchThing / CurrentPatchThing;

            ScreenRatioUpwardsMultiplier = CurrentPatchThing / ThisDevicePatchThing;

            // The reduction multiplier can only shrink and the upward multiplier can only grow, so
            // screens taller than the reference leave sizes unchanged.
            ScreenRatioReductionMultiplier = Math.Min(ScreenRatioReductionMultiplier, 1);
            ScreenRatioUpwardsMultiplier = Math.Max(ScreenRatioUpwardsMultiplier, 1);
        }

        /// <summary>
        /// Convenience overloads that default to no origin, no scale and no horizontal screen
        /// offset.
        /// </summary>
        public Vector2 Reposition(Vector2 Position)
        {
            return Reposition(Position, Vector2.Zero, Vector2.Zero);
        }

        public Vector2 Reposition(Vector2 Position, bool DrawToCorrectRatio)
        {
            return Reposition(Position, Vector2.Zero, Vector2.Zero, DrawToCorrectRatio);
        }

        public Vector2 Reposition(Vector2 Position, Vector2 Origin, Vector2 scale)
        {
            return Reposition(Position, Origin, scale, false);
        }

        /// <summary>
        /// Maps a layout position in proportion from ReferencescreenRes to ScreenResolution. With
        /// UseRefactoredRatio, ScreenXAddValue is added afterwards. When an origin is given, half
        /// of origin times scale is removed before mapping and added back unscaled. For example,
        /// with a reference of (800,480) on a 1600x960 screen, (400,240) with origin (10,10) and
        /// scale (2,2) maps to (790,470).
        /// </summary>
        public Vector2 Reposition(Vector2 Position, Vector2 Origin, Vector2 scale, bool UseRefactoredRatio)
        {
            Vector2 Return = Vector2.Zero;

            if (Origin != Vector2.Zero)
            {
                Position -= (Origin * scale * 0.5f);
            }

            if (UseRefactoredRatio)
            {
                Return = (Position / ReferencescreenRes) * ScreenResolution;
                Return.X += ScreenXAddValue;
            }
            else
            {
                Return = (Position / ReferencescreenRes) * ScreenResolution;
            }

            if (Origin != Vector2.Zero)
            {
                Return += (Origin * scale * 0.5f);
            }

            return Return;
        }

        /// <summary>
        /// Sizes default to width-based scaling with the aspect-ratio reduction applied.
        /// </summary>
        public float Rescale(float scale)
        {
            scale = Rescale(scale, true);
            return scale;
        }

        public float Rescale(float scale, bool ScaleonX)
        {
            scale = Rescale(scale, ScaleonX, true);
            return scale;
        }

        /// <summary>
        /// Width-based scaling divides by 800 and multiplies by the screen width, then optionally
        /// applies ScreenRatioReductionMultiplier. Height-based scaling uses 480 and the screen
        /// height, with no ratio. On a 1920x1080 screen, 2 gives 4.8 × 0.9375 = 4.5 by width and
        /// 4.5 by height.
        /// </summary>
        public float Rescale(float scale, bool ScaleonX, bool UseRatio)
        {
            if (ScaleonX)
            {
                scale = (scale / 800) * ScreenResolution.X;
                if (UseRatio)
                {
                    scale *= ScreenRatioReductionMultiplier;
                }
            }
            else
            {
                scale = (scale / 480) * ScreenResolution.Y;
            }

            return scale;
        }

        /// <summary>
        /// Scales both components by one factor, width/800 or height/480, so the vector keeps its
        /// proportions, unlike Reposition. For example, (100,50) on a 1600-wide screen becomes
        /// (200,100).
        /// </summary>
        public Vector2 VectorScaleUniform(Vector2 Position, bool ScaleonX = true)
        {
            Vector2 Return = Vector2.Zero;
            if (ScaleonX)
            {
                Return = (Position / new Vector2(800, 800)) * new Vector2(ScreenResolution.X, ScreenResolution.X);
            }
            else
            {
                Return = (Position / new Vector2(480, 480)) * new Vector2(ScreenResolution.Y, ScreenResolution.Y);
            }

            return Return;
        }

        /// <summary>
        /// Draws nothing once modestart is set. Otherwise it draws the level effects, each active
        /// logo letter in its own colour, the trial prompt and the level names.
        /// </summary>
        public void DrawMenu()
        {
            if (!modestart)
            {
                foreach (Leveleffects effect in leveleffects)
                {
                    effect.Draw(blendbatch, this, 1, PointBlendBatch, pointSpriteBatch, spritebatch, ColourInversion, EffectsDrawValue);
                }

                foreach (LogoLetters letter in logoletters)
                {
                    if (letter.active)
                    {
                        blendbatch.DrawString(Intellivision, letter.String, Reposition(letter.location), new Color((int)letter.red, (int)letter.green, (int)letter.blue), 0, new Vector2(0, 0), Rescale(1), SpriteEffects.None, 0);
                    }
                }

                if (TrialMode)
                {
                    // The trial prompt flashes: white while TrialFlashTimer is above 1.9, grey
                    // otherwise.
                    if (TrialFlashTimer > 1.9f)
                    {
                        blendbatch.DrawString(Intellivision, "BUY GAME", Reposition(new Vector2(535, 20)), Color.White, 0, new Vector2(0, 0), Rescale(1), SpriteEffects.None, 0);
                    }
                    else
                    {
                        blendbatch.DrawString(Intellivision, "BUY GAME", Reposition(new Vector2(535, 20)), Color.Gray, 0, new Vector2(0, 0), Rescale(1), SpriteEffects.None, 0);
                    }
                }

                foreach (LevelNames level in levelnames)
                {
                    level.draw
                    (blendbatch, ScoreFont, levelsunlocked, helixempty, helixlvl1, helixlvl2, helixlvl3, levelstats, AllRanksComplete, TrialMode, this);
                }
            }
        }

        /// <summary>
        /// Builds a zoom factor from the menu scroll origin. It starts at 1 + Y × 0.01, and when X
        /// exceeds 255 it uses 1 + X × 0.006 instead. For example, Y = 50 gives 1.5, and X = 300
        /// gives 2.8. A Y of -300 gives -2, which becomes 2 after the absolute value is taken.
        /// </summary>
        public float GetMenuScaleModifier()
        {
            float ScaleModifierForYScroll = 1 + (MenuOrigin.Y * 0.01f);
            if ((1 + (MenuOrigin.X * 0.006f) > 1))
            {
                if (MenuOrigin.X > 255)
                {
                    ScaleModifierForYScroll = 1 + (MenuOrigin.X * 0.006f);
                }
            }

            // Values between -1 and 1 become 1, and the absolute value is taken next, so the
            // result is always at least 1 before the ObbenexRush formula.
            if (ScaleModifierForYScroll > -1 && ScaleModifierForYScroll < 1)
            {
                ScaleModifierForYScroll = 1;
            }

            ScaleModifierForYScroll = MathHelper.Max(ScaleModifierForYScroll, -ScaleModifierForYScroll);
            if (ObbenexRush)
            {
                // In ObbenexRush mode the result is rebuilt as 3 + 0.15 × MenuZoom.X + 0.2 × the
                // previous value. For example, MenuZoom.X = 0 and 1.5 give 3.3.
                ScaleModifierForYScroll = ((3 + MenuZoom.X * 0.15f) * 1) + ((0.2f) * ScaleModifierForYScroll);
            }
            return ScaleModifierForYScroll;
        }

        /// <summary>
        /// Draws every level effect with the menu zoom factor, recomputed for each effect, and the
        /// current EffectsDrawValue. When that value is exactly 1, 0.9 is passed instead.
        /// </summary>
        public void DrawLevelEffects()
        {
            foreach (Leveleffects effect in leveleffects)
            {
                float speedadjustment = 1f;
                if (EffectsDrawValue == 1)
                {
                    speedadjustment = 0.9f;
                }
                effect.Draw(blendbatch, this, GetMenuScaleModifier(), PointBlendBatch, pointSpriteBatch, spritebatch, ColourInversion, EffectsDrawValue * speedadjustment);
            }
        }

        #endregion
    }
}
