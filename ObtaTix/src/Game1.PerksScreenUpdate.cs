/*
 * Sets up and runs a menu page of ten button slots (index 0 to 9). SetUpPerkButtons allocates
 * parallel arrays of labels, prices, positions and bar offsets. setupbuttonstrings fills the
 * labels. Each frame, UpdatePerksScreen turns a released tap or a controller selection into one
 * slot index and passes it to UpdatePerksButtonActions. That method opens a purchase dialog, runs
 * an upgrade check, restores purchases, rates the app, or slides the menu back. SetUpPerkButtons
 * must run before the other methods, because they index the arrays it creates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using ObtaTix.Player_Dir;
using ObtaTix.ContollerNavigation;
using ObtaTix.Engine.Localization;

namespace ObtaTix
{
    public partial class Game1 : Game
    {
        public void SetUpPerkButtons()
        {
            // The label and position arrays must exist before setupbuttonstrings runs, because it
            // writes into the label arrays by slot index.
            PerkButtonNames = new string[10];
            PerkButtonNamesSecondLine = new string[10];
            PerkButtonPositions = new Vector2[10];
            if (ObbenexRush)
            {
                SetUpPerksArrays();
            }
            setupbuttonstrings();
            // Prices are indexed by the current unlock level of a bonus. For example, a level of 3
            // charges PerkPrices[3] = 600.
            PerkPrices = new int[10];
            PerkPrices[0] = 100;
            PerkPrices[1] = 200;
            PerkPrices[2] = 400;
            PerkPrices[3] = 600;
            PerkPrices[4] = 800;
            PerkPrices[5] = 1000;
            PerkPrices[6] = 1250;
            PerkPrices[7] = 1500;
            PerkPrices[8] = 1750;
            PerkPrices[9] = 2000;
            // num insets the two columns from the page edges, and num2 spreads paired buttons
            // apart horizontally. Positions are relative to MenuOrigin.X. With MenuOrigin.X at
            // 1600, slot 0 lands at x 200 and slot 2 at x 600.
            float num = 200f;
            float num2 = 80f;
            PerkButtonPositions[0] = new Vector2(-1600f + num, 200f);
            // With purchases enabled, slots 1 and 4 sit 80 left and 80 right of the left column (x
            // 120 and 280 on screen). Slots 3 and 5 do the same around the right column.
            PerkButtonPositions[1] = new Vector2(-1600f + num - num2, 275f);
            PerkButtonPositions[2] = new Vector2(-800f - num, 200f);
            PerkButtonPositions[3] = new Vector2(-800f - num - num2, 275f);
            if (!Platform_InAppPurchasesEnabled)
            {
                // Without in-app purchases, slots 4 and 5 are skipped in hit testing. Slots 1 and
                // 3 are therefore centred under their columns instead of paired.
                PerkButtonPositions[1] = new Vector2(-1600f + num, 275f);
                PerkButtonPositions[3] = new Vector2(-800f - num, 275f);
            }
            PerkButtonPositions[4] = new Vector2(-1600f + num + num2, 275f);
            PerkButtonPositions[5] = new Vector2(-800f - num + num2, 275f);
            PerkButtonPositions[6] = new Vector2(-1600f + num, 360f);
            PerkButtonPositions[7] = new Vector2(-800f - num, 360f);
            if (!Platform_InAppPurchasesEnabled)
            {
                // -1200 + 1600 = 400, the midpoint of the two columns at 200 and 600.
                PerkButtonPositions[7] = new Vector2(-1200f, 360f);
            }
            if (FlagSettings.Platform_UsingLocalizedText)
            {
                // Moving a slot to (-10000, -1000) puts its hit area where no tap lands, which
                // disables it.
                PerkButtonPositions[7] = new Vector2(-10000f, -1000f);
            }
            PerkButtonPositions[8] = new Vector2(-10000f, -1000f);
            // After the 1600 offset, slot 9 sits at (730, 460) and is hit-tested with a 100 by 50
            // area.
            PerkButtonPositions[9] = new Vector2(-870f, 460f);
            if (ObbenexRush)
            {
                SetUpRushPerksData();
            }
            // Ten offsets 22 apart, running symmetrically from -99 to 99 at the same height.
            BonusBarPositions = new Vector2[10];
            BonusBarPositions[0] = new Vector2(-99f, 13f);
            BonusBarPositions[1] = new Vector2(-77f, 13f);
            BonusBarPositions[2] = new Vector2(-55f, 13f);
            BonusBarPositions[3] = new Vector2(-33f, 13f);
            BonusBarPositions[4] = new Vector2(-11f, 13f);
            BonusBarPositions[5] = new Vector2(11f, 13f);
            BonusBarPositions[6] = new Vector2(33f, 13f);
            BonusBarPositions[7] = new Vector2(55f, 13f);
            BonusBarPositions[8] = new Vector2(77f, 13f);
            BonusBarPositions[9] = new Vector2(99f, 13f);
            // UpdatePerksScreen handles controller input and the back press only while this alpha
            // is exactly 1.
            KnowldgePurchaseAlpha = 1f;
        }

        /// <summary>
        /// Each label is a pair of first line and second line. In localized mode, one string is
        /// split at its tilde into the two lines. The split result therefore needs at least two
        /// entries, or the [1] index fails.
        /// </summary>
        public void setupbuttonstrings()
        {
            if (FlagSettings.Platform_UsingLocalizedText)
            {
                PerkButtonNames[0] = Localization.GetText("Knowledge Bonus", (int)StringID.Perks_KBonus);
                PerkButtonNamesSecondLine[0] = "";
                perkStrings = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("USE~KNOWLEDGE", (int)StringID.Button_UseKnowledge));
                string item = perkStrings[0];
                string item2 = perkStrings[1];
                PerkButtonNames[1] = item;
                PerkButtonNamesSecondLine[1] = item2;
                PerkButtonNames[2] = Localization.GetText("Time Bonus", (int)StringID.Perks_TBonus);
                PerkButtonNamesSecondLine[2] = "";
            }
            else
            {
                PerkButtonNames[0] = Localize(StringID.PerksKBonus);
                PerkButtonNamesSecondLine[0] = "";
                PerkButtonNames[2] = Localize(StringID.PerksTBonus);
                PerkButtonNamesSecondLine[2] = "";
                PerkButtonNames[1] = Localize(StringID.PerksUse);
                PerkButtonNamesSecondLine[1] = Localize(StringID.PerksKnowledge);
            }
            // Slot 3 shows the maximum-attained text when Pack2Purchased is set or the time bonus
            // level is exactly 10. Otherwise it shows the same use-knowledge label as slot 1.
            if (Pack2Purchased || UnlockedTimeBonus == 10)
            {
                if (FlagSettings.Platform_UsingLocalizedText)
                {
                    perkStrings = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("MAXIMUM TIME~BONUS ATTAINED", (int)StringID.Perks_TimeBonusAttained));
                    string item3 = perkStrings[0];
                    string item4 = perkStrings[1];
                    PerkButtonNames[3] = item3;
                    PerkButtonNamesSecondLine[3] = item4;
                }
                else
                {
                    PerkButtonNames[3] = Localize(StringID.PerksMaximumTime);
                    PerkButtonNamesSecondLine[3] = Localize(StringID.PerksBonusAttained);
                }
            }
            else if (FlagSettings.Platform_UsingLocalizedText)
            {
                perkStrings = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("USE~KNOWLEDGE", (int)StringID.Button_UseKnowledge));
                string item5 = perkStrings[0];
                string item6 = perkStrings[1];
                PerkButtonNames[3] = item5;
                PerkButtonNamesSecondLine[3] = item6;
            }
            else
            {
                PerkButtonNames[3] = Localize(StringID.PerksUse);
                PerkButtonNamesSecondLine[3] = Localize(StringID.PerksKnowledge);
            }
            // In localized mode only slot 9 is labelled here. Slots 4 to 8 keep whatever the
            // arrays already hold, which is null right after SetUpPerkButtons allocates them.
            if (FlagSettings.Platform_UsingLocalizedText)
            {
                PerkButtonNames[9] = Localization.GetText("BACK", (int)StringID.Button_Back);
                PerkButtonNamesSecondLine[9] = "";
            }
            else
            {
                PerkButtonNames[4] = Localize(StringID.PerksGoto);
                PerkButtonNamesSecondLine[4] = Localize(StringID.PerksAppStore);
                PerkButtonNames[5] = Localize(StringID.PerksGoto);
                PerkButtonNamesSecondLine[5] = Localize(StringID.PerksAppStore);
                PerkButtonNames[6] = Localize(StringID.PerksRestore);
                PerkButtonNamesSecondLine[6] = Localize(StringID.PerksPurchases);
                PerkButtonNames[7] = Localize(StringID.PerksRateOur);
                PerkButtonNamesSecondLine[7] = Localize(StringID.PerksGame);
                PerkButtonNames[8] = "";
                PerkButtonNamesSecondLine[8] = "";
                PerkButtonNames[9] = Localize(StringID.Back);
                PerkButtonNamesSecondLine[9] = "";
            }
            // This runs last, so any label it writes replaces the ones set above.
            if (ObbenexRush)
            {
                SetUpRushPerksStrings();
            }
        }

        public void UpdatePerksScreen()
        {
            // The controller shop navigation runs only once the page has fully slid into place
            // (MenuOrigin.X exactly 1600) and the alpha is 1. A true result plays the button
            // sound.
            if (MenuOrigin.X == 1600f && KnowldgePurchaseAlpha == 1f && controllermatrix.UpdateShop(obbenexplayer, DeltaTime))
            {
                PlayButtonSound(0, false, true, 1f, 0.6f);
            }
            var getCanGoToGame = ControllerNavigationMatrix.GetCanGoToGame(obbenexplayer.inputmap, FreezeZoom, KnowldgePurchaseAlpha, DifficultyWarningOverride);
            // The back press takes priority. It returns early, so no other slot can fire in the
            // same frame. It is ignored while fading to play or while MenuOrigin.Y is below -60.
            if (!FadingToPlay && ((BackButtonPressed || (obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back) && FreezeZoom <= 1f && KnowldgePurchaseAlpha == 1f)) && MenuOrigin.Y >= -60f))
            {
                UpdatePerksButtonActions(9);
                return;
            }
            // A released tap shows as a positive X. The non-short-circuit | still evaluates both
            // sides. Nothing is handled while a purchase dialog is open.
            if ((TapReleaseLocation.X > 0f | getCanGoToGame) && !purchaseDialogActivated)
            {
                bool readyTochange = false;
                // Once readyTochange becomes true, later slots are skipped, so at most one action
                // runs per frame.
                for (int i = 0; i < 10; i++)
                {
                    // Slot 6, and slots 4 and 5, are only live when in-app purchases are enabled.
                    if (i != 6 || Platform_InAppPurchasesEnabled)
                    {
                        if (i != 4 && i != 5 || Platform_InAppPurchasesEnabled)
                        {
                            if (!readyTochange)
                            {
                                int width = 340;
                                int height = 90;
                                if (i == 9)
                                {
                                    height = 50;
                                    width = 100;
                                }
                                else if (i == 0 || i == 2)
                                {
                                    // Slots 0 and 2 accept taps only once their bonus has reached
                                    // level 10, using a 320 by 150 area. Below that, a zero-size
                                    // area makes them untappable.
                                    if ((i == 0 && UnlockedKnowledgeBonus >= 10) || (i == 2 && UnlockedTimeBonus >= 10))
                                    {
                                        height = 150;
                                        width = 320;
                                    }
                                    else
                                    {
                                        width = 0;
                                        height = 0;
                                    }
                                }
                                else
                                {
                                    height = 60;
                                    width = 140;
                                }

                                // The stored X is page-relative, so MenuOrigin.X is added to
                                // compare it with the tap in screen space.
                                readyTochange = MathStuff.CheckPointCollision(true, new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y), 1f, width, height, TapReleaseLocation);
                                // Controller selection maps ShopButton 0, 1 and 2 to slots 1, 3
                                // and 9. This applies only when the page is in place and
                                // GetCanGoToGame reported an activation.
                                if (MenuOrigin.X == 1600f)
                                {
                                    if (i == 1 && getCanGoToGame && controllermatrix.ShopButton == 0)
                                    {
                                        readyTochange = true;
                                    }
                                    if (i == 3 && getCanGoToGame && controllermatrix.ShopButton == 1)
                                    {
                                        readyTochange = true;
                                    }
                                    if (i == 9 && getCanGoToGame && controllermatrix.ShopButton == 2)
                                    {
                                        readyTochange = true;
                                    }
                                }
                                if (readyTochange)
                                {
                                    UpdatePerksButtonActions(i);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void UpdatePerksButtonActions(int cnt)
        {
            // The flag is cleared on every call, so it only stays true when one of the maxed
            // branches below sets it.
            MaxedRankInvalidPurchase = false;
            // Slots 0 to 7 play the confirm sound. Slot 8 does nothing, and slot 9 is handled
            // separately below.
            if (cnt < 8)
            {
                PlaySoundEffect(SFXConfirm, 1f, 0f, true);
                // At level 10 or above, the purchase dialog is still opened, at the first price
                // and with MaxedRankInvalidPurchase set. This branch also keeps the level from
                // indexing past PerkPrices[9] in the branches below.
                if (((cnt == 0 || cnt == 1) || cnt == 4) && UnlockedKnowledgeBonus >= 10)
                {
                    MaxedRankInvalidPurchase = true;
                    BeginKnowledgePurchase(PerkPrices[0], 1, false);
                    purchaseDialogActivated = true;
                }
                else if (((cnt == 2 || cnt == 3) || cnt == 5) && UnlockedTimeBonus >= 10)
                {
                    MaxedRankInvalidPurchase = true;
                    BeginKnowledgePurchase(PerkPrices[0], 1, false);
                    purchaseDialogActivated = true;
                }
                else if (cnt == 1)
                {
                    // The price follows the current level. The second argument is 1 for the
                    // knowledge bonus and 2 for the time bonus (slot 3).
                    BeginKnowledgePurchase(PerkPrices[UnlockedKnowledgeBonus], 1, false);
                    purchaseDialogActivated = true;
                }
                else if (cnt == 3)
                {
                    BeginKnowledgePurchase(PerkPrices[UnlockedTimeBonus], 2, false);
                    purchaseDialogActivated = true;
                }
                else if (cnt == 4)
                {
                    // Slots 4 and 5 skip the purchase dialog and call CheckUpgrades with a
                    // different flag each.
                    CheckUpgrades(true, false, false);
                }
                else if (cnt == 5)
                {
                    CheckUpgrades(false, true, false);
                }
                else if (cnt == 6)
                {
                    if (Platform_InAppPurchasesEnabled)
                    {
                        RestorePurchases();
                    }
                }
                else if (cnt == 7)
                {
                    RateApp();
                }
            }
            if (cnt == 9)
            {
                // With no level active in mode 0, back acts only when the zoom is exactly 20 and
                // the menu alpha is not already 1. It clears entry 1 of the pressed-this-frame
                // flags so that press is not handled again, then slides the menu to
                // ReturnFromPerksMenuX.
                if (mode == 0 && LevelActiveWonOrFailed == Gamestates.NoLevelActive)
                {
                    if (MenuZoom.X > 1f && MenuTargetAlpha != 1f && MenuZoom.X == 20f)
                    {
                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[1] = false;
                        PlaySoundEffect(SFXBackButton, 1f, 0f, true);
                        MenuTargetOrigin.SetMenuTargetOriginX(ReturnFromPerksMenuX);
                        MenuTargetAlpha = 1f;
                        return;
                    }
                }
                else if (!ExitConfirmed && MenuOrigin != Vector2.Zero && MenuTargetOrigin.GetMenuTargetOrigin() != Vector2.Zero)
                {
                    if (MenuTargetZoom.X != 20f)
                    {
                        PlaySoundEffect(SFXBackButton, 1f, 0f, true);
                    }
                    MenuTargetOrigin.SetMenuTargetOriginX(ReturnFromPerksMenuX);
                    MenuTargetAlpha = 1f;
                }
            }
        }
    }
}
