/*
 * Handles the failure screen, multi-touch hit resolution, in-game round and rank displays, chain
 * combo scoring, and the knowledge purchase dialog of Game1. The dialog works through shared
 * fields: SetUpKPurchase must first fill the seven button slots, and SetOKOrCancel can later
 * relabel slot 2. BeginKnowledgePurchase or BeginDifficultyWarning then opens it by setting
 * KnowldgePurchaseAlpha to 0. While that alpha is below 1, UpdateKnowldgePurchase maps each tap or
 * pad press to one slot index and passes it to UpdateKButtonAtions. That method applies the
 * purchase, upgrade or navigation and closes the dialog by setting the alpha back to 1.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

using ObtaTix.Player_Dir;
using Microsoft.Xna.Framework.Audio;
using ObtaTix.ContollerNavigation;

using System.IO.IsolatedStorage;
using System.Net.NetworkInformation;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Linq;
using ObtaTix.Engine.Localization;
#endregion

namespace ObtaTix
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Puts the level into its time-out state: it switches to results music, plays failure
        /// feedback, clears the inversion, and sends every live number and link into a fade to
        /// black. It then reuses pooled LevelCompleteFontText entries for the result message.
        /// </summary>
        public void SetUpTimeOut()
        {
            SetUpReultsMusic();

            // MediaPlayer is left running when CustomSoundtrack is set.
            if (CustomSoundtrack == false)
            {
                MediaPlayer.Stop();
            }
           
            obbenexplayer.inputmap.GameOverRumble();
            PlaySoundEffect(SFX_Fail, 0.7f * SFXVolume, 0, true);

            // Clearing the flag before ResetToBlackOnTimeUp keeps this branch from running on a
            // second call.
            if (inverted == true)
            {
                inverted = false;
                ResetToBlackOnTimeUp();
            }
            // Outside survival mode a time-out scores nothing; in survival the score reached so
            // far is kept.
            if (survivalmode == false)
            {
                CurrentScore = 0;
            }

            // Links and numbers are told to fade to black and are flagged PreparingToDie, so they
            // are not removed on the spot.
            foreach (LinkingLines l in linkinglines)
            {
                l.SetTargetColours(0, 0, 0);
                l.PreparingToDie = true;
            }
            // Level effects keep only their red target, with green and blue driven to zero, so the
            // backdrop turns red.
            foreach (Leveleffects le in leveleffects)
            {
                le.SetTargetColours((int)le.targetred, 0, 0);

                // A red target below 20 would barely show, so it is raised to a random value from
                // Rnd.Next(30, 70).
                if (le.targetred < 20)
                {
                    le.targetred = Rnd.Next(30, 70);
                }
            }
            foreach (NumberClass n in Numbers)
            {
                n.SetTargetColours(0, 0, 0);
                n.PreparingToDie = true;
            }

            // Every text is freed first so that the loop below can claim entries from the whole
            // pool.
            foreach (LevelCompleteFontText n in levelcompletefonttext)
            {
                n.active = false;
            }
            // Each of the 11 passes claims at most one free entry and gives it index i; the setup
            // flag stops a pass from filling a second entry. With a pool smaller than 11, the
            // later passes find nothing.
            for (int i = 0; i < 11; i++)
            {
                bool setup = false;
                foreach (LevelCompleteFontText n in levelcompletefonttext)
                {
                    if (setup == false && n.active == false)
                    {
                        // Normal play uses the Res02 string in dark red, and survival uses Res03
                        // in dark green.
                        if (survivalmode == false)
                        {
                            string msg1 =   Localize(StringID.Res02);
                            string msg2 =   Localize(StringID.Res02);
                            string msg3 =   Localize(StringID.Res02);

                            n.setup(   	msg1,
                                        msg2,
                                        msg3,
                                        NewFont,
                                        new Color(50, 5, 5), i);
                            setup = true;
                        }
                        else if (survivalmode == true)
                        {
                            string msg1  = Localize(StringID.Res03);
                            string msg2 =  Localize(StringID.Res03);
                            string msg3 =   Localize(StringID.Res03);

                            n.setup(   msg1,
                                        msg2,
                                        msg3,
                                        NewFont,
                                        new Color(5, 50, 5), i);

                            setup = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each touch slot j, keeps clicked[j] only on the active, non-childof4 numbers nearest
        /// to that touch. A number is cleared when another number still clicked by the same touch
        /// is strictly closer. Example with distances A=5, B=3, C=4: A is cleared against B, B
        /// survives, and C is cleared against B. The nearest number is never cleared, so every
        /// farther one is, and equal nearest distances all stay clicked.
        /// </summary>
        public void FindClosestToTapPoints()
        {
            // MultiTouchLocationArray.Count() is the LINQ count; clicked and DistanceFromMouse
            // must have at least that many entries.
            for (int j = 0; j < MultiTouchLocationArray.Count(); j++)
            {
                foreach (NumberClass n in Numbers)
                {
                    if (n.active == true && n.childof4 == false && n.clicked[j] == true)
                    {
                        foreach (NumberClass n2 in Numbers)
                        {
                            if (n2.active == true && n2.childof4 == false && n2.clicked[j] == true && n != n2)
                            {
                                if (n.DistanceFromMouse[j] > n2.DistanceFromMouse[j])
                                {
                                    n.clicked[j] = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the in-game round balls: the rounds already played are lit and unlocked, and the
        /// rest are dimmed and locked.
        /// </summary>
        public void SetUpLevelsCompleteForInGameBalls()
        {

            int cnt = 0;
            // The ball row's position moves back by a rescaled 4.8 units per round, so longer rows
            // start further left.
            DNABallsPos = 750 - Rescale(NumberOfRounds * 4.8f);

            foreach (DNAMenuBalls dna in IngameBalls)
            {
                cnt++;
                // cnt is 1-based, so the first (NumberOfRounds - NumberOfRoundsRemaining) balls
                // pass. Example: 5 rounds with 3 remaining lights balls 1 and 2.
                if (cnt < NumberOfRounds + 1 - NumberOfRoundsRemaining)
                {
                    dna.unlocked = true;
                    
                    dna.SetAlpha(true, 0.5f, 0, 0.6f);
                    dna.SetColours(true, 0.5f, 1, 1, 1, 1, 1, 1);
                }
                else
                {
                    
                    dna.SetAlpha(false, 0.5f, 0.3f, 0.3f);
                    dna.SetColours(false, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f);
                    dna.unlocked = false;
                }
            }
        }

        /// <summary>
        /// Called each frame. It fades the rank badge and, whenever a score number finishes its
        /// move, recomputes the provisional rank from CurrentScore against the level's perfect
        /// score.
        /// </summary>
        public void TestArrivalForinGameBalls()
        {

            // The badge alpha drops by DeltaTime per frame and is clamped at 0, so it fades out
            // over about one second after each arrival.
            if(VolatileRankAlpha > 0)
            {
                VolatileRankAlpha -= DeltaTime;
                VolatileRankAlpha = Microsoft.Xna.Framework.MathHelper.Max(VolatileRankAlpha, 0);
            }

            foreach (ScoreNumbers sn in scorenumbers)
            {
             
                // update returns true on the frame a score number arrives; each arrival restarts
                // the badge at full alpha.
                if (sn.update(DeltaTime))
                {
                    VolatileRankAlpha = 1;
                    float PerfectScore =0 ;

                    // Takes the perfectscore of the LevelStats entry for the current world and
                    // level; if several match, the last one wins.
                    foreach (LevelStats ls in levelstats)
                    {
                        if (ls.Level == ActiveLevel && ls.World == CurrentWorld)
                        {
                            PerfectScore = ls.perfectscore;
                        }
                    }

                    // The score as a percentage of the perfect score. If no entry matched,
                    // PerfectScore stays 0 and the float division gives infinity or NaN; both fail
                    // the two comparisons below, so rank 3 is chosen.
                    float NumberOfCircles = CurrentScore / PerfectScore * 100;

                    // Rank 1 covers 0 up to Rank2THresholdPercent, and rank 2 covers the rest up
                    // to 100%; progression is the fraction through that band. With a threshold of
                    // 60, a score of 150 out of 500 is 30%, giving rank 1 at 0.5, and 400 out of
                    // 500 is 80%, giving rank 2 at 0.5.
                    if (NumberOfCircles < Rank2THresholdPercent)
                    {
                        CurrentVolatileRank = 1;

                        CurrentVolatileRankProgression = NumberOfCircles / Rank2THresholdPercent;
                    }else if(NumberOfCircles < 100)
                    {
                        CurrentVolatileRank = 2;

                        CurrentVolatileRankProgression = (NumberOfCircles - Rank2THresholdPercent) / (100 - Rank2THresholdPercent);
                    }
                    else
                    {
                        CurrentVolatileRank = 3;
                        CurrentVolatileRankProgression = 1;
                    }

             
                    // This flag is only ever set here, never cleared, so one perfect arrival keeps
                    // it true.
                    if (CurrentScore >= PerfectScore)
                    {
                        perfectScoreAttained = true;
                    }
                }
            }
        }

        /// <summary>
        /// Older arrival check. On each score-number arrival it looks up the perfect score and sets
        /// perfectScoreAttained once CurrentScore reaches it. It also restarts every in-game ball's
        /// alpha fade.
        /// </summary>
        public void OLDTestArrivalForinGameBalls()
        {
            foreach (ScoreNumbers sn in scorenumbers)
            {
                if (sn.update(DeltaTime))
                {
                    float PerfectScore =0 ;
                    int NumberOfCircles;

                    foreach (LevelStats ls in levelstats)
                    {
                        if (ls.Level == ActiveLevel && ls.World == CurrentWorld)
                        {
                            PerfectScore = ls.perfectscore;
                        }
                    }

                    // Scales the score onto 0 to 39 and truncates it; for example, 250 out of 500
                    // gives 19, and a perfect score overrides it to 40.
                    NumberOfCircles = (int)(CurrentScore / PerfectScore * 39);

                    if (CurrentScore >= PerfectScore)
                    {
                        NumberOfCircles = 40;
                        perfectScoreAttained = true;
                    }

                    int cnt = 0;

                    foreach (DNAMenuBalls dna in IngameBalls)
                    {
                        // Each ball fades from twice its current target alpha back down to that
                        // target.
                        dna.SetAlpha(false, 0.5f, dna.fTargetAlpha * 2, dna.fTargetAlpha);

                        cnt++;
                    }

                }
            }


        }

        /// <summary>
        /// Runs for each cleared number: it advances the chain combo, spawns the chain icon and a
        /// particle burst at the number, adds the chain score bonus, and refreshes the chain
        /// window.
        /// </summary>
        public void UpdateChainSpawn(int TeirVal, Vector2 NumberLocation, Vector2 SpriteSize)
        {
            // The chain window has run out, so the chain restarts from zero. A lost chain of 2 or
            // more sets chainlost, which the next spawned icon shows and then clears.
            if (ChainTimer <= 0)
            {
                if (ChainCounter > 1)
                {
                    chainlost = true;
                }
                
                ChainCounter = 0;
                ChainTimer = chainTimerDefault;
            }
            // Tier 6 spawns no icon, and its counter decrement cancels the increment below, so it
            // does not lengthen the chain.
            if (TeirVal != 6)
            {
                bool CompleteChain = false;
                // Only the first inactive icon in the pool is spawned; if every icon is active,
                // nothing is shown and chainlost stays set.
                foreach (ChainIcons ci in chainicons)
                {
                    if (CompleteChain == false && ci.active == false)
                    {
                        CompleteChain = true;
                        if (FlagSettings.Platform_UsingLocalizedText == true)
                        {
                            // The icon receives the counter before this call's increment.
                            ci.Spawn(NumberLocation, new Vector2(NumberWidth * 0.5f, NumberWidth * 0.5f), inverted, ChainCounter, chainlost, Localization.GetText("CHAIN", (int)StringID.ComboNotify_Type1), Localization.GetText("MAX CHAIN", (int)StringID.ComboNotify_Type2));
                        }
                        else
                        {
                            ci.Spawn(NumberLocation, new Vector2(NumberWidth * 0.5f, NumberWidth * 0.5f), inverted, ChainCounter, chainlost, Localize(StringID.Fg41), Localize(StringID.Fg42));
                        }
                        chainlost = false;
                    }
                }
            }
            else
            {
                ChainCounter -= 1;
            }
            // Particle count grows with the chain: at most ChainCounter * 2 + 5 bursts, counting
            // only spawns that succeed. Example: a counter of 3 gives up to 11. The colour and
            // alpha fade times also lengthen by 0.1 per chain step.
            int aa = 0;
            foreach (ExplodingThing e in explodingthings)
            {
                if (aa < ChainCounter * 2 + 5)
                {
                    if (e.SpawnExplodingShit(SpriteSize * 0.5f + NumberLocation, Vector2.Zero, Rnd, 0.08f, 0.08f + 0.11f, 80, 80 + 120))
                    {

                        e.SetColours(false, 1 + ChainCounter * 0.1f, 1, 1, 1, 1, 1, 0);
                        e.SetAlpha(false, 1 + ChainCounter * 0.1f, 1, 0);
                        aa++;
                    }
                }
            }

            // ChainTimer was reset above if it had expired, so this branch runs whenever
            // chainTimerDefault is positive.
            if (ChainTimer > 0)
            {
                if (ChainCounter > 0 && survivalmode == true)
                {

                    // In survival each chain step raises the pitch by 1/12, up to 1. Otherwise the
                    // pitch is set to -1.
                    ChainPitchValue += 0.5f / 6;

                    if (ChainPitchValue > 1)
                    {
                        ChainPitchValue = 1;
                    }
                }
                else
                {
                    ChainPitchValue = -1;
                }

                // The two bonus tiers add together after the increment. A chain of 3 gives +5, 8
                // gives +15, 12 gives 40+15=55, and 30 gives 90+15=105.
                ChainCounter += 1;
                if (ChainCounter > 24)
                {
                    CurrentScore += 90;
                }
                else if (ChainCounter > 10)
                {
                    CurrentScore += 40;
                }


                if (ChainCounter > 5)
                {
                    CurrentScore += 15;
                }
                else
                {
                    CurrentScore += 5;
                }
            }

            // Each call restarts the full window, so the chain lasts as long as clears keep coming
            // within chainTimerDefault.
            ChainTimer = chainTimerDefault;
        }

        /// <summary>
        /// Builds the seven dialog slots that UpdateKnowldgePurchase picks from by index range.
        /// Slots 0 and 1 are cancel and confirm for an affordable purchase; 2 and 3 are cancel or
        /// OK plus the IAP15 action when knowledge is short. Slot 4 is the centred IAP16 action,
        /// and 5 and 6 are play anyway and view worlds for the difficulty warning. It must run
        /// before SetOKOrCancel or the dialog update, because it allocates both arrays.
        /// </summary>
        public void SetUpKPurchase()
        {
            //We're using magic numbers here, but the dialog is in a static position
            //and its neater than passing them through

            KPurchadseButtonPositions = new Vector2[7];
            KPurchaseButtonStrings = new string[7];

            float ExtraHeight = 50f;

            // Slots 0 and 1 sit 20 units higher and further apart than the other pairs.
            KPurchadseButtonPositions[0] = new Vector2(200, 240 + ExtraHeight);
            KPurchadseButtonPositions[1] = new Vector2(600, 240 + ExtraHeight);

            KPurchadseButtonPositions[2] = new Vector2(220, 260 + ExtraHeight);
            KPurchadseButtonPositions[3] = new Vector2(580, 260 + ExtraHeight);
            KPurchadseButtonPositions[4] = new Vector2(400, 260 + ExtraHeight);

            // Slots 5 and 6 reuse the positions of 2 and 3, because the difficulty warning and the
            // short-of-knowledge buttons are never picked together.
            KPurchadseButtonPositions[5] = new Vector2(220, 260 + ExtraHeight);
            KPurchadseButtonPositions[6] = new Vector2(580, 260 + ExtraHeight);

            // Under platform localisation the generic buttons come from Localization.GetText with
            // an English fallback; IAP15 and IAP16 use Localize in both branches.
            if (FlagSettings.Platform_UsingLocalizedText == true)
            {
                KPurchaseButtonStrings[0] = Localization.GetText("CANCEL", (int)StringID.Button_Cancel);
                KPurchaseButtonStrings[1] = Localization.GetText("CONFIRM", (int)StringID.Button_Confirm);

                KPurchaseButtonStrings[2] = Localization.GetText("CANCEL", (int)StringID.Button_Cancel);
                KPurchaseButtonStrings[3] = Localize(StringID.IAP15);
                KPurchaseButtonStrings[4] = Localize(StringID.IAP16);
                KPurchaseButtonStrings[5] = Localization.GetText("PLAY ANYWAY", (int)StringID.Button_PlayAnyway);
                KPurchaseButtonStrings[6] = Localization.GetText("VIEW WORLDS", (int)StringID.Button_ViewWorlds);
                
            }
            else
            {
                KPurchaseButtonStrings[0] = Localize(StringID.Cancel);
                KPurchaseButtonStrings[1] = Localize(StringID.Confirm);

                KPurchaseButtonStrings[2] = Localize(StringID.Cancel);
                KPurchaseButtonStrings[3] = Localize(StringID.IAP15);
                KPurchaseButtonStrings[4] = Localize(StringID.IAP16);
                KPurchaseButtonStrings[5] = Localize(StringID.Fg24);
                KPurchaseButtonStrings[6] = Localize(StringID.Fg25);
            }
        }

        /// <summary>
        /// Relabels slot 2 as OK or cancel. In OK mode without in-app purchases, slot 3 is skipped
        /// by the dialog update, so slot 2 is centred at x 400. With purchases enabled it keeps its
        /// current x.
        /// </summary>
        public void SetOKOrCancel(bool SetToOK)
        {
            float ExtraHeight = 50f;

            if (SetToOK == false)
            {
                //We're using magic numbers here, but the dialog is in a static position
                //and its neater than passing them through

                if (FlagSettings.Platform_UsingLocalizedText == true)
                {
                    KPurchaseButtonStrings[2] = Localization.GetText("CANCEL", (int)StringID.Button_Cancel);
                }
                else
                {
                    KPurchaseButtonStrings[2] = Localize(StringID.Cancel);
                }
                // Going back to cancel restores slot 2's position from SetUpKPurchase, undoing any
                // centring done in OK mode.
                KPurchadseButtonPositions[2] = new Vector2(220, 260 + ExtraHeight);
            }
            else
            {

                if (FlagSettings.Platform_UsingLocalizedText == true)
                {
                    KPurchaseButtonStrings[2] = Localization.GetText("OK", (int)StringID.Button_OK);
                }
                else
                {
                    KPurchaseButtonStrings[2] = Localize(StringID.Options11);
                }

                float xpos = KPurchadseButtonPositions[2].X;

                if (Platform_InAppPurchasesEnabled == false)
                {
                    xpos = 400;
                }

                KPurchadseButtonPositions[2] = new Vector2(xpos, 260 + ExtraHeight);

            }
        }

        /// <summary>
        /// Opens the dialog by resetting its state; alpha 0 makes UpdateKnowldgePurchase start
        /// handling input. The type code picks what slot 1 buys: 0 level unlock, 1 knowledge bonus,
        /// 2 time bonus, 3 time penalty, 4 chain bonus, 5 themes. Type 6 routes input only to slot
        /// 4.
        /// </summary>
        public void BeginKnowledgePurchase(int cost, int Type_Level_Kbonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMision, bool ShortcutToIAP = false)
        {
            DifficultyWarningOverride = false;
            KnowledgePurchaseOutcome = false;
            KnowldgePurchaseAlpha = 0;
            ProposedKnowledgePurchaseCost = cost;
            PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission = Type_Level_Kbonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMision;

            // ShortcutToIAP forces the short-of-knowledge buttons (slots 2 and 3) even when the
            // player can afford the cost.
            IAPOverride = ShortcutToIAP;

            UseZygoteStrings = false;
        }
        /// <summary>
        /// Opens the dialog as a difficulty warning: a zero-cost, type 0 dialog with the override
        /// set, so input is routed to slots 5 and 6.
        /// </summary>
        public void BeginDifficultyWarning()
        {
            BeginKnowledgePurchase(0, 0, false);
            DifficultyWarningOverride = true;
            controllermatrix.ResetPlayAnyway(obbenexplayer);
        }

        /// <summary>
        /// Per-frame dialog input. It chooses the active slot range in the same order as the
        /// drawing logic needs, moves the controller selection, then tests taps and pad presses
        /// against each slot in the range. The first slot that matches is handed to
        /// UpdateKButtonAtions.
        /// </summary>
        public void UpdateKnowldgePurchase()
        {
            bool NavCnfirm = false;
            bool NavBack = false;

            if (LevelActiveWonOrFailed == Gamestates.NoLevelActive && KnowldgePurchaseAlpha == 1)
            {
                NavCnfirm = obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm);
                NavBack = obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back);
            }

            // Confirm and Back are cleared whenever the dialog is closed (alpha 1), so they only
            // act while it is open.
            bool Confirm = obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm);
            bool Back = obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back);

            if (KnowldgePurchaseAlpha == 1)
            {
                Back = false;
                Confirm = false;
            }

            if (KnowldgePurchaseAlpha < 1)
            {

                // The range checks below are repeated in the tap branch, and both copies must stay
                // the same. Later rules override earlier ones: affordable 0-1, otherwise 2-3, then
                // slot 4 alone for MaxedRankInvalidPurchase, type 0 with MenuZoom.X below 20, or
                // type 6, and finally 5-6 for the difficulty warning.
                if (Obbenex_Player.IsUsingController == true)
                {
                    int cntstart = 2;
                    int cntend = 4;

                    if (TotalKnowledge >= ProposedKnowledgePurchaseCost && IAPOverride == false)
                    {
                        cntstart = 0;
                        cntend = 2;
                    }

                    if (MaxedRankInvalidPurchase == true || (MenuZoom.X < 20 && PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0) || PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 6)
                    {
                        cntstart = 4;
                        cntend = 5;
                    }

                    if (DifficultyWarningOverride == true)
                    {
                        cntstart = 5;
                        cntend = 7;
                    }

                    // Left and right switch SelectedUseKnowledge between 0 and 1 only in
                    // two-button ranges, and only while the player can afford the cost. A press
                    // that does not change the selection plays no sound.
                    if (cntend > cntstart + 1 && TotalKnowledge >= ProposedKnowledgePurchaseCost)
                    {

                        if (obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.AnyRight) == true)
                        {
                            if (controllermatrix.SelectedUseKnowledge == 0)
                            {
                                controllermatrix.SelectedUseKnowledge = 1;
                                PlayButtonSound(0, false, true, 1, 0.6f);
                            }
                        }
                        else if (obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.AnyLeft) == true)
                        {
                            if (controllermatrix.SelectedUseKnowledge == 1)
                            {
                                controllermatrix.SelectedUseKnowledge = 0;
                                PlayButtonSound(0, false, true, 1, 0.6f);
                            }
                        }
                    }
                }

                // The difficulty warning's play-anyway or view-worlds selection is driven by
                // controllermatrix rather than SelectedUseKnowledge.
                if (DifficultyWarningOverride == true)
                {
                    controllermatrix.UpdatePlayANyway(obbenexplayer);
                }

                // A tap release is signalled by a positive TapReleaseLocation.X. The
                // non-short-circuit | reads every operand.
                if (TapReleaseLocation.X > 0 | Confirm | Back | purchaseDialogActivated == true)
                {
                    bool CounterFound = false;
                    int cntstart = 2;
                    int cntend = 4;

                    if (TotalKnowledge >= ProposedKnowledgePurchaseCost && IAPOverride == false)
                    {
                        cntstart = 0;
                        cntend = 2;
                    }

                    if (MaxedRankInvalidPurchase == true || (MenuZoom.X < 20 && PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0) || PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 6)
                    {
                        cntstart = 4;
                        cntend = 5;

                        if (NavBack == true | NavCnfirm == true)
                        {
                                UpdateKButtonAtions(cntstart);
                            obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                            obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                        }
                    }

                    if (DifficultyWarningOverride == true)
                    {
                        cntstart = 5;
                        cntend = 7;
                    }
                    // Once a slot matches, CounterFound stays true, so later slots in the range
                    // are neither tested nor actioned.
                    for (int cnt = cntstart; cnt < cntend; cnt++)
                    {
                        // Slot 3 is the in-app purchase button and is skipped when purchases are
                        // disabled.
                        if (Platform_InAppPurchasesEnabled == true || cnt != 3)
                        {
                            if (CounterFound == false)
                            {
                                int xx = 340;
                                int yy = 90;
                                // Tests the release point against a 340 by 90 box at the slot's
                                // position; a pad press can then also set the match below.
                                CounterFound = MathStuff.CheckPointCollision(true, KPurchadseButtonPositions[cnt], 1, xx, yy, TapReleaseLocation);

                                // On pad input in the affordable range, Back always means slot 0
                                // (cancel). Confirm picks slot 0 or 1 from SelectedUseKnowledge.
                                // Each match clears pressed-this-frame flags once the press is
                                // taken as this slot's.
                                if (cnt == 0 && controllermatrix.SelectedUseKnowledge == 0 && Confirm == true)
                                {
                                    CounterFound = true;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                }
                                else if (cnt == 0 && Back == true)
                                {
                                    CounterFound = true;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                }
                                else if (cnt == 1 && controllermatrix.SelectedUseKnowledge == 1 && Confirm == true)
                                {
                                    CounterFound = true;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                }

                                // Slot 4 on a type 0 dialog accepts either Confirm or Back.
                                if (cnt == 4 && PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0)
                                {
                                    if (obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm) == true || obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back) == true)
                                    {
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                        CounterFound = true;
                                    }
                                }
                                // For types 0, 1 and 2, slot 2 takes either button. Later checks
                                // also take it when SelectedUseKnowledge is 0.
                                if (cnt == 2 && PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0)
                                {
                                    if (obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm) == true || obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back) == true)
                                    {
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                        CounterFound = true;
                                    }
                                }
                                if (cnt == 2 && PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 2)
                                {
                                    if (obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back) == true || obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm) == true)
                                    {
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                        CounterFound = true;
                                    }
                                }
                                if (cnt == 2 && PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 1)
                                {
                                    if (obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back) == true || obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm) == true)
                                    {
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                        CounterFound = true;
                                    }
                                }
                                // Slot 6 (view worlds) takes Confirm while it is selected, or
                                // Back. Back also clears the difficulty warning here, before the
                                // action runs.
                                if (cnt == 6)
                                {
                                    if (((Confirm == true && controllermatrix.ViewWOrldsPlayANyWay == 1) | (Back == true && KnowldgePurchaseAlpha < 1)))
                                    {
                                        CounterFound = true;
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                        if (Back == true && DifficultyWarningOverride == true)
                                        {
                                            DifficultyWarningOverride = false;
                                        }
                                    }
                                }
                                // Slot 5 (play anyway) takes Confirm only while it is the selected
                                // option.
                                if (cnt == 5)
                                {
                                    if (Confirm == true && controllermatrix.ViewWOrldsPlayANyWay == 0 && KnowldgePurchaseAlpha < 1)
                                    {
                                        CounterFound = true;
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                    }

                                }
                                if (cnt == 2 && controllermatrix.SelectedUseKnowledge == 0 && (Confirm == true | Back == true))
                                {
                                    CounterFound = true;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                }
                                // Slot 4 on a type 1 dialog takes either button, but only when 4
                                // is the sole slot in the range.
                                if (cnt == 4 && (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 1) && (Confirm == true | Back == true) && cntend == 5)
                                {
                                    CounterFound = true;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[0] = false;
                                    obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                                }

                                if (CounterFound == true)
                                {
                                    UpdateKButtonAtions(cnt);
                                }


                            }
                        }
                    }
                }
                // Parking the tap far off-screen makes the positive-X test fail until the next
                // release, so each tap is handled once.
                TapReleaseLocation = new Vector2(-1000, -1000);
            }

        }

        /// <summary>
        /// Carries out the action for a dialog slot. Slots 0 and 1 cancel or complete a knowledge
        /// purchase; 2 backs out to the last unlocked level; 3 starts the upgrade flow for the
        /// purchase type. Slot 4 only plays its sound, and slots 5 and 6 resolve the difficulty
        /// warning. Every path except 5 and 6 outside a difficulty warning closes the dialog by
        /// setting alpha to 1.
        /// </summary>
        public void UpdateKButtonAtions(int cnt)
        {
            if (cnt == 4)
            {
                PlaySoundEffect(SFXBackButton, 1, 0, true);
            }
            // Slot 5 skips this block when MaxedRankInvalidPurchase is set; every other slot
            // enters it.
            if (cnt != 5 || MaxedRankInvalidPurchase != true)
            {
                if (cnt < 2)
                {
                    KnowldgePurchaseAlpha = 1;
                    if (cnt == 1)
                    {
                        // Buying deducts the cost from both the earned and total knowledge. It
                        // assumes UpdateKnowldgePurchase offered slot 1 only when TotalKnowledge
                        // covered the cost.
                        KnowledgeTransferPauseTimerPause = 1.5f;
                        Knowledgeearned -= ProposedKnowledgePurchaseCost;
                        TotalKnowledge -= ProposedKnowledgePurchaseCost;
                        if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0)
                        {

                            // Levels are stored 40 per world, so world 2, level 5 is entry 85.
                            LevelScores[(CurrentWorld * 40) + ActiveLevel].isLocked = false;
                            foreach (DNAMenuBalls dna in menuballs)
                            {
                                // Every menu ball rechecks its lock state and rank against the
                                // changed scores.
                                dna.CheckBallLockageAndRank(this, LevelScores, CurrentWorld);
                                dna.SetUnlockAlpha(false);
                            }
                            int aa = 0;

                            // Spawns up to 33 particle bursts at (400, 260), counting only spawns
                            // that succeed.
                            foreach (ExplodingThing e in explodingthings)
                            {
                                if (aa < 33)
                                {
                                    if (e.SpawnExplodingShit(new Vector2(400, 260), Vector2.Zero, Rnd, 0.3f, 0.3f + 0.2f, 900, 900 + 400))
                                    {
                                        aa++;
                                    }
                                }
                            }

                        }
                        else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 1)
                        {
                            UnlockedKnowledgeBonus += 1;
                        }
                        else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 2)
                        {
                            UnlockedTimeBonus += 1;
                        }
                        else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 3)
                        {
                            UnlockedTimePenalty += 1;
                        }
                        else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 4)
                        {
                            UnlockedChainBonus += 1;
                        }
                        else if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 5)
                        {
                            UnlockedThemes += 1;
                        }
                        // The purchase is saved at once, so it holds even if the game closes.
                        SaveAllSaveData();
                        PlaySoundEffect(SFXConfirm2, 1, 0, true);
                    }
                    else
                    {
                        PlaySoundEffect(SFXBackButton, 1, 0, true);
                    }
                    purchaseDialogActivated = false;
                }
            }
            if (cnt >= 2)
            {
                // Backing out re-targets the level balls to the last unlocked level and scrolls to
                // it. TapLocation.X is pushed off-screen so this tap does not also select a ball.
                if (cnt == 2)
                {
                    SetBallsToLastUnlocked();
                    BalssAutoScroll = true;

                    TapLocation.X = -1000;
                    PlaySoundEffect(SFXBackButton, 1, 0, true);
                    purchaseDialogActivated = false;
                }
                // Every slot from 2 upward closes the dialog, including 5 and 6.
                KnowldgePurchaseAlpha = 1;
                if (cnt == 3)
                {
                    PlaySoundEffect(SFXConfirm2, 1, 0, true);
                    // In Rush mode the level-unlock path is always used. Otherwise types 0, 1 and
                    // 2 each pass one flag to CheckUpgrades, and types 3 to 5 start no upgrade
                    // flow.
                    if (ObbenexRush == true)
                    {
                        CheckUpgrades(false, false, true);
                    }
                    else
                    {
                        if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 0)
                        {
                            CheckUpgrades(false, false, true);
                        }

                        if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 1)
                        {
                            CheckUpgrades(true, false, false);
                        }
                        if (PurchaseType_Level_KBonus_TBonus_NRTimePenalty_NRChain_NRTheme_NRLockedMission == 2)
                        {
                            CheckUpgrades(false, true, false);
                        }
                    }
                }

            }

            // The override flag is cleared before PressedPlay, so the play request does not reopen
            // the warning through this path.
            if (cnt == 5 && DifficultyWarningOverride == true)
            {
                DifficultyWarningOverride = false;
                PressedPlay();
            }
            else if (cnt == 6 && DifficultyWarningOverride == true)
            {
                // View worlds returns to the Zygote screen and ends the warning.
                GoBackToZygoteScreen();
                PlaySoundEffect(SFXConfirm2, 1, 0, true);
                DifficultyWarningOverride = false;
            }
        }
    }
}
