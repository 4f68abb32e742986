/*
 * Draws the animated readout and text lines on the results screen, and builds and handles the
 * options menu buttons. DrawUpdatingKnowledgeValue and DrawKnowledgeBonusStrings both use
 * ResultsscreenTimer to pick what to show, so the counted-up number and its labels appear in step.
 * The first method also sets up ResultsTextColour entries that the second reads when it draws.
 * SetUpNewOptions fills the parallel OptionButtonNames and OptionButtonPositions arrays, both
 * sized by BTNcount. UpdateNewOptions tests a tap or a controller confirm against those positions
 * and passes the matched index to UpdateButtonActions, which changes a setting, moves the menu or
 * deletes save data, then refreshes the button strings.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Spring.Comms;
using ObtaTix.Engine.Localization;
using Localization = ObtaTix.Engine.Localization;
using ObtaTix.ContollerNavigation;
using SEngine;

#endregion // Using Statements
namespace ObtaTix
{
  public partial class Game1
  {
    /// <summary>
    /// Animates the knowledge number in stages set by ResultsscreenTimer: the plain NewRank before
    /// 1.5, a count-up to NewRank * TimesPlayedMultiplier until 2.5, a hold until 3, an optional
    /// bonus count-up until 4, and finally Knowledgeearned.
    /// </summary>
    public void DrawUpdatingKnowledgeValue(Vector2 NewKnowledgePosition, float AdjustedMenuALpha)
    {
        // During the first second, colour entry 3 gets one of two setups depending on
        // NewHighScoreAttained. DrawKnowledgeBonusStrings uses entry 3 for its previous-best and
        // previous-time lines.
        if (ResultsscreenTimer < 1)
        {
            if (NewHighScoreAttained)
            {  ResultsTextColour[3].SetColours(false,0.9f, 1f, 1f, 1f, 0.2f, 0.2f, 0.2f); }
            else
            { ResultsTextColour[3].SetColours(false,0.9f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f); }
        }
        // First stage: draws the raw rank in white and sets up colour entry 1, which colours the
        // play-multiplier label once the timer passes 1.5.
        if (ResultsscreenTimer < 1.5f)
        { DrawJustifiedText(NewRank + "", Rescale(3), Reposition(NewKnowledgePosition), Color.White, 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true); ResultsTextColour[1].SetColours(false,0.9f, 1f, 1f, 1f, 0.2f, 0.2f, 0.2f); }
        else if (ResultsscreenTimer < 2.5f)
        {
            ResultsTextColour[0].SetColours(true,0.3f, 1f, 1f, 1f, 0.3f, 1f, 0.3f);
            // Count-up from 0 to the full product over one second, truncated to an int. With
            // NewRank 5 and multiplier 100 at timer 2.0, this is 5 * (100 * 0.5) = 250, and it
            // reaches 500 at 2.5.
            DrawJustifiedText((int)(NewRank * (TimesPlayedMultiplier * (ResultsscreenTimer - 1.5f))) + "", Rescale(3), Reposition(NewKnowledgePosition), Color.White, 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, false);
        }
        else if (ResultsscreenTimer < 3f)
        {
            // Holds the full product for half a second, coloured by entry 0 as set up in the
            // previous stage, and sets up colour entry 2.
            DrawJustifiedText((NewRank * TimesPlayedMultiplier) + "", Rescale(3), Reposition(NewKnowledgePosition), ResultsTextColour[0].GetColour(), 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false,false);
            ResultsTextColour[2].SetColours(false,0.9f, 1f, 1f, 1f, 0.2f, 0.2f, 0.2f);
        }
        else if ((UnlockedKnowledgeBonus > 0) && (ResultsscreenTimer < 4))
        {
            // basevalue is a shared field that is rewritten on every frame of this stage from the
            // same product shown in the hold stage.
            basevalue = NewRank * TimesPlayedMultiplier;
            ResultsTextColour[0].SetColours(true, 0.2f, 1f, 1f, 1f, 0.3f, 1f, 0.3f);
            // Adds UnlockedKnowledgeBonus * 10 percent over one second. With basevalue 500 and
            // bonus 2 (20 %) at timer 3.5, this is 500 + (int)(5 * 20 * 0.5) = 550, and it reaches
            // 600 at 4. When the bonus is 0, this stage is skipped and the final value shows
            // straight after 3.
            DrawJustifiedText((basevalue + (int)((basevalue / 100f) * (UnlockedKnowledgeBonus * 10) * (ResultsscreenTimer - 3))) + "", Rescale(3), Reposition(NewKnowledgePosition), ResultsTextColour[0].GetColour(), 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
        }
        else
        {
            // Entry 4 colours the bonus multiplier label in DrawKnowledgeBonusStrings. It is only
            // set up once this final stage is reached.
            ResultsTextColour[4].SetColours(true,0.9f, 1f, 1f, 1f, 0.2f, 0.2f, 0.2f);
            // Main Value
            ResultsTextColour[0].SetColours(true, 0.3f, 1f, 1f, 1f, 1f, 1f, 1f);
            // Shows whatever Knowledgeearned holds rather than recomputing the count-up figure, so
            // the two must agree for the animation to end on the right number.
            DrawJustifiedText(Knowledgeearned + "", Rescale(3), Reposition(NewKnowledgePosition), ResultsTextColour[0].GetColour(), 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, false);
        }

    }
    /// <summary>
    /// Draws the text lines around the animated value. Outside TimeAttack these are a rank heading,
    /// the play-multiplier label after 1.5, the bonus label after 3, and the score lines. In
    /// TimeAttack only the best-time lines are drawn.
    /// </summary>
    public void DrawKnowledgeBonusStrings(float AdjustedMenuALpha)
    {
        
        if (!TimeAttack)
        {
            /// RANKING
            if (OldRank < NewRank)
            {
                // When OldRank is below NewRank, the "ranking this time" text is shown; in every
                // other case, equal ranks included, the "new rank earned" text is shown. Both
                // append NewRank.
                if (FlagSettings.Platform_UsingLocalizedText == true)
                    DrawJustifiedText(Localization.Localization.GetText("Your Ranking This Time: ", (int)StringID.Results_Ranking) + NewRank, Rescale(1.8f), Reposition(new Vector2(400, 40)), Color.White, 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                else
                    DrawJustifiedText(Localize(StringID.ResultsRanking) + NewRank, Rescale(1.8f), Reposition(new Vector2(400, 40)), Color.White, 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            }
            else
            {
                if (FlagSettings.Platform_UsingLocalizedText == true)
                    DrawJustifiedText(Localization.Localization.GetText("New Rank Earned: ", (int)StringID.Results_NewRank) + NewRank, Rescale(1.8f), Reposition(new Vector2(400, 40)), Color.White, 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                else
                    DrawJustifiedText(Localize(StringID.ResultsNewRank) + NewRank, Rescale(1.8f), Reposition(new Vector2(400, 40)), Color.White, 0.8f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            }
        }



        // vpos1 holds the play-multiplier label and vpos2 the bonus label.
        if (!TimeAttack)
        {
            /// MULTIPLIERS
            Vector2 vpos1 = new Vector2(400, 88); Vector2 vpos2 = new Vector2(400, 100);
            if (UnlockedKnowledgeBonus > 0)
            {
                // With a bonus present, the multiplier label moves up from y 88 to 73, so it sits
                // 27 units above the bonus label at y 100 instead of overlapping it.
                vpos1 = new Vector2(400, 73);
            }
            // The label appears when the count-up stage begins and uses colour entry 1, which is
            // set up in the first stage of DrawUpdatingKnowledgeValue.
            if (ResultsscreenTimer > 1.5f)
            {

                // Only the multiplier values 100, 75, 50 and 25 have a label; any other value
                // draws nothing here. The non-localized path appends the same number as a literal
                // string.
                if (TimesPlayedMultiplier == 100)
                {
                    if (FlagSettings.Platform_UsingLocalizedText == true)
                        DrawJustifiedText(Localization.Localization.GetText("First Play Multiplier: ", (int)StringID.Results_1stplay).ToUpper() + TimesPlayedMultiplier, Rescale(1.5f), Reposition(vpos1), ResultsTextColour[1].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                    else
                        DrawJustifiedText(Localize(StringID.Results1stPlay) + "100", Rescale(1.5f), Reposition(vpos1), ResultsTextColour[1].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                }
                else if (TimesPlayedMultiplier == 75)
                {
                    if (FlagSettings.Platform_UsingLocalizedText == true)
                        DrawJustifiedText(Localization.Localization.GetText("Second Play Multiplier: ", (int)StringID.Results_2ndplay).ToUpper() + TimesPlayedMultiplier, Rescale(1.5f), Reposition(vpos1), ResultsTextColour[1].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                    else
                        DrawJustifiedText(Localize(StringID.Results2ndPlay) + "75", Rescale(1.5f), Reposition(vpos1), ResultsTextColour[1].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                }
                else if (TimesPlayedMultiplier == 50)
                {
                    if (FlagSettings.Platform_UsingLocalizedText == true)
                        DrawJustifiedText(Localization.Localization.GetText("Third Play Multiplier: ", (int)StringID.Results_3rdplay).ToUpper() + TimesPlayedMultiplier, Rescale(1.5f), Reposition(vpos1), ResultsTextColour[1].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                    else
                        DrawJustifiedText(Localize(StringID.Results3rdPlay) + "50", Rescale(1.5f), Reposition(vpos1), ResultsTextColour[1].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                }
                else if (TimesPlayedMultiplier == 25)
                {
                    if (FlagSettings.Platform_UsingLocalizedText == true)
                        DrawJustifiedText(Localization.Localization.GetText("Fourth Play Multiplier: ", (int)StringID.Results_4thplay).ToUpper() + TimesPlayedMultiplier, Rescale(1.5f), Reposition(vpos1), ResultsTextColour[1].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                    else
                        DrawJustifiedText(Localize(StringID.Results4thPlay) + "25", Rescale(1.5f), Reposition(vpos1), ResultsTextColour[1].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                }

            }
            if (ResultsscreenTimer > 3f)
            {
                // The bonus is shown as a percentage, UnlockedKnowledgeBonus * 10, so 2 reads "20
                // %". This is the same rate that the bonus count-up stage adds.
                if (UnlockedKnowledgeBonus > 0)
                {
                    if (FlagSettings.Platform_UsingLocalizedText == true)
                        DrawJustifiedText(Localization.Localization.GetText("Bonus Multiplier x ", (int)StringID.Results_Bonus) + (UnlockedKnowledgeBonus * 10) + " %", Rescale(1.5f), Reposition(vpos2), ResultsTextColour[4].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                    else
                        DrawJustifiedText(Localize(StringID.ResultsBonusMult) + (UnlockedKnowledgeBonus * 10) + " %", Rescale(1.5f), Reposition(vpos2), ResultsTextColour[4].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution);
                }
            }
            /// SCORES

        }
        if (!TimeAttack)
        {
            if (NewHighScoreAttained == true)
            {
                // Scores are stored 40 per world, so world 2, level 5 reads LevelScores[85]. Here
                // the stored score is shown as the new high score.
                if (FlagSettings.Platform_UsingLocalizedText == true)
                    DrawJustifiedText(Localization.Localization.GetText("New Highscore: ", (int)StringID.Results_NewHighScore) + LevelScores[CurrentWorld * 40 + TempLevel].Score, Rescale(1.5f), Reposition(new Vector2(400, 350)), Color.White, 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                else
                    DrawJustifiedText(Localize(StringID.ResultsNewHighScore) + LevelScores[CurrentWorld * 40 + TempLevel].Score, Rescale(1.5f), Reposition(new Vector2(400, 350)), Color.White, 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                // An OldScore of 0 is treated as having no earlier score, so no previous-best line
                // is drawn.
                if (OldScore != 0)
                {
                    if (FlagSettings.Platform_UsingLocalizedText == true)
                        DrawJustifiedText(Localization.Localization.GetText("Previous Best: ", (int)StringID.Results_BeatenScore) + OldScore, Rescale(1.2f), Reposition(new Vector2(400, 375)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    else
                        DrawJustifiedText(Localize(StringID.ResultsBeatenScore) + OldScore, Rescale(1.2f), Reposition(new Vector2(400, 375)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
            }
            else
            {
                // No new high score: shows this round's CurrentScore, truncated, above the stored
                // best for the level.
                if (FlagSettings.Platform_UsingLocalizedText == true)
                {
                    DrawJustifiedText(Localization.Localization.GetText("Score This Time: ", (int)StringID.Results_ScoreThisTime) + (int)CurrentScore, Rescale(1.2f), Reposition(new Vector2(400, 350)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawJustifiedText(Localization.Localization.GetText("Previous Best: ", (int)StringID.Results_PreviousBest) + LevelScores[CurrentWorld * 40 + TempLevel].Score, Rescale(1.2f), Reposition(new Vector2(400, 375)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
                else
                {
                    DrawJustifiedText(Localize(StringID.ResultsScoreThisTime) + (int)CurrentScore, Rescale(1.2f), Reposition(new Vector2(400, 350)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawJustifiedText(Localize(StringID.ResultsPreviousBest) + LevelScores[CurrentWorld * 40 + TempLevel].Score, Rescale(1.2f), Reposition(new Vector2(400, 375)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
            }
        }
        else
        {
            // Time-attack results use LevelTimes indexed by TempLevel alone, with no world offset.
            if (NewHighScoreAttained == true)
            {
                if (FlagSettings.Platform_UsingLocalizedText == true)
                    DrawJustifiedText(Localization.Localization.GetText("New Best Time: ", (int)StringID.Results_NewBestTime) + LevelTimes[TempLevel], Rescale(2.5f), Reposition(new Vector2(400, 150)), Color.White, 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                else
                    DrawJustifiedText(Localize(StringID.ResultsT3) + LevelTimes[TempLevel], Rescale(2.5f), Reposition(new Vector2(400, 150)), Color.White, 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                // An OldScore of 60 is treated as having no earlier time. 60 is the same constant
                // that the elapsed-time lines below subtract TimeRemainingScale.X from.
                if (OldScore != 60)
                {
                    if (FlagSettings.Platform_UsingLocalizedText == true)
                        DrawJustifiedText(Localization.Localization.GetText("Previous Time: ", (int)StringID.Results_PrevTime) + OldScore, Rescale(1.8f), Reposition(new Vector2(400, 185)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    else
                        DrawJustifiedText(Localize(StringID.ResultsT2) + OldScore, Rescale(1.8f), Reposition(new Vector2(400, 185)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
            }
            else
            {
                if (FlagSettings.Platform_UsingLocalizedText == true)
                {
                    // The elapsed time is 60 - TimeRemainingScale.X, so a remaining value of 42.5
                    // shows 17.5.
                    DrawJustifiedText(Localization.Localization.GetText("Time This Round: ", (int)StringID.Results_TimeThisRound) + (60 - TimeRemainingScale.X), Rescale(2.5f), Reposition(new Vector2(400, 150)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawJustifiedText(Localization.Localization.GetText("Previous Time: ", (int)StringID.Results_PrevTime) + LevelTimes[TempLevel], Rescale(1.8f), Reposition(new Vector2(400, 185)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
                else
                {
                    DrawJustifiedText(Localize(StringID.ResultsT1) + (60 - TimeRemainingScale.X), Rescale(2.5f), Reposition(new Vector2(400, 150)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawJustifiedText(Localize(StringID.ResultsT2) + LevelTimes[TempLevel], Rescale(1.8f), Reposition(new Vector2(400, 185)), ResultsTextColour[3].GetColour(), 1f * AdjustedMenuALpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
            }
        }

    }

    /// <summary>
    /// Rebuilds the option button labels and positions into new arrays of length BTNcount. Indices
    /// 0 to 12 are always written, so BTNcount must be at least 13 once incremented. ObbenexRush
    /// forces 16 to make room for indices 13 to 15.
    /// </summary>
    public void SetUpNewOptions()
    {
        // BTNcount grows by two on every call, and is set to 16 when ObbenexRush is on.
        BTNcount += 2;
        if (ObbenexRush)
            BTNcount = 16;

        // Replacing the array discards any labels from an earlier call. Index 4 is filled after
        // this block.
        OptionButtonNames = new string[BTNcount];
        if (FlagSettings.Platform_UsingLocalizedText == true)
        {
            // The localized route passes default text together with a string ID. Indices 6 and 7
            // use Localize on both routes.
            OptionButtonNames[0] = Localization.Localization.GetText("Music Vol: MAX", (int)StringID.Setting_MusicVol_MAX);
            OptionButtonNames[1] = Localization.Localization.GetText("SFX Vol: MAX", (int)StringID.Setting_SFXVol_MAX);
            OptionButtonNames[2] = Localization.Localization.GetText("Kanji Mode: OFF", (int)StringID.Setting_Kranji_OFF);
            OptionButtonNames[3] = Localization.Localization.GetText("Reset Data", (int)StringID.Setting_ResetData);
            OptionButtonNames[5] = Localization.Localization.GetText("Effects: FULL", (int)StringID.Setting_Effects_FULL);

            OptionButtonNames[6] = Localize(StringID.Options7);
            OptionButtonNames[7] = Localize(StringID.Options8);
            OptionButtonNames[8] = Localization.Localization.GetText("Cancel", (int)StringID.Button_Cancel); // Cancel
            OptionButtonNames[9] = Localization.Localization.GetText("Confirm Delete", (int)StringID.Button_ConfirmDelete);

            OptionButtonNames[10] = Localization.Localization.GetText("OK", (int)StringID.Button_OK);
            OptionButtonNames[11] = Localization.Localization.GetText("Exit", (int)StringID.QuitButton);
            OptionButtonNames[12] = Localization.Localization.GetText("Cancel", (int)StringID.Cancel);
        }
        else
        {
            OptionButtonNames[0] = Localize(StringID.Options1);
            OptionButtonNames[1] = Localize(StringID.Options2);
            OptionButtonNames[2] = Localize(StringID.Options3);
            OptionButtonNames[3] = Localize(StringID.Options4);
            OptionButtonNames[5] = Localize(StringID.Options6);

            OptionButtonNames[6] = Localize(StringID.Options7);
            OptionButtonNames[7] = Localize(StringID.Options8);
            OptionButtonNames[8] = Localize(StringID.Options9); // Cancel
            OptionButtonNames[9] = Localize(StringID.Options10);

            OptionButtonNames[10] =  Localize(StringID.Options11);
            // Indices 11 and 12 use the same lookup on both routes.
            OptionButtonNames[11] = Localization.Localization.GetText("Exit", (int)StringID.QuitButton);
            OptionButtonNames[12] = Localization.Localization.GetText("Cancel", (int)StringID.Cancel);
        }


        // The label chosen for index 4 follows the same three-way test that UpdateButtonActions
        // uses to decide what pressing it does.
        if (Platform_AchievementsEnabled)
        {
            OptionButtonNames[4] = Localize(StringID.Options5);
        }
        else if (FlagSettings.IsConsoleVersion)
        { OptionButtonNames[4] = Localize(StringID.CreditsOption); }
        else
        { OptionButtonNames[4] = Localize(StringID.NF_TRAILER); }

        // In ObbenexRush mode, 11 and 12 are relabelled and 13 to 15 are added. UpdateNewOptions
        // handles these five indices before dispatching.
        if (ObbenexRush)
        {

            OptionButtonNames[11] = Localize(StringID.NuR004);
            OptionButtonNames[12] = Localize(StringID.NuR005);
            OptionButtonNames[13] = Localize(StringID.NuR006);
            OptionButtonNames[14] = Localize(StringID.NuR007);
            OptionButtonNames[15] = Localize(StringID.NuR008);



        }



        // Columns mirror around 400: left at 200, right at 800 - 200 = 600, and index 10 centred
        // at 400.
        float HorAdj = 200;


        #region OptionButtonPositions
        OptionButtonPositions = new Vector2[BTNcount];
        // Positions are offsets from MenuOrigin, which UpdateNewOptions adds in its hit test. Main
        // rows are 80 apart; 8 to 10 sit far below them and 11 to 12 above.
        OptionButtonPositions[0] = new Vector2(HorAdj, 580);
        OptionButtonPositions[1] = new Vector2(HorAdj, 660);
        OptionButtonPositions[2] = new Vector2(HorAdj, 740);
        OptionButtonPositions[3] = new Vector2(HorAdj, 820);
        OptionButtonPositions[4] = new Vector2(800 - HorAdj, 580);
        OptionButtonPositions[5] = new Vector2(800 - HorAdj, 660);
        OptionButtonPositions[6] = new Vector2(800 - HorAdj, 740);
        OptionButtonPositions[7] = new Vector2(800 - HorAdj, 820);
        OptionButtonPositions[8] = new Vector2(HorAdj, 1220);
        OptionButtonPositions[9] = new Vector2(800 - HorAdj, 1220);
        OptionButtonPositions[10] = new Vector2(400, 1220);
        OptionButtonPositions[11] = new Vector2(HorAdj, -220);
        OptionButtonPositions[12] = new Vector2(800 - HorAdj, -220);

        // On console, buttons 2, 3 and 6 to 10 move to x -1000, well outside the 0 to 800 layout.
        // Buttons 1 and 5 drop from y 660 to 740, into the row that 2 and 6 vacate.
        if (FlagSettings.IsConsoleVersion == true)
        {
            OptionButtonPositions[2].X = -1000;
            OptionButtonPositions[3].X = -1000;
            OptionButtonPositions[6].X = -1000;
            OptionButtonPositions[7].X = -1000;
            OptionButtonPositions[8].X = -1000;
            OptionButtonPositions[9].X = -1000;
            OptionButtonPositions[10].X = -1000;

            OptionButtonPositions[1].Y += 80;
            OptionButtonPositions[5].Y += 80;
        }

        if (ObbenexRush)
        {
            // The five extra buttons stack in one column at x 1000, 70 apart from y 100 to 380.
            OptionButtonPositions[11] = new Vector2(1000, 100);
            OptionButtonPositions[12] = new Vector2(1000, 170);
            OptionButtonPositions[13] = new Vector2(1000, 240);
            OptionButtonPositions[14] = new Vector2(1000, 310);
            OptionButtonPositions[15] = new Vector2(1000, 380);
        }
        #endregion

        // Runs last, once both arrays hold the full set of entries.
        UpdateButtonStrings();

    }

    /// <summary>
    /// Handles presses on the options buttons while FreezeZoomTargetValue is below 2. A press is
    /// either a tap with a positive X or a controller confirm. Buttons are checked in index order;
    /// once one matches, later indices are skipped unless that match was cancelled.
    /// </summary>
    public void UpdateNewOptions()
    {
        if (FreezeZoomTargetValue < 2)
        {
            bool LocalInput = false;
            // A controller confirm only counts when KnowldgePurchaseAlpha is exactly 1.
            if ((obbenexplayer.inputmap.CheckActivate(true, Player_Dir.GamePadButtonType.Confirm)) && (KnowldgePurchaseAlpha == 1))
                LocalInput = true;
            if ((TapLocation.X > 0) || (LocalInput))
            {
                bool CountAdjusted = false;
                for (int i = 0; i < BTNcount; i++)
                {
                    if (!CountAdjusted)
                    {
                        // Each button is tested with a 260 by 70 box at its position plus
                        // MenuOrigin. TapLocation is passed even when the press came from the
                        // controller.
                        CountAdjusted = MathStuff.CheckPointCollision(true, OptionButtonPositions[i] + MenuOrigin, 1, 260, 70, TapLocation);
                        // In the Extras_TimeTrial layer, controller selections 0 to 3 map to
                        // buttons 0, 1, 4 and 5. These are the four that stay on screen in the
                        // console layout.
                        if ((LocalInput) && (ControllerNavigationMatrix.layerofmenu == LayerOfMenuSelected.Extras_TimeTrial))
                        {
                            if ((i == 0) && (ControllerNavigationMatrix.SelectedExtrasButton == 0))
                            { CountAdjusted = true; }
                            else if ((i == 1) && (ControllerNavigationMatrix.SelectedExtrasButton == 1))
                            { CountAdjusted = true; }
                            else if ((i == 4) && (ControllerNavigationMatrix.SelectedExtrasButton == 2))
                            { CountAdjusted = true; }
                            else if ((i == 5) && (ControllerNavigationMatrix.SelectedExtrasButton == 3))
                            { CountAdjusted = true; }
                        }
                        // After a delete is confirmed, Cancel (8) and Confirm Delete (9) are
                        // ignored; before that, OK (10) is ignored. Clearing the match lets the
                        // loop go on testing later indices.
                        if (CountAdjusted && ((DeleteConfirmed && (i == 8)) || (DeleteConfirmed && (i == 9))))
                        {
                            CountAdjusted = !CountAdjusted;
                        }
                        else if (CountAdjusted && (!DeleteConfirmed) && (i == 10))
                        {
                            CountAdjusted = !CountAdjusted;
                        }
                        else if (ObbenexRush)
                        {
                            // Each of buttons 11 to 15 grants 1000 TotalKnowledge once, guarded by
                            // its own flag. Saving straight away keeps the reward from being
                            // granted again after a restart. Every press except on 14 also opens a
                            // store link.
                            int Amount = 1000;
                            if ((CountAdjusted == true) && (i == 11))
                            {
                                if (!ObbenexNagShown)
                                {
                                    TotalKnowledge += Amount;
                                    ObbenexNagShown = true;
                                    SaveAllSaveData();
                                }
                                AppStoreLinker.OpenAppStore(ExternalLinks.ObbenexOnGooglePlay);
                            }
                            else if ((CountAdjusted == true) && (i == 12))
                            {
                                if (!SpaceLiftNagShown)
                                {
                                    TotalKnowledge += Amount;
                                    SpaceLiftNagShown = true;
                                    SaveAllSaveData();
                                }
                                AppStoreLinker.OpenAppStore(ExternalLinks.SpaceLiftOnGooglePlay);
                            }
                            else if ((CountAdjusted == true) && (i == 13))
                            {
                                if (!HiraganaNagShown)
                                {
                                    TotalKnowledge += Amount;
                                    HiraganaNagShown = true;
                                    SaveAllSaveData();
                                }
                                AppStoreLinker.OpenAppStore(ExternalLinks.HiraganaOnGooglePlay);
                            }
                            else if ((CountAdjusted == true) && (i == 14))
                            {
                                if (!AtomicPilotNagShown)
                                {
                                    TotalKnowledge += Amount;
                                    AtomicPilotNagShown = true;
                                    SaveAllSaveData();
                                }
                            }
                            else if ((CountAdjusted == true) && (i == 15))
                            {
                                if (!ObbenexRushNagShown)
                                {
                                    TotalKnowledge += Amount;
                                    ObbenexRushNagShown = true;
                                    SaveAllSaveData();
                                }
                                AppStoreLinker.OpenAppStore(ExternalLinks.RateThisGame);
                            }
                        }
                        // Matched indices, the ObbenexRush ones included, are passed on to
                        // UpdateButtonActions.
                        if (CountAdjusted == true)
                        { UpdateButtonActions(i); }
                    }
                }
            }
        }
    }

    public void RateApp()
    { AppStoreLinker.OpenAppStore(ExternalLinks.RateThisGame); }


    /// <summary>
    /// Performs the action for option index cnt, then always refreshes the button strings, even
    /// when no branch matched.
    /// </summary>
    public void UpdateButtonActions(int cnt)
    {
        if (cnt == 0)
        {
            // Music volume steps by 0.5 and wraps once it passes 1: 0 becomes 0.5, then 1, then
            // 1.5, which resets to 0. Nothing changes while CustomSoundtrack is set.
            if (!CustomSoundtrack)
            {
                MaxVolume += 0.5f;
                if (MaxVolume > 1f) { MaxVolume = 0f; }
                MediaPlayer.Volume = MaxVolume;
                PlayButtonSound(0, false, true, 0, 1f);
            }
        }
        else if (cnt == 1)
        {
            // SFX volume follows the same 0, 0.5, 1 cycle but has no soundtrack guard.
            SFXVolume += 0.5f;
            if (SFXVolume > 1f) { SFXVolume = 0f; }
            PlayButtonSound(0, false, true, 0, 1f);
        }
        else if (cnt == 2)
        {
            // In DebugMode, every Kanji toggle also grants 300 TotalKnowledge.
            if (DebugMode == true) {
                TotalKnowledge += 300; }
            KanjiModeActive = !KanjiModeActive;
            PlayButtonSound(0,false,true,0,1f);
        }
        else if (cnt == 3)
        {
            // Reset Data!
            MenuTargetOrigin.SetMenuTargetOriginY(-960);
            // Opening the reset dialog clears DeleteConfirmed, which makes Cancel and Confirm
            // Delete active and OK inactive in UpdateNewOptions.
            DeleteConfirmed = false;
            SetWorldColours(666);
            PlayButtonSound(0, false, true, 0, 1f);

        }
        else if (cnt == 4)
        {
            // Achievements take priority over the other two uses. On console, a new CreditsManager
            // is created each time and mode switches to 9; elsewhere a fixed web address opens in
            // the browser.
            if (Platform_AchievementsEnabled == false)
            {
                if (FlagSettings.IsConsoleVersion == true)
                {
                    //New CreditsPage
                    PlayButtonSound(0, false, true, 0, 1f);
                    creditsManager = new Credits.CreditsManager(this);
                    mode = 9;

                }
                else
                    AppStoreLinker.LaunchBrowser("http://www.youtube.com/watch?v=HQy8lFrbS5M");
            }
            else
                DisplayGameCenterAchievements();
        }
        else if (cnt == 5)
        {
            // Effects cycle through 0, 0.75 and 1 using exact float comparisons. Any other
            // starting value is left unchanged, but the sound still plays.
            if (EffectsDrawValue == 0)
            {
                EffectsDrawValue = 0.75f;
            }
            else if (EffectsDrawValue == 0.75f)
            {
                EffectsDrawValue = 1.0f;
            }
            else if (EffectsDrawValue == 1.0f)
            {
                EffectsDrawValue = 0;
            }
            PlayButtonSound(0, false, true, 0, 1f);
        }
        else if (cnt == 6)
        {
            AppStoreLinker.OpenAppStore(ExternalLinks.MoreGames);
        }
        else if (cnt == 7)
        {
            AppStoreLinker.OpenAppStore(ExternalLinks.RateThisGame);
        }

        else if ((cnt == 8) || ((cnt == 10) && (DeleteConfirmed)))
        {
            // Exit
            MenuTargetOrigin.SetMenuTargetOriginY(-480);
            // Leaving the dialog restores menu Y -480 and world colours 1. Cancel plays the back
            // sound, and OK, which only acts here after a delete, plays the confirm sound.
            SetWorldColours(1);
            if (cnt == 8)
                PlaySoundEffect(SFXBackButton, 1f, 0f, true);
            else
                PlaySoundEffect(SFXConfirm2, 1f, 0f, true);
        }
        else if (cnt == 9)
        {
            // With DisableSave set, stored data is kept, but the in-memory refresh below still
            // runs.
            if (FlagSettings.DisableSave == false)
            {
                DeleteAllSaveData();
            }

            // Percentages are recomputed before rebuilding the zygotes because setupZygotes takes
            // WorldPercentages. In ObbenexRush each zygote is then recoloured with index 4.
            GetWorldPercentages();
            for (int i = 0; i<zygotes.Count;i++)
            { 
                zygotes[i].setupZygotes(Rnd, false, ref LevelScores, NumberofLevelsPerworld, Pack3Purchased, WorldPercentages, this);
                if (ObbenexRush == true)
                {zygotes[i].setColorsByIndex(4);}
            }
           

            // Marks the delete as done, which switches the dialog so only OK responds.
            DeleteConfirmed = true;
            PlaySoundEffect(SFXConfirm, 1f, 0f, true);
        }

        else if ((cnt == 11) && (!ObbenexRush))
        {
            // Quitting is tied to index 11 only outside ObbenexRush, because in that mode index 11
            // is a store-link button.
            ExitConfirmed = false;
            TRC_Helper.MobileHelper.QuitMobileGame();
        }
        else if (cnt == 12)
        {
            // This branch has no ObbenexRush check, so in that mode the index 12 store button also
            // runs it, returning the menu to Y 0.
            ExitConfirmed = false;
            MenuTargetOrigin.SetMenuTargetOriginY(0);
        }
        // Labels are refreshed after every action, so settings such as volume or Kanji mode show
        // their new state.
        UpdateButtonStrings();
    }
  }
}
