/*
 * Draws the end-of-level results overlay, hands control back to the level-select balls, and grades
 * a level score into a rank from 0 to 3. DrawNewResultsScreen chooses between the rush results and
 * DrawNewResultsText. DrawNewResultsText fades everything in from FreezeZoom, so the overlay is
 * invisible while FreezeZoom is 1 and reaches full strength at 2. ExitToDNABalls reverses that by
 * aiming ResultsTargetAlpha at 0 and FreezeZoomTargetValue at 1, then refreshes each menu ball's
 * lock state, rank and colours from LevelScores. GetRank reads the same LevelScores table, indexed
 * as world times 40 plus level, and compares it with the perfectscore held in levelstats.
 */
using System.Linq;
using ObtaTix.ContollerNavigation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using ObtaTix.Player_Dir;
using ObtaTix.Engine.Localization;


namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Starts the move from the results overlay back to the ball menu. It only sets target
        /// values and a blend speed; nothing here changes FreezeZoom or any drawn alpha directly.
        /// </summary>
        public void ExitToDNABalls()
        {
            // The scroll to a newly unlocked ball is skipped on the last level of a world. With 10
            // levels in the world, ActiveLevel 9 fails the test 9 < 9, while ActiveLevel 4 passes.
            if (ActiveLevel < NumberofLevelsPerworld[CurrentWorld] - 1)
            {
                if (NewLevelUnlockedThisTime)
                {
                    // Both conditions must hold. The ball row is set to the last unlocked level
                    // with auto-scroll on, and TapLocation.X is parked at -1000, well outside the
                    // layout coordinates used in this file, which run from about 3 to 790.
                    SetBallsToLastUnlocked();
                    BalssAutoScroll = true;
                    TapLocation.X = -1000;
                }
            }
            // The zoom target of 1 is the FreezeZoom value at which DrawNewResultsText computes
            // ThisAlpha as 0, so reaching it hides the overlay.
            ResultsTargetAlpha = 0;
            FreezeZoomTargetValue = 1;
            freezezoomblendspeed = 0.3f;
            // Every ball is refreshed, not only a newly unlocked one, so ranks on the menu reflect
            // the current LevelScores. GetFloatWorldColours writes the CurrentWorld colour
            // straight into each ball's target fields by ref.
            foreach (DNAMenuBalls d in menuballs)
            {
                d.CheckBallLockageAndRank(this, LevelScores, CurrentWorld);
                d.SetUnlockAlpha(false);
                GetFloatWorldColours(ref d.fTargetRed, ref d.fTargetGreen, ref d.fTargetBlue, CurrentWorld);
                // Only unselected balls get SetAlpha with their own fTargetAlpha; the selected
                // ball keeps the alpha it already had.
                if (!d.selected)
                {
                    d.SetAlpha(false, 2, 0, d.fTargetAlpha);
                }
            }
        }

        /// <summary>
        /// Returns 3 when the percentage of perfectscore reaches 100, 2 when it reaches
        /// Rank2THresholdPercent, 1 for any other positive score, and 0 otherwise. With
        /// TestWithScore false, the stored score at LevelScores[ThisWorld * 40 + Level] is graded
        /// and ThisScore is ignored. With it true, ThisScore is graded instead, so a score can be
        /// ranked without storing it first.
        /// </summary>
        public int GetRank(int ThisWorld, int Level, int ThisScore, bool TestWithScore = false)
        {
            int ThisRank = 0;
            float ThisPercent = 0;
            {
                // If no entry matches, or the matching perfectscore is 0, ThisPercent stays 0, so
                // the result falls through to the nonzero-score test and gives 1 or 0.
                foreach (LevelStats l in levelstats)
                {
                    // If levelstats holds several entries for the same world and level, the loop
                    // does not stop: the last one with a nonzero perfectscore decides the
                    // percentage.
                    if (l.Level == Level && l.World == ThisWorld && l.perfectscore != 0)
                    {
                        if (!TestWithScore)
                        {
                            // The int cast truncates before the comparisons, so 999 out of 1000
                            // gives 99.9, kept as 99, and misses rank 3. For world 2, level 5, the
                            // score is read from index 2 * 40 + 5 = 85.
                            ThisPercent = (int)(100.0f * ((float)LevelScores[(ThisWorld * 40 + Level)].Score / l.perfectscore));
                        }
                        else
                        {
                            ThisPercent = (int)(100.0f * ((float)ThisScore / l.perfectscore));
                        }
                    }
                }
            }

            // A score above perfectscore yields more than 100 and still grades as 3. For 750 out
            // of 1000 the percentage is 75; that gives 2 only if Rank2THresholdPercent is 75 or
            // less, and 1 otherwise because the score is positive.
            if (ThisPercent >= 100)
            {
                ThisRank = 3;
            }
            else if (ThisPercent >= Rank2THresholdPercent)
            {
                ThisRank = 2;
            }
            else if ((TestWithScore ? ThisScore : (LevelScores[(ThisWorld * 40 + Level)]).Score) > 0)
            {
                ThisRank = 1;
            }
            else
            {
                ThisRank = 0;
            }
            return ThisRank;
        }

        /// <summary>
        /// Rush mode replaces the normal results entirely; the early return keeps
        /// DrawNewResultsText from drawing over the rush results.
        /// </summary>
        public void DrawNewResultsScreen()
        {
            if (ObbenexRush)
            {
                DrawRushResults();
                return;
            }
            DrawNewResultsText();
        }


        /// <summary>
        /// Draws the normal results overlay in layers: the NEXT button and label, then the outcome
        /// block, then, on a lost level, the RETRY and SHOP buttons with hints. Positions are given
        /// in a layout space passed through Reposition, sizes go through Rescale, and every alpha
        /// is scaled by ThisAlpha so the whole screen fades in with FreezeZoom.
        /// </summary>
        public void DrawNewResultsText()
        {
            // FreezeZoom 1 gives 0, 1.5 gives 0.5 and 2 gives 1. The value is not clamped here, so
            // the NEXT button and label rely on FreezeZoom and resultsAlpha staying in range,
            // while the retry section below clamps its own product.
            float ThisAlpha = FreezeZoom - 1;
            bool ShowContWB = false;
            Vector2 ControllerWBExtra = Vector2.Zero;
            // RetrySelection chooses which button carries the controller highlight: 2 for NEXT, 1
            // for RETRY and 0 for SHOP. The highlight is shown only while the player is using a
            // controller.
            if (Obbenex_Player.IsUsingController && controllermatrix.RetrySelection == 2)
            {
                ControllerWBExtra = new Vector2(5, 2.5f);
                ShowContWB = true;
            }
            // French gets a wider NEXT button, 70 rather than 50 in scale, centred further left at
            // 690 instead of 730.
            if (language == Engine.Localization.Language.French)
            {
                if (ShowContWB)
                {
                    // The highlight is drawn first so the button face covers it. The 2x2 pixel
                    // uses origin (1,1), its centre, so scale is half the drawn size: the 70 by 15
                    // button spans y 450 to 480 around 465. The 75 by 17.5 highlight, centred at
                    // 462, spans 444.5 to 479.5, so it shows as a band above the button and 5
                    // units at each side.
                    PointBlendBatch.Draw(NumericTileSheet,
                    Reposition(new Vector2(690, 462)),
                    new Rectangle?(WhitePixel2x2Rectangle),
                    FlagSettings.ResultsControolerCOlor * ThisAlpha * resultsAlpha, 0f, Vector2.One,
                    Reposition(new Vector2(70, 15) + ControllerWBExtra), SpriteEffects.None, 0f);
                }
                PointBlendBatch.Draw(NumericTileSheet,
                    Reposition(new Vector2(690, 465)),
                    new Rectangle?(WhitePixel2x2Rectangle),
                    BaseButtonColor * ThisAlpha * resultsAlpha, 0f, Vector2.One,
                    Reposition(new Vector2(70, 15)), SpriteEffects.None, 0f);
            }
            else
            {
                if (ShowContWB)
                {
                    PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(730, 462)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        FlagSettings.ResultsControolerCOlor * ThisAlpha * resultsAlpha, 0f, Vector2.One,
                        Reposition(new Vector2(50, 15) + ControllerWBExtra), SpriteEffects.None, 0f);
                }
                PointBlendBatch.Draw(NumericTileSheet,
                    Reposition(new Vector2(730, 465)),
                    new Rectangle?(WhitePixel2x2Rectangle),
                    BaseButtonColor * ThisAlpha * resultsAlpha, 0f, Vector2.One,
                    Reposition(new Vector2(50, 15)), SpriteEffects.None, 0f);
            }
            // Two text sources are used: Localization.GetText with a literal key and a StringID
            // when Platform_UsingLocalizedText is set, otherwise Localize. The French text scale
            // also differs between them, 2 with GetText against 1.4 with Localize.
            if (FlagSettings.Platform_UsingLocalizedText)
            {
                if (language == Engine.Localization.Language.French)
                {
                    DrawJustifiedText(Engine.Localization.Localization.GetText("NEXT", (int)StringID.Button_Next), Rescale(2),
                        Reposition(new Vector2(690, 465)),
                        Color.White, 0.8f * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
                else
                {
                    DrawJustifiedText(Engine.Localization.Localization.GetText("NEXT", (int)StringID.Button_Next), Rescale(2),
                        Reposition(new Vector2(730, 465)),
                        Color.White, 0.8f * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
            }
            else
            {
                if (language == Engine.Localization.Language.French)
                {
                    DrawJustifiedText(Localize(StringID.Next), Rescale(1.4f),
                        Reposition(new Vector2(730, 465)),
                        Color.White, 0.8f * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
                else
                {
                    DrawJustifiedText(Localize(StringID.Next), Rescale(2),
                        Reposition(new Vector2(730, 465)),
                        Color.White, 0.8f * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
            }
            // curPos places the animated knowledge value to the right of the coin and the '='
            // sign; newPos puts the caption above them at y 130.
            Vector2 curPos = new Vector2(430, 170);
            Vector2 newPos = new Vector2(400, 130);
            // New knowledge shows the coin total and bonus lines, but only while
            // ResultsScreenState is 0; in any other state this block draws nothing. Without new
            // knowledge, a time-attack run that was not lost shows the bonus lines alone, and
            // every other case shows the failure heading.
            if (NewKnowedgeEarned)
            {
                if (ResultsScreenState == 0)
                {
                    // The coin size follows CoinScaleMultiplier, and its colour uses ThisAlpha
                    // without resultsAlpha, unlike the text drawn beside it.
                    blendbatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(310, 150)),
                        new Rectangle?(CoinRectangle),
                        new Color(1f, 1f, 1f) * ThisAlpha, 0f, new Vector2(0, 0),
                        Rescale((5f * CoinScaleMultiplier)), SpriteEffects.None, 0f);
                    DrawJustifiedText("=", Rescale(2.3f), Reposition(new Vector2(365, 168)),
                        Color.White, 0.8f * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawUpdatingKnowledgeValue(curPos, ThisAlpha);
                    if (FlagSettings.Platform_UsingLocalizedText)
                    {
                        DrawJustifiedText(Engine.Localization.Localization.GetText("NEW KNOWLEDGE EARNED", (int)StringID.Results_NewK), Rescale(1),
                            Reposition(newPos),
                            Color.White, 1 * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    else
                    {
                        DrawJustifiedText(Localize(StringID.ResultsNewK), Rescale(1),
                            Reposition(newPos),
                            Color.White, 1 * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    DrawKnowledgeBonusStrings(ThisAlpha);
                }
            }
            else
            {
                if (TimeAttack && LevelActiveWonOrFailed != Gamestates.LevelLostVictory)
                {
                    DrawKnowledgeBonusStrings(ThisAlpha);
                }
                else
                {
                    if (FlagSettings.Platform_UsingLocalizedText)
                    {
                        DrawJustifiedText(Engine.Localization.Localization.GetText("TIME UP", (int)StringID.Results_Failed), Rescale(1.8f), Reposition(new Vector2(400, 130)),
                        Color.White, 0.8f * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    else
                    {
                        DrawJustifiedText(Localize(StringID.ResultsFailed), Rescale(1.8f), Reposition(new Vector2(400, 130)),
                        Color.White, 0.8f * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }

                    // The rounds-remaining line is omitted in time attack.
                    if (!TimeAttack)
                    {
                        DrawJustifiedText(RoundsRemainingString, Rescale(1.2f), Reposition(new Vector2(400, 160)),
                    Color.White, 0.8f * ThisAlpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                }
            }
            // Retry and shop controls appear only on a lost level, and only once FreezeZoom has
            // moved past 1.
            if (LevelActiveWonOrFailed == Gamestates.LevelLostVictory && FreezeZoom > 1)
            {
                float fAddedButtonAlpha = 1;
                // Below 2, the buttons get an extra ramp that is 0 at FreezeZoom 1.75 and 1 at 2.
                // At 1.9 the ramp is 0.6, and with ThisAlpha 0.9 the product is 0.54. Below 1.75
                // the ramp turns negative (-1 at 1.5), so the clamp to [0, 1] on every use keeps
                // the buttons hidden until 1.75.
                if (FreezeZoom < 2)
                {
                    fAddedButtonAlpha *= 4 * (FreezeZoom - 1.75f);
                }
                Vector2 ConWb = Vector2.Zero;
                bool ShowContWb = false;
                if (Obbenex_Player.IsUsingController && controllermatrix.RetrySelection == 1)
                {
                    ShowContWb = true;
                    ConWb = new Vector2(5, 5);
                }
                // Each button is stacked in draw order: the optional highlight, a dark 30,30,30
                // backing, then a BaseButtonColor face. Origin (0,1) is the left edge at
                // mid-height of the pixel, so x is the left edge. In French the backing spans 499
                // to 787 and the face 504 to 781, leaving a dark frame. ExtraorSelectedButton
                // enlarges all three RETRY layers alike.
                if (language == Engine.Localization.Language.French)
                {
                    if (ShowContWb)
                    {
                        PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(496, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        FlagSettings.ResultsControolerCOlor * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(144, 23) + ConWb + ExtraorSelectedButton), SpriteEffects.None, 0f);
                    }
                    PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(499, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        new Color(30, 30, 30) * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(144, 23) + ExtraorSelectedButton), SpriteEffects.None, 0f);
                    PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(504, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        BaseButtonColor * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(138.5f, 18) + ExtraorSelectedButton), SpriteEffects.None, 0f);
                }
                else
                {
                    // Outside French, RETRY sits further right at 540, with a 122-wide backing and
                    // a 116.5-wide face.
                    if (ShowContWb)
                    {
                        PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(540, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        FlagSettings.ResultsControolerCOlor * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(122, 23) + ConWb + ExtraorSelectedButton), SpriteEffects.None, 0f);
                    }
                    PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(543, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        new Color(30, 30, 30) * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(122, 23) + ExtraorSelectedButton), SpriteEffects.None, 0f);
                    PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(548, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        BaseButtonColor * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(116.5f, 18) + ExtraorSelectedButton), SpriteEffects.None, 0f);
                }
                // The RETRY label uses the drop-shadow drawer, starting a few units inside the
                // button's left edge at the same mid-height of 263.
                if (FlagSettings.Platform_UsingLocalizedText)
                {
                    if (language == Engine.Localization.Language.French)
                    {
                        DrawVerticalCentredTextWithDropShadow(Engine.Localization.Localization.GetText("RETRY", (int)StringID.Button_Retry), Rescale(3),
                        Reposition(new Vector2(506, 263)),
                        Color.White, 0.8f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, false);
                    }
                    else
                    {
                        DrawVerticalCentredTextWithDropShadow(Engine.Localization.Localization.GetText("RETRY", (int)StringID.Button_Retry), Rescale(3),
                        Reposition(new Vector2(550, 263)),
                        Color.White, 0.8f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, false);
                    }
                }
                else
                {
                    if (language == Engine.Localization.Language.French)
                    {
                        DrawVerticalCentredTextWithDropShadow(Localize(StringID.Retry), Rescale(2.2f),
                        Reposition(new Vector2(550, 263)),
                        Color.White, 0.8f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, false);
                    }
                    else
                    {
                        DrawVerticalCentredTextWithDropShadow(Localize(StringID.Retry), Rescale(3.5f),
                        Reposition(new Vector2(550, 263)),
                        Color.White, 0.8f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, false);
                    }
                }
                // The SHOP button, the shop hint and the level hints are left out in time attack.
                // SHOP takes its highlight from RetrySelection 0 and, unlike RETRY, does not add
                // ExtraorSelectedButton to its sizes.
                if (!TimeAttack)
                {
                    Vector2 ConWbBUy = Vector2.Zero;
                    bool ShowContWbBuy = false;
                    if (Obbenex_Player.IsUsingController && controllermatrix.RetrySelection == 0)
                    {
                        ShowContWbBuy = true;
                        ConWbBUy = new Vector2(5, 5);
                    }

                    if (language == Engine.Localization.Language.French)
                    {
                        if (ShowContWbBuy)
                        {
                            PointBlendBatch.Draw(NumericTileSheet,
                            Reposition(new Vector2(3, 263)),
                            new Rectangle?(WhitePixel2x2Rectangle),
                            FlagSettings.ResultsControolerCOlor * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                            Reposition(new Vector2(144, 23) + ConWbBUy), SpriteEffects.None, 0f);
                        }
                        PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(8, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        new Color(30, 30, 30) * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(144, 23)), SpriteEffects.None, 0f);
                        PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(13, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        BaseButtonColor * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(138.5f, 18)), SpriteEffects.None, 0f);
                    }
                    else
                    {
                        if (ShowContWbBuy)
                        {
                            PointBlendBatch.Draw(NumericTileSheet,
                            Reposition(new Vector2(3, 263)),
                            new Rectangle?(WhitePixel2x2Rectangle),
                            FlagSettings.ResultsControolerCOlor * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                            Reposition(new Vector2(122, 23) + ConWbBUy), SpriteEffects.None, 0f);
                        }
                        PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(8, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        new Color(30, 30, 30) * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(122, 23)), SpriteEffects.None, 0f);
                        PointBlendBatch.Draw(NumericTileSheet,
                        Reposition(new Vector2(13, 263)),
                        new Rectangle?(WhitePixel2x2Rectangle),
                        BaseButtonColor * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), 0f, new Vector2(0, 1),
                        Reposition(new Vector2(116.5f, 18)), SpriteEffects.None, 0f);
                    }
                    // The shop label gets a '-' prepended in both text paths. French and
                    // non-French differ only on the Localize path, which scales 2.5 against 3.5.
                    if (FlagSettings.Platform_UsingLocalizedText)
                    {
                        if (language == Engine.Localization.Language.French)
                        {
                            DrawVerticalCentredTextWithDropShadow("-" + Engine.Localization.Localization.GetText("SHOP", (int)StringID.Button_Shop), Rescale(3),
                        Reposition(new Vector2(15, 263)),
                        Color.White, 0.8f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, false);
                        }
                        else
                        {
                            DrawVerticalCentredTextWithDropShadow("-" + Engine.Localization.Localization.GetText("SHOP", (int)StringID.Button_Shop), Rescale(3),
                        Reposition(new Vector2(15, 263)),
                        Color.White, 0.8f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, false);
                        }

                        DrawJustifiedText(Engine.Localization.Localization.GetText("Stuck? Buying items in the shop can help.", (int)StringID.Rounds_ShopInfo), Rescale(1.2f), Reposition(new Vector2(400, 200)),
                        Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    else
                    {
                        if (language == Engine.Localization.Language.French)
                        {
                            DrawVerticalCentredTextWithDropShadow("-" + Localize(StringID.MissionInfoShop), Rescale(2.5f),
                        Reposition(new Vector2(15, 263)),
                        Color.White, 0.8f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, false);
                        }
                        else
                        {
                            DrawVerticalCentredTextWithDropShadow("-" + Localize(StringID.MissionInfoShop), Rescale(3.5f),
                        Reposition(new Vector2(15, 263)),
                        Color.White, 0.8f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, false);
                        }

                        DrawJustifiedText(Localize(StringID.RoundsRemainingShop), Rescale(1.2f), Reposition(new Vector2(400, 200)),
                        Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    // Level hints come from the levelstats entry for the active level and world,
                    // and are skipped in world 0. A TimePenalty larger than timeremaining gets the
                    // penalty hint; otherwise a level with any NumberofFours gets the tapping
                    // hint; if neither holds, no hint is drawn. A second matching entry would draw
                    // over the first.
                    foreach (LevelStats l in levelstats)
                    {
                        if (l.Level == ActiveLevel && l.World == CurrentWorld && CurrentWorld != 0)
                        {
                            if (l.TimePenalty > l.timeremaining)
                            {
                                if (FlagSettings.Platform_UsingLocalizedText)
                                {
                                    // The text is split on '~' into tutStrings, a member rather
                                    // than a local, so it is overwritten on every frame this runs.
                                    // The lines read here assume at least two parts, and a third
                                    // in French.
                                    tutStrings = BreakTextByTilde.getStringBrokeByTilde(Engine.Localization.Localization.GetText("Hint - In levels like this one, you have to take extra care.~You can't make even a single mistake, so concentrate and take your time!", (int)StringID.Level_TimePenalty));
                                    string Line1 = tutStrings[0];
                                    string Line2 = tutStrings[1];
                                    DrawJustifiedText(Line1, Rescale(1.2f), Reposition(new Vector2(400, 330)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                    DrawJustifiedText(Line2, Rescale(1.2f), Reposition(new Vector2(400, 350)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                    if (language == Engine.Localization.Language.French)
                                    {
                                        string Line3 = tutStrings[2];
                                        DrawJustifiedText(Line3, Rescale(1.2f), Reposition(new Vector2(400, 370)),
                                        Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                    }
                                }
                                else
                                {
                                    DrawJustifiedText(Localize(StringID.Fg17), Rescale(1.2f), Reposition(new Vector2(400, 330)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                    DrawJustifiedText(Localize(StringID.Fg18), Rescale(1.2f), Reposition(new Vector2(400, 350)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                }

                            }
                            else if (l.NumberofFours > 0)
                            {
                                if (FlagSettings.Platform_UsingLocalizedText)
                                {
                                    // This hint reads three parts in every language and draws them
                                    // at y 330, 350 and 370, 20 units apart.
                                    tutStrings = BreakTextByTilde.getStringBrokeByTilde(Engine.Localization.Localization.GetText("Hint: When tapping large numbers~wait to see if smaller ones appear~from underneath before carrying on.", (int)StringID.Level_Tutorial05));
                                    string Line1 = tutStrings[0];
                                    string Line2 = tutStrings[1];
                                    string Line3 = tutStrings[2];
                                    DrawJustifiedText(Line1, Rescale(1.2f), Reposition(new Vector2(400, 330)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                    DrawJustifiedText(Line2, Rescale(1.2f), Reposition(new Vector2(400, 350)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                    DrawJustifiedText(Line3, Rescale(1.2f), Reposition(new Vector2(400, 370)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                }
                                else
                                {
                                    DrawJustifiedText(Localize(StringID.Tutorial09), Rescale(1.2f), Reposition(new Vector2(400, 330)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                    DrawJustifiedText(Localize(StringID.Tutorial10), Rescale(1.2f), Reposition(new Vector2(400, 350)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                    DrawJustifiedText(Localize(StringID.Tutorial10b), Rescale(1.2f), Reposition(new Vector2(400, 370)),
                                Color.White, 0.5f * MathHelper.Clamp(ThisAlpha * fAddedButtonAlpha, 0, 1), NewFont, PointBlendBatch, ScreenResolution, false, true);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
