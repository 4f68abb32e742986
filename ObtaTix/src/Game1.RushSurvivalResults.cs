using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using ObtaTix.Engine.Localization;

using Thread = System.Threading.Thread;
using Android.Content;
using Android.App;

#if __ANDROID__
using Space_Maths_Invaders.Droid;
using Android.Net;
using Space_Maths_Invaders.Shared.Input.Touch;
using Space_Maths_Invaders.Shared.Content.Framework;
using Microsoft.Xna.Framework.Graphics;
using ObtaTix.Engine.Notifications;
#endif
namespace ObtaTix
{
    public partial class  Game1 : Microsoft.Xna.Framework.Game
    {

        #region Obbenex Rush

        public void SetUpRushHighScoreandAwardKnowledge()
        {
            NumberOfTotalPlays++;

            //rank ups
            EvolutionProgressThisRound = 0;

            EvolutionLevelAtStartOfResults = EvolutionLevel;
            int baseEvolvevalue;
            baseEvolvevalue = baseLevelupvalue;
            int scoreToCheck;
            scoreToCheck = (int)CurrentScore;
            for (int pp = 0; pp < EvolutionLevel && EvolutionLevel < 10000; pp++)
            {
                baseEvolvevalue *= 2;
            }

            if (EvolutionLevel >= 10000)
            {
                baseEvolvevalue = 0; scoreToCheck = 0;//max evolution already, means no more evolving
            }

            while (scoreToCheck > baseEvolvevalue && baseEvolvevalue > 0)
            {
                scoreToCheck -= baseEvolvevalue;
                baseEvolvevalue *= 2;
                EvolutionLevel++;
                NewKnowledge += 100 * EvolutionLevel;
            }

            if ((int)CurrentScore > LevelScores[CurrentWorld * 40 + ActiveLevel].Score)
            {
                OldScore = LevelScores[CurrentWorld * 40 + ActiveLevel].Score;
                NewHighScoreAttained = true;

                LevelScores[CurrentWorld * 40 + ActiveLevel].Score = (int)CurrentScore;


            }

            EvolutionProgressThisRound = (int)CurrentScore;

            if (ActiveLevel < NumberofLevelsPerworld[CurrentWorld])
            {
                if (GetHighestavailablelevelfromevolution(EvolutionLevelAtStartOfResults, false) < GetHighestavailablelevelfromevolution(EvolutionLevel, true))
                {
                    NewLevelUnlockedThisTime = true;

                }
                else
                {
                    NewLevelUnlockedThisTime = false;
                }
            }


            Knowledgeearned = NewKnowledge;
            TotalKnowledge += NewKnowledge;

            TotalKnowledge = Math.Min(TotalKnowledge, 99999);
            EvolutionProgress += EvolutionProgressThisRound;

            SaveAllSaveData();
        }

        public void UpdateRushResults()
        {
            UpdateBlend(ref resultsAlpha, ResultsTargetAlpha, 0, 1, 2);
            ResultsscreenTimer += DeltaTime;
            #region fade out retry updates
            if (TargetResultsRetyrAlphaForFadeOut != ResultsRetyrAlphaForFadeOut)
            {
                ResultsRetyrAlphaForFadeOut -= DeltaTime * 2;
                if (ResultsRetyrAlphaForFadeOut < TargetResultsRetyrAlphaForFadeOut)
                {
                    ResultsRetyrAlphaForFadeOut = TargetResultsRetyrAlphaForFadeOut;
                }
            }
            #endregion
            if (resultsAlpha > 0.5f)
            {
                if (TapLocation.X > 200 && TapLocation.Y > 350)
                {
                    bool ListensetoTrue = CheckUnlockAndZoomToZygote();
                    BypassMissionInfo = false;
                    ExitToDNABalls();

                    if (ListensetoTrue && LevelActiveWonOrFailed != Gamestates.LevelLostVictory)
                    {//if true go to matching zygote screen,if not in demo
                        GoBackToZygoteScreen();
                        BypassMissionInfo = true;
                    }
                }
            }
        }


        public void DrawRushResults()
        {
            float resultsBlendDrawalpha = FreezeZoom - 1f;
            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(730, 465)), WhitePixel2x2Rectangle, BaseButtonColor * resultsBlendDrawalpha * resultsAlpha,
              0f, Vector2.One, Reposition(new Vector2(50, 15)), SpriteEffects.None, 0f);
            if (language == Language.French)
            {
                DrawJustifiedText(Localize(StringID.Next), Rescale(1.4f), Reposition(new Vector2(730, 465)), Color.White, 0.8f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);

            }
            else
            {
                DrawJustifiedText(Localize(StringID.Next), Rescale(2f), Reposition(new Vector2(730, 465)), Color.White, 0.8f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            }

            float NextPreviousFade = 1.0f;

            if (FreezeZoom < 2f)
            {
                NextPreviousFade *= 4 * (FreezeZoom - 1.75f);

            }
            NextPreviousFade *= ResultsRetyrAlphaForFadeOut;

            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(552f - 9, 263)), WhitePixel2x2Rectangle, new Color(30, 30, 30) * MathHelper.Clamp(resultsBlendDrawalpha * NextPreviousFade, 0, 1f),
                      0f, new Vector2(0, 1), Reposition(new Vector2(122, 23)), SpriteEffects.None, 0f);

            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(552 - 4, 263)), WhitePixel2x2Rectangle, BaseButtonColor * MathHelper.Clamp(resultsBlendDrawalpha * NextPreviousFade, 0, 1f),
                  0f, new Vector2(0, 1), Reposition(new Vector2(116.5f, 18)), SpriteEffects.None, 0f);

            Vector2 tft = VectorScaleUniform(new Vector2(0, 1.2f), false);

            tft.Y = 3.1f;
            if (language == Language.French)
            {
                DrawVerticalCentredTextWithDropShadow(Localize(StringID.Retry), Rescale(2.2f), Reposition(new Vector2(550, 263)), Color.White, 0.8f * MathHelper.Clamp(resultsBlendDrawalpha * NextPreviousFade, 0, 1f), NewFont, PointBlendBatch, ScreenResolution, false, false);
            }
            else
            {

                DrawVerticalCentredTextWithDropShadow(Localize(StringID.Retry), Rescale(tft.Y, false), Reposition(new Vector2(550, 263)), Color.White, 0.8f * MathHelper.Clamp(resultsBlendDrawalpha * NextPreviousFade, 0, 1f), NewFont, PointBlendBatch, ScreenResolution, false, false);
            }


            if (!TimeAttack)
            {
                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(8, 263)), WhitePixel2x2Rectangle, new Color(30, 30, 30) * MathHelper.Clamp(resultsBlendDrawalpha * NextPreviousFade, 0, 1f),
                      0f, new Vector2(0, 1), Reposition(new Vector2(122, 23)), SpriteEffects.None, 0f);

                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(13, 263)), WhitePixel2x2Rectangle, BaseButtonColor * MathHelper.Clamp(resultsBlendDrawalpha * NextPreviousFade, 0, 1f),
                  0f, new Vector2(0, 1), Reposition(new Vector2(116.5f, 18)), SpriteEffects.None, 0f);



                if (language == Language.French)
                {
                    DrawVerticalCentredTextWithDropShadow("-" + Localize(StringID.MissionInfoShop), Rescale(2.5f), Reposition(new Vector2(15, 263)), Color.White, 0.8f * MathHelper.Clamp(resultsBlendDrawalpha * NextPreviousFade, 0, 1f), NewFont, PointBlendBatch, ScreenResolution, false, false);

                }
                else
                {
                    DrawVerticalCentredTextWithDropShadow("-" + Localize(StringID.MissionInfoShop), Rescale(tft.Y, false), Reposition(new Vector2(15, 263)), Color.White, 0.8f * MathHelper.Clamp(resultsBlendDrawalpha * NextPreviousFade, 0, 1f), NewFont, PointBlendBatch, ScreenResolution, false, false);
                }
            }




            #region normal mode time atack mode stuff
            if (!TimeAttack)
            {
                if (NewHighScoreAttained)
                {

                    float alphavalue = 1f;
                    DrawJustifiedText(Localize(StringID.ResultsNewHighScore) + LevelScores[CurrentWorld * 40 + TempLevel].Score, Rescale(2.5f), Reposition(new Vector2(400, 80)), PulsingGreenColor.GetColour(), alphavalue * 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    if (OldScore != 0)
                    {
                        DrawJustifiedText(Localize(StringID.ResultsBeatenScore) + OldScore, Rescale(1.8f), Reposition(new Vector2(400, 125)), ResultsTextColour[3].GetColour(), 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }

                }
                else
                {

                    DrawJustifiedText(Localize(StringID.ResultsScoreThisTime) + (int)CurrentScore, Rescale(2.5f), Reposition(new Vector2(400, 80)), ResultsTextColour[3].GetColour(), 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawJustifiedText(Localize(StringID.ResultsPreviousBest) + LevelScores[CurrentWorld * 40 + TempLevel].Score, Rescale(1.8f), Reposition(new Vector2(400, 125)), ResultsTextColour[3].GetColour(), 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
            }
            #endregion
            else
            {
                if (NewHighScoreAttained)
                {
                    DrawJustifiedText(Localize(StringID.ResultsT3) + LevelTimes[TempLevel], Rescale(2.5f), Reposition(new Vector2(400, 150)), Color.White, 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);

                    if (OldScore != 60)
                    {
                        DrawJustifiedText(Localize(StringID.ResultsT2) + OldScore, Rescale(1.8f), Reposition(new Vector2(400, 185)), ResultsTextColour[3].GetColour(), 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }


                }
                else
                {
                    if (TimeRemainingScale.X > 0)
                    {
                        DrawJustifiedText(Localize(StringID.ResultsT1) + (60 - TimeRemainingScale.X), Rescale(2.5f), Reposition(new Vector2(400, 150)), ResultsTextColour[3].GetColour(), 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    else
                    {
                        DrawJustifiedText(Localize(StringID.ResultsFailed), Rescale(2.5f), Reposition(new Vector2(400, 150)), ResultsTextColour[3].GetColour(), 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    if (LevelTimes[TempLevel] < 60)
                    {
                        DrawJustifiedText(Localize(StringID.ResultsT2) + LevelTimes[TempLevel], Rescale(1.8f), Reposition(new Vector2(400, 185)), ResultsTextColour[3].GetColour(), 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                }
            }
            //int Evolution bar shit 

            float deltaxlocation = 10;
            float width = 200;
            float width2 = 400;
            float widthofeach = 360;
            float bluewidth = 0;

            int levelupValue = baseLevelupvalue;

            for (int p = 0; p < EvolutionLevelAtStartOfResults; p++)
            {
                levelupValue *= 2;
            }

            int greenwidthhielvl = 0;
            float currentTotalEvolvForthisleve = EvolutionProgress;

            while (currentTotalEvolvForthisleve > levelupValue)
            {
                currentTotalEvolvForthisleve -= width2;
            }

            if (ResultsscreenTimer > 0.2f && ResultsscreenTimer < 2.2f)
            {
                bluewidth = (float)EvolutionProgressThisRound / (float)levelupValue;
                bluewidth *= 0.5f * (ResultsscreenTimer - 0.2f);

            }
            else if (ResultsscreenTimer > 1f)
            {
                bluewidth = (float)EvolutionProgressThisRound / (float)levelupValue;
            }


            float greenwidth = 0;

            if (levelupValue > 0)
            {
                greenwidth = (float)(EvolutionProgress - EvolutionProgressThisRound) / (float)levelupValue;
            }
            else
            {
                greenwidth = 1;
            }


            greenwidth *= width2;
            bluewidth *= width2;

            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(width, widthofeach)), WhitePixelRectangle, new Color(255, 255, 255) * 1 * resultsBlendDrawalpha * resultsAlpha,
                                              0f, new Vector2(0, 0), Reposition(new Vector2(width2 + 1, 1)), SpriteEffects.None, 0f);


            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(width, widthofeach + deltaxlocation)), WhitePixelRectangle, new Color(255, 255, 255) * 1 * resultsBlendDrawalpha * resultsAlpha,
                                              0f, new Vector2(0, 0), Reposition(new Vector2(width2 + 1, 1)), SpriteEffects.None, 0f);

            greenwidthhielvl = 1;
            if (bluewidth + greenwidth < width2)
            {
                pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(width + 1, widthofeach + 1)), WhitePixelRectangle, Color.DarkGreen * 1 * resultsBlendDrawalpha * resultsAlpha,
                                              0f, new Vector2(0, 0), Reposition(new Vector2(greenwidth - 1, deltaxlocation - 1)), SpriteEffects.None, 0f);
                pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(width + 1 + greenwidth - 1, widthofeach + 1)), WhitePixelRectangle, Color.Green * 1 * resultsBlendDrawalpha * resultsAlpha,
                                             0f, new Vector2(0, 0), Reposition(new Vector2(bluewidth, deltaxlocation - 1)), SpriteEffects.None, 0f);
            }
            else
            {
                if (levelupValue > 0)
                {
                    float addweitdh = bluewidth + greenwidth;
                    for (; addweitdh > width2 * greenwidthhielvl && addweitdh > 0; )
                    {
                        addweitdh -= width2 * greenwidthhielvl;
                        greenwidthhielvl++;
                    }
                    pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(width + 1, widthofeach + 1)), WhitePixelRectangle, Color.Green * 1 * resultsBlendDrawalpha * resultsAlpha,
                                                                   0f, new Vector2(0, 0), Reposition(new Vector2(addweitdh / greenwidthhielvl, deltaxlocation - 1)), SpriteEffects.None, 0f);

                }
            }

            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(width, widthofeach)), WhitePixelRectangle, new Color(255, 255, 255) * 1 * resultsBlendDrawalpha * resultsAlpha,
                                              0f, new Vector2(0, 0), Reposition(new Vector2(1, deltaxlocation)), SpriteEffects.None, 0f);
            pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(width + width2, widthofeach + 1)), WhitePixelRectangle, Color.White * 1 * resultsBlendDrawalpha * resultsAlpha,
                                            0f, new Vector2(0, 0), Reposition(new Vector2(1, deltaxlocation)), SpriteEffects.None, 0f);
            DrawJustifiedText(Localize(StringID.NuRS20) + (EvolutionLevelAtStartOfResults + greenwidthhielvl - 1), Rescale(1.5f), Reposition(new Vector2(400, 320)), ResultsTextColour[3].GetColour(), 1f * resultsBlendDrawalpha * resultsAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);

            //coin count
            int coinsearned = 0;
            float coinBelnding = 0.5f;
            if (NewKnowledge > 0)
            {
                coinBelnding = 1f;
            }

            for (int ee = 1; ee < greenwidthhielvl; ee++)
            {
                coinsearned += 100 * (EvolutionLevelAtStartOfResults + ee);
            }

            if (NewKnowledge > 0)
            {

                blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(320, 400)), CoinRectangle, new Color(1f, 1f, 1f) * resultsBlendDrawalpha * coinBelnding * ResultsRetyrAlphaForFadeOut, 0,
                     new Vector2(0, 0), Rescale(5f * CoinScaleMultiplier), SpriteEffects.None, 0f);

                DrawTextWithDropShadow("= " + coinsearned, Rescale(2.3f), Reposition(new Vector2(385, 400 + 5)), Color.White, 0.8f * resultsBlendDrawalpha * resultsAlpha * coinBelnding * ResultsRetyrAlphaForFadeOut, NewFont, PointBlendBatch, ScreenResolution, false, false);
            }
            else
            {
                blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(200, 400)), CoinRectangle, new Color(1f, 1f, 1f) * resultsBlendDrawalpha * coinBelnding * ResultsRetyrAlphaForFadeOut, 0,
                     new Vector2(0, 0), Rescale(5f * CoinScaleMultiplier), SpriteEffects.None, 0f);
                DrawTextWithDropShadow("= " + Localize(StringID.NuRS28), Rescale(2.3f), Reposition(new Vector2(265, 400 + 5)), Color.White, 0.8f * resultsBlendDrawalpha * resultsAlpha * coinBelnding * ResultsRetyrAlphaForFadeOut, NewFont, PointBlendBatch, ScreenResolution, false, false);
            }
        }


        //---------
        //end sandbox score/evolve calc etc
        //---------


        public void SetupSurvivalMode()
        {
            levelscomplete++;

            NumberOfRounds = 10;
            NumberOfRoundsRemaining = 10;
            NumberOfNumbersIncreaseCounter = 0;

            if (ActiveLevel == 0)
            {
                rnd = 0;
            }
            else if (ActiveLevel == 1)
            {
                rnd = 1;
            }
            else if (ActiveLevel == 2)//level 2
            {
                if (levelscomplete < 40)//40 is boundary
                {
                    rnd = levelscomplete % 2;

                }
                else
                {
                    rnd = 2;
                }
            }
            else if (ActiveLevel == 3)
            {
                rnd = Rnd.Next(0, 2);
            }
            else if (levelscomplete < 10)
            {
                rnd = 0;
            }
            else if (levelscomplete >= 10 && levelscomplete <= 30)
            {
                rnd = Rnd.Next(0, 2);
            }
            else if (levelscomplete >= 60 && levelscomplete <= 70)
            {
                rnd = 0;
            }
            else
            {
                rnd = Rnd.Next(0, 3);
            }

            foreach (NumberClass NC in Numbers)
            {
                if (rnd == 0)//00000 all start at zero yo each level - tried loading something else here but was bad in the end
                {
                    NC.reverse = false;
                }
                else if (rnd == 1)
                {
                    NC.reverse = true;
                }
                else if (Rnd.Next(0, 2) == 0)
                {
                    NC.reverse = true;
                }
                else
                {
                    NC.reverse = false;
                }
            }
        }

        public void SetUpTimeRemaining(int NumbersThisRound)
        {
            float TimeBonustemp = 0;
            if (NumbersThisRound <= 20)
            {
                TimeBonustemp = NumbersThisRound / 2;
            }
            else
            {
                TimeBonustemp = 20 + ((NumbersThisRound - 20) / 3);
            }

            if (levelscomplete > 20)
            {
                float TimeBonusFloat = (80f - (levelscomplete - 20f)) / 80f;
                TimeBonusFloat = Math.Max(TimeBonusFloat, 0f);
                TimeBonustemp = (int)(TimeBonustemp * TimeBonusFloat);
                TimeBonustemp *= 0.2f;
            }

            float otherstuffByDduration = (float)Math.Min(24, ChainCounter);//cap at 24 which is the fives in a row mark

            otherstuffByDduration = 1 + (float)ChainCounter / 18.0f;

            TimeRemainingScale.X += TimeBonustemp * otherstuffByDduration * (1f + (UnlockedTimeBonus * StartTimeMultiplierBaseValue / 100.0f));//the difficulty percentage is basically modifier to the time bonus


            if (levelscomplete < 10 && TimeRemainingScale.X < 100)
            {
                TimeRemainingScale.X = 100;
            }

            if (TimeRemainingScale.X > TimeRemaining.X)
            {
                TimeRemaining.X = TimeRemainingScale.X;
            }
        }

        public void SetUpTimeRemaining()
        {
            TimeRemaining.X = 100 + (levelscomplete * 4);
            if (TimeRemaining.X > 800)
            {
                TimeRemaining.X = 800;
            }
            TimePenalty = levelscomplete / 4;
            if (TimePenalty > 50)
            {
                TimePenalty = 50;
            }

            if (CurrentWorld == 0)
            {
                TimePenalty *= (100.0f - (UnlockedTimePenalty * StartTimeMultiplierBaseValue)) / 100.0f;
            }
        }

        public void SetUpTimePenalty()
        {
            TimePenalty = levelscomplete * 2;
            float otherpercentage = (float)UnlockedTimePenalty * 0.001f * TimePenaltyMultiplierBaseValue;
            TimePenalty -= TimePenalty * otherpercentage;
        }






        public void GetNumberOfNumbersForSurvival()
        {
            if (ActiveLevel <= 3)//normal survival levels from NuRG-2
            {
                if (levelscomplete < 6)
                {
                    counter2 = 1;
                    if (ActiveLevel == 1 || ActiveLevel == 3)
                    {
                        counter2 = 2;
                    }

                    if (ActiveLevel == 2)
                    {
                        counter2 = 3;
                    }
                }
                else if (levelscomplete <= 16)
                {
                    counter2 = Rnd.Next(2, 3);
                }
                else if (levelscomplete <= 26)
                {
                    counter2 = Rnd.Next(4, 8);
                }
                else if (levelscomplete <= 31)
                {
                    counter2 = 10;
                }
                else if (levelscomplete <= 41)
                {
                    counter2 = Rnd.Next(1, 4);
                }
                else if (levelscomplete <= 51)
                {
                    counter2 = Rnd.Next(5, 12);
                }
                else if (levelscomplete <= 61)
                {
                    counter2 = Rnd.Next(10, 20);
                }
                else if (levelscomplete <= 61)
                {
                    counter2 = Rnd.Next(20, 25);
                }
                else if (levelscomplete <= 71)
                {
                    counter2 = Rnd.Next(5, 25);
                }
                else if (levelscomplete <= 72)
                {
                    counter2 = 30;
                }
                else if (levelscomplete <= 81)
                {
                    counter2 = Rnd.Next(1, 5);
                }
                else if (levelscomplete <= 91)
                {
                    counter2 = Rnd.Next(30, 40);
                }
                else if (levelscomplete <= 92)
                {
                    counter2 = 45;
                }
                else
                {
                    counter2 = Rnd.Next(30, 45);
                }



                if (levelscomplete <= 31)
                {
                    tier1active = true; tier2active = false; tier3active = false; tier4active = false; tier5active = false;
                }
                else if (levelscomplete <= 61)
                {
                    tier1active = true; tier2active = true; tier3active = false; tier4active = false; tier5active = false;
                }
                else if (levelscomplete <= 72)
                {
                    tier1active = true; tier2active = true; tier3active = true; tier4active = false; tier5active = false;
                }
                else
                {
                    tier1active = true; tier2active = true; tier3active = true; tier4active = true; tier5active = true;
                }
            }
            else
            {
                if (levelscomplete > 20 && levelscomplete <= 25)
                {
                    numberofquads = Rnd.Next(1, 3);
                }
                else if (levelscomplete > 25 && levelscomplete <= 30)
                {
                    numberofquads = Rnd.Next(1, 3);
                }
                else if (levelscomplete > 35 && levelscomplete <= 40)
                {
                    numberofquads = Rnd.Next(0, 3);
                }
                else if (levelscomplete > 40 && levelscomplete <= 45)
                {
                    numberofquads = Rnd.Next(0, 3);
                }
                else if (levelscomplete > 60 && levelscomplete <= 65)
                {
                    numberofquads = levelscomplete - 60;
                }
                else if (levelscomplete > 75)
                {
                    numberofquads = Rnd.Next(0, 6);
                }



                if (levelscomplete < 5)
                {
                    counter2 = 1;
                }
                else if (levelscomplete > 4 && levelscomplete <= 10)
                {
                    counter2 = Rnd.Next(1, 3);
                }
                else if (levelscomplete > 10 && levelscomplete <= 15)
                {
                    counter2 = Rnd.Next(3, 7);
                }
                else if (levelscomplete > 15 && levelscomplete <= 20)
                {
                    counter2 = Rnd.Next(5, 10);
                }
                else if (levelscomplete > 20 && levelscomplete <= 25)
                {
                    counter2 = Rnd.Next(1, 3);
                }
                else if (levelscomplete > 25 && levelscomplete <= 30)
                {
                    counter2 = numberofquads * 4;
                }
                else if (levelscomplete > 30 && levelscomplete <= 35)
                {
                    counter2 = Rnd.Next(7, 20);
                }
                else if (levelscomplete > 35 && levelscomplete <= 40)
                {
                    counter2 = Rnd.Next(1, 15);
                }
                else if (levelscomplete > 40 && levelscomplete <= 45)
                {
                    counter2 = Rnd.Next(10, 30);
                }
                else if (levelscomplete > 45 && levelscomplete <= 50)
                {
                    counter2 = Rnd.Next(20, 40);
                }
                else if (levelscomplete > 50 && levelscomplete <= 60)
                {
                    counter2 = levelscomplete - 50;
                }
                else if (levelscomplete > 60 && levelscomplete <= 65)
                {
                    counter2 = levelscomplete - 60;
                }
                else if (levelscomplete > 65 && levelscomplete <= 70)
                {
                    counter2 = Rnd.Next(30, 45);
                }
                else
                {
                    counter2 = Rnd.Next(1, 45);
                }

                TimeBonus = counter2 * (30 - levelscomplete / 2);

                if (TimeBonus < 40)
                {
                    TimeBonus = 40;
                }
                if (TimeBonus > 300f)
                {
                    TimeBonus = 300f;
                }


                if (levelscomplete <= 20)
                {
                    tier1active = true;

                }
                else if (levelscomplete > 20 && levelscomplete <= 30)
                {
                    tier1active = true;
                    tier2active = true;
                }
                else if (levelscomplete >= 50 && levelscomplete <= 60)
                {
                    tier1active = true;
                }
                if (levelscomplete > 30)
                {
                    tier1active = true; tier2active = true; tier3active = true; tier4active = true; tier5active = true;
                }
            }

            if (tier1active)
            {
                NumbersInCorrectTierThatWillBeChecked += 10;
            }
            if (tier2active)
            {
                NumbersInCorrectTierThatWillBeChecked += 10;
            }
            if (tier3active)
            {
                NumbersInCorrectTierThatWillBeChecked += 10;
            }
            if (tier4active)
            {
                NumbersInCorrectTierThatWillBeChecked += 10;
            }
            if (tier5active)
            {
                NumbersInCorrectTierThatWillBeChecked += 10;
            }

            SetUpTimeRemaining(counter2);
            SetUpTimePenalty();
        }



        //----
        //end time penalties code
        //---



        public void LoadObbenexRushMenuAssets()
        {

            if (ScreenResolution.Y <= 640)
            {
                MiniPhone = true;
            }
            else
            {
                MiniPhone = false;
            }

            MenuOrigin = new Vector2(400, 300);

            for (int i = 0; i < NumberofWorldsInObbenexRush; i++)
            {
                Zygote thisZygote = new Zygote(i);
                zygotes.Add(thisZygote);
            }

            MiniPhoneWorldNames = new string[2];
            WorldNames = new string[2];

            WorldNames[0] = Localize(StringID.NuR011);
            WorldNames[1] = Localize(StringID.NuR012);

            MiniPhoneWorldNames[0] = Localize(StringID.NuR011);
            MiniPhoneWorldNames[1] = Localize(StringID.NuR012);

            NumberofLevelsPerworld = new int[6];
            NumberofLevelsPerworld[0] = 5;
            NumberofLevelsPerworld[1] = 10;

            SetUpNewOptions();
            SetUpPerkButtons();

            NewFont = Content.Load<SpriteFont>("NewFont");

            if (JapaneseActive)
            {
                JapaneseTutorialText = Content.Load<Texture2D>("JaText");
            }

        }

#endregion


    }

}
