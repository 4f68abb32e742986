/*
 * Draws the perks shop screen and holds the sound helpers the menus use. The screen is drawn in
 * layers: a title, a coin icon with the knowledge total, two three-line descriptions, a back
 * button, and then up to eight perk slots. Two of those slots show a ten-segment progress bar, and
 * four buy buttons turn into grey "maximum" plates once their perk is bought or fully unlocked.
 * Every element is placed relative to MenuOrigin.X and faded by KnowldgePurchaseAlpha. The sound
 * helpers choose a clip at random and play it through PlaySoundEffect. That method creates a new
 * SoundEffectInstance for each call and records it in ActiveInstances or ActiveButtonInstances,
 * and PauseSoundEffects later pauses the recorded instances that are still playing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using ObtaTix.Engine.Localization;
using ObtaTix.Player_Dir;

namespace ObtaTix
{
    public partial class Game1 /// <summary>
                               /// This is the main type for your game
                               /// </summary>
    {
        /// <summary>
        /// Called once per frame while the perks screen is shown. BaseButtonColor fills the back
        /// button and the normal perk buttons; the panels, maxed plates and bar segments use fixed
        /// colours.
        /// </summary>
        public void DrawPerksScreen(Color BaseButtonColor)
        {
            // Both branches draw the title at the same place and size; they differ only in where
            // the text comes from, which is the localization table or Localize.
            if (FlagSettings.Platform_UsingLocalizedText)
            {
                // The title's horizontal position is -1555 plus MenuOrigin.X, so it slides along
                // with the menu, and its alpha follows KnowldgePurchaseAlpha so it fades in and
                // out with the screen.
                DrawTextWithDropShadow(Localization.GetText("SHOP", (int)StringID.Button_Shop), Rescale(2.5f), Reposition(new Vector2(-1555 + MenuOrigin.X, 30)), Color.White, 1 * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, false);
            }
            else
                DrawTextWithDropShadow(Localize(StringID.MissionInfoShop), Rescale(2.5f), Reposition(new Vector2(-1555 + MenuOrigin.X, 30)), Color.White, 1 * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, false);

            {
                // The coin icon sits just left of the knowledge text drawn below at x -1545.
                // CoinScaleMultiplier lets its size change apart from the text.
                blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(-1557 + MenuOrigin.X, 62)), CoinRectangle, new Color(1f, 1f, 1f), 0, new Vector2(0, 0), Rescale(1.2f * CoinScaleMultiplier), SpriteEffects.None, 0);
                // When knowledge was just earned, the total is split into the old value plus the
                // gain. For example, TotalKnowledge 120 with Knowledgeearned 20 reads "100 + 20".
                if (Knowledgeearned != 0)
                {
                    // Holds the separator between the old total and the gain.
                    string numbershit2 = " + ";

                    // A negative gain already prints its own minus sign, so only a space is used.
                    // For example, total 95 with earned -5 gives "100 -5".
                    if (Knowledgeearned < 0)
                        numbershit2 = " ";

                    // The (int) casts drop any fraction of Knowledgeearned both in the subtraction
                    // and in the printed gain.
                    if (FlagSettings.Platform_UsingLocalizedText)
                    {
                        // The knowledge text is drawn at a fixed alpha of .8 and does not fade
                        // with KnowldgePurchaseAlpha, unlike the title.
                        DrawTextWithDropShadow(Localization.GetText("Knowledge: ", (int)StringID.GameInfo_Knowledge) + (TotalKnowledge - (int)Knowledgeearned) + numbershit2 + (int)Knowledgeearned, Rescale(1),
                            Reposition(new Vector2(-1545 + MenuOrigin.X, 60)), Color.White, .8f, NewFont, PointBlendBatch, ScreenResolution);
                    }
                    else
                        DrawTextWithDropShadow(Localize(StringID.Knowledge) + (TotalKnowledge - (int)Knowledgeearned) + numbershit2 + (int)Knowledgeearned, Rescale(1),
                         Reposition(new Vector2(-1545 + MenuOrigin.X, 60)), Color.White, .8f, NewFont, PointBlendBatch, ScreenResolution);
                }

                else
                if (FlagSettings.Platform_UsingLocalizedText)
                {
                    // With no recent gain, only the current total is shown after the label.
                    DrawTextWithDropShadow(Localization.GetText("Knowledge: ", (int)StringID.GameInfo_Knowledge) + TotalKnowledge, Rescale(1),
                Reposition(new Vector2(-1545 + MenuOrigin.X, 60)), Color.White, .8f, NewFont, PointBlendBatch, ScreenResolution);
                }
                else
                    DrawTextWithDropShadow(Localize(StringID.Knowledge) + TotalKnowledge, Rescale(1),
                  Reposition(new Vector2(-1545 + MenuOrigin.X, 60)), Color.White, .8f, NewFont, PointBlendBatch, ScreenResolution);


                //INCREASE THE KNOWLEDGE EARNED FROM PLAYING EACH LEVEL
                //INCREASE THE TIME LIMIT FOR FINISHING EACH LEVEL



                if (FlagSettings.Platform_UsingLocalizedText)
                {
                    // The localized description is split at each tilde into separate lines.
                    // Reading indexes 0 to 2 needs the string to give at least three pieces; a
                    // shorter translation makes the indexing throw.
                    List<string> TextToUse = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("Increase the knowledge~earned from playing~each level", (int)StringID.Perks_KBonusInfo));

                    // The three lines are spaced 15 units apart vertically, at 85, 70 and 55 above
                    // the first perk panel's Y.
                    string FirstLine = TextToUse[0];
                    string SecondLine = TextToUse[1];
                    string ThirdLine = TextToUse[2];

                    // The description is half-transparent white, multiplied again by the screen
                    // fade, and centred over perk slot 0.
                    DrawJustifiedText(FirstLine, Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[0].Y - 85)),
                           Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);

                    DrawJustifiedText(SecondLine, Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[0].Y - 70)),
                               Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);

                    DrawJustifiedText(ThirdLine, Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[0].Y - 55)),
                               Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);


                    // The time description follows the same three-line tilde rule as the knowledge
                    // one above.
                    List<string> TextToUseb = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("Increase the time~limit for completing~each level", (int)StringID.Perks_TBonusInfo));

                    string FirstLineb = TextToUseb[0];
                    string SecondLineb = TextToUseb[1];
                    string ThirdLineb = TextToUseb[2];

                    // X comes from slot 2 but Y still comes from slot 0, so both descriptions sit
                    // on the same row whatever Y slot 2 has.
                    DrawJustifiedText(FirstLineb, Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[0].Y - 85)),
                           Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);

                    DrawJustifiedText(SecondLineb, Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[0].Y - 70)),
                               Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);

                    DrawJustifiedText(ThirdLineb, Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[0].Y - 55)),
                               Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);
                }
                else
                {
                    // Without localized text, each description line has its own string ID, so no
                    // splitting is needed. Fg30 to Fg32 go over slot 0 and Fg33 to Fg35 over slot
                    // 2.
                    DrawJustifiedText(Localize(StringID.Fg30), Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[0].Y - 85)),
                                    Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);

                    DrawJustifiedText(Localize(StringID.Fg31), Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[0].Y - 70)),
                        Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);

                    DrawJustifiedText(Localize(StringID.Fg32), Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[0].Y - 55)),
                        Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);




                    // Same offsets as the localized branch: slot 2's X with slot 0's Y.
                    DrawJustifiedText(Localize(StringID.Fg33), Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[0].Y - 85)), Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);
                    DrawJustifiedText(Localize(StringID.Fg34), Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[0].Y - 70)), Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);
                    DrawJustifiedText(Localize(StringID.Fg35), Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[0].Y - 55)), Color.White * .5f * KnowldgePurchaseAlpha, 1, NewFont, PointBlendBatch, ScreenResolution);
                }

                //BACK
                if (Obbenex_Player.IsUsingController && controllermatrix.ShopButton == 2)
                    PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[9].X + MenuOrigin.X, PerkButtonPositions[9].Y)), WhitePixel2x2Rectangle, FlagSettings.ResultsControolerCOlor * KnowldgePurchaseAlpha, 0, Vector2.One,
                        Reposition(new Vector2(55, 20) + new Vector2(5, 5)), SpriteEffects.None, 0);

                // The back button uses slot 9 of PerkButtonPositions and PerkButtonNames. Its
                // controller highlight, drawn just before it when ShopButton is 2, is 5 units
                // larger in each half-size, so it shows as a border behind the button.
                // WhitePixel2x2Rectangle with origin Vector2.One centres the 2x2 pixel on the
                // position, so a scale of (55,20) gives a box 110 by 40 before Reposition.
                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[9].X + MenuOrigin.X, PerkButtonPositions[9].Y)), WhitePixel2x2Rectangle, BaseButtonColor * KnowldgePurchaseAlpha, 0, Vector2.One,
                    Reposition(new Vector2(55, 20)), SpriteEffects.None, 0);
                // The label is drawn after the box so it appears on top of it.
                DrawJustifiedText(PerkButtonNames[9], Rescale(1.5f), Reposition(new Vector2(PerkButtonPositions[9].X + MenuOrigin.X, PerkButtonPositions[9].Y)),
                               Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);

                //Perk Buttons
                for (int i = 0; i < 8; i++)
                {
                    // Slot 6 is drawn only when in-app purchases are enabled.
                    if (i != 6 || Platform_InAppPurchasesEnabled)
                    {
                        // Precedence reads this as (i not 4 and not 5) or purchases enabled, so
                        // slots 4 and 5 also need in-app purchases. Slot 7 always passes both
                        // checks.
                        if (i != 4 && i != 5 || Platform_InAppPurchasesEnabled)
                        {
                            // Offset shifts every label down by 10 units. Scale is 1.5 for the two
                            // panel titles and is lowered to 1.2 for button labels.
                            float Offset = 10;
                            float Scale = 1.5f;

                            // Slots 0 and 2 are the knowledge and time panels rather than buttons:
                            // a dark 320 by 210 backing, before Reposition, with the title near
                            // its top.
                            if (i == 0 || i == 2)
                            {
                                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y)), WhitePixel2x2Rectangle, new Color(30, 30, 30) * KnowldgePurchaseAlpha, 0, Vector2.One,
                                    Reposition(new Vector2(160, 105)), SpriteEffects.None, 0);

                                // The title sits 27 units above the panel centre, which is -37
                                // plus the offset of 10.
                                DrawJustifiedText(PerkButtonNames[i], Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y - 37 + Offset)),
                                       Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                            }
                            else
                            {
                                // Every other slot is a buy button and uses the smaller 1.2 label
                                // scale.
                                Scale = 1.2f;
                                // Slots 1 and 4 are replaced once Pack1Purchased is set or
                                // UnlockedKnowledgeBonus reaches its cap of 10, the same count as
                                // the bar segments.
                                if (i == 1 || i == 4)
                                    if (Pack1Purchased || UnlockedKnowledgeBonus == 10)
                                    {
                                        // Only slot 1 draws the "maximum" plate; slot 4 draws
                                        // nothing in this state.
                                        if (i == 1)
                                        {
                                            // The controller highlight still appears on the maxed
                                            // plate when ShopButton is 0, so keyboard and pad
                                            // navigation does not lose its cursor. It is .7 as
                                            // opaque as a normal highlight.
                                            if (controllermatrix.ShopButton == 0 && Obbenex_Player.IsUsingController)
                                                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[i].Y)), WhitePixel2x2Rectangle, FlagSettings.ResultsControolerCOlor * KnowldgePurchaseAlpha * .7f, 0, Vector2.One,
                                Reposition(new Vector2(125, 25)), SpriteEffects.None, 0);

                                            // The plate uses slot 0's X but slot 1's Y, so it is
                                            // centred under the knowledge panel.
                                            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[i].Y)), WhitePixel2x2Rectangle, new Color(20, 20, 20) * KnowldgePurchaseAlpha, 0, Vector2.One,
                                Reposition(new Vector2(120, 20)), SpriteEffects.None, 0);

                                            // The grey 0.3 white text marks the button as no
                                            // longer usable.
                                            if (FlagSettings.Platform_UsingLocalizedText)
                                            {
                                                // perkStrings is a field that is overwritten here
                                                // each frame. The message must split into at least
                                                // two pieces at the tilde.
                                                perkStrings = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("MAXIMUM KNOWLEDGE~MULTIPLIER REACHED", (int)StringID.Button_KMax));

                                                string FirstLine = perkStrings[0];
                                                string SecondLine = perkStrings[1];

                                                // The two lines sit at -10 and +10 from the plate
                                                // centre once Offset is added.
                                                DrawJustifiedText(FirstLine, Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[i].Y - 20 + Offset)),
                                                  Color.White * .3f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);

                                                DrawJustifiedText(SecondLine, Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[i].Y + Offset)),
                                                  Color.White * .3f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                            }
                                            else
                                            {
                                                // Fg36 and Fg37 are the two unlocalized lines of the
                                                // knowledge "maximum" message.
                                                DrawJustifiedText(Localize(StringID.Fg36), Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[i].Y - 20 + Offset)),
                                                   Color.White * .3f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);

                                                DrawJustifiedText(Localize(StringID.Fg37), Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[0].X + MenuOrigin.X, PerkButtonPositions[i].Y + Offset)),
                                                   Color.White * .3f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                            }
                                        }
                                        // Skips the normal button drawing below. The bar section
                                        // only runs for slots 0 and 2, so it is not affected.
                                        continue;
                                    }

                                // Mirrors the knowledge case for slots 3 and 5, which depend on
                                // Pack2Purchased or UnlockedTimeBonus reaching 10.
                                if (i == 3 || i == 5)
                                    if (Pack2Purchased || UnlockedTimeBonus == 10)
                                    {
                                        if (i == 3)
                                        {
                                            // The highlight appears when ShopButton is 1, which
                                            // matches slot 3's normal highlight rule below.
                                            if (controllermatrix.ShopButton == 1 && Obbenex_Player.IsUsingController && i == 3)
                                                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[i].Y)), WhitePixel2x2Rectangle, FlagSettings.ResultsControolerCOlor * KnowldgePurchaseAlpha * .7f, 0, Vector2.One,
                                Reposition(new Vector2(125, 25)), SpriteEffects.None, 0);

                                            // The plate uses slot 2's X with slot 3's Y, so it
                                            // sits under the time panel.
                                            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[i].Y)), WhitePixel2x2Rectangle, new Color(20, 20, 20) * KnowldgePurchaseAlpha, 0, Vector2.One,
                                Reposition(new Vector2(120, 20)), SpriteEffects.None, 0);

                                            if (FlagSettings.Platform_UsingLocalizedText)
                                            {
                                                // Same tilde rule as the knowledge message: at least
                                                // two pieces are needed.
                                                perkStrings = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("MAXIMUM TIME~MULTIPLIER UNLOCKED", (int)StringID.Button_TMax));

                                                string FirstLine = perkStrings[0];
                                                string SecondLine = perkStrings[1];

                                                DrawJustifiedText(FirstLine, Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[i].Y - 20 + Offset)),
                                 Color.White * .3f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);

                                                DrawJustifiedText(SecondLine, Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[i].Y + Offset)),
                                 Color.White * .3f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                            }
                                            else
                                            {
                                                // Fg38 and Fg39 are the unlocalized time "maximum"
                                                // lines.
                                                DrawJustifiedText(Localize(StringID.Fg38), Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[i].Y - 20 + Offset)),
                                                    Color.White * .3f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);

                                                DrawJustifiedText(Localize(StringID.Fg39), Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[2].X + MenuOrigin.X, PerkButtonPositions[i].Y + Offset)),
                                                    Color.White * .3f, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                            }
                                        }
                                        // Skips normal drawing for slots 3 and 5 once they are
                                        // maxed.
                                        continue;
                                    }

                                // ShopButton 0 selects slot 1 and ShopButton 1 selects slot 3.
                                // Other slots never get a highlight in this loop.
                                Vector2 SelectionOffset = Vector2.Zero;
                                bool SholdShowController = false;

                                if (i == 1 && Obbenex_Player.IsUsingController && controllermatrix.ShopButton == 0 || i == 3 && Obbenex_Player.IsUsingController && controllermatrix.ShopButton == 1)
                                {
                                    // Grows the highlight by 5 half-units each way, so a button
                                    // 140 by 40 gets a 150 by 50 border, before Reposition.
                                    SelectionOffset = new Vector2(5, 5);
                                    SholdShowController = true;
                                }

                                // The highlight is drawn before the button so the button covers
                                // its centre.
                                if (SholdShowController)
                                    PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y)), WhitePixel2x2Rectangle, FlagSettings.ResultsControolerCOlor * KnowldgePurchaseAlpha, 0, Vector2.One,
                    Reposition(new Vector2(70, 20) + SelectionOffset), SpriteEffects.None, 0);

                                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y)), WhitePixel2x2Rectangle, BaseButtonColor * KnowldgePurchaseAlpha, 0, Vector2.One,
                                    Reposition(new Vector2(70, 20)), SpriteEffects.None, 0);

                                // Button labels take two lines, from PerkButtonNames and
                                // PerkButtonNamesSecondLine, placed at -10 and +10 from the button
                                // centre.
                                DrawJustifiedText(PerkButtonNames[i], Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y - 20 + Offset)),
                                       Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                DrawJustifiedText(PerkButtonNamesSecondLine[i], Rescale(Scale), Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y + Offset)),
                                       Color.White, KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                            }

                            // For the two panels, a percentage line and a ten-segment bar are
                            // drawn under the title.
                            if (i == 0 || i == 2)
                            {
                                int currValue = 0;

                                if (i == 0)
                                {
                                    // Each unlocked knowledge step is worth 10 percent. For
                                    // example, 3 steps read "+ 30 %".
                                    currValue = UnlockedKnowledgeBonus;

                                    if (FlagSettings.Platform_UsingLocalizedText)
                                    {
                                        DrawJustifiedText(Localization.GetText("Knowledge: ", (int)StringID.GameInfo_Knowledge) + " + " + (currValue * 10) + " %",
                                   Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y)),
                                   Color.White, .5f * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                    }
                                    else
                                        DrawJustifiedText(Localize(StringID.Knowledge) + " + " + (currValue * 10) + " %",
                            Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y)),
                            Color.White, .5f * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                }
                                else
                                {
                                    // The time percentage comes from UnlockedTimeBonus multiplied
                                    // by TimeBonusPercentage, not from a fixed 10.
                                    currValue = UnlockedTimeBonus;
                                    if (FlagSettings.Platform_UsingLocalizedText)
                                    {
                                        DrawJustifiedText(Localization.GetText("TIMERS", (int)StringID.GameInfo_Timers) + " + " + (currValue * TimeBonusPercentage) + " %",
                                   Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y)),
                                   Color.White, .5f * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                    }
                                    else
                                        DrawJustifiedText(Localize(StringID.Fg40) + " + " + (currValue * TimeBonusPercentage) + " %",
                                   Rescale(1.2f), Reposition(new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y)),
                                   Color.White, .5f * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution);
                                }

                                // Moves the whole bar 6 units below the panel centre.
                                // BonusBarPositions gives each segment's offset inside the bar.
                                float YOffset = 6;

                                // Ten segments are drawn in a separate batch,
                                // pointSpritebatchbopLayer, each as a grey 16-unit square with a
                                // 10-unit inner square.
                                for (int j = 0; j < 10; j++)
                                {
                                    pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(BonusBarPositions[j] + new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y + YOffset)),
                                        WhitePixel2x2Rectangle, new Color(100, 100, 100) * KnowldgePurchaseAlpha, 0, Vector2.One,
                                    Reposition(new Vector2(8, 8)), SpriteEffects.None, 0);

                                    // Segments below the unlocked count are filled green and the
                                    // rest black. With currValue 3, segments 0 to 2 are green and
                                    // 3 to 9 are black.
                                    if (j < currValue)
                                    {
                                        pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(BonusBarPositions[j] + new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y + YOffset)),
                                        WhitePixel2x2Rectangle, new Color(90, 200, 90) * KnowldgePurchaseAlpha, 0, Vector2.One,
                                    Reposition(new Vector2(5, 5)), SpriteEffects.None, 0);
                                    }
                                    else
                                    {
                                        pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(BonusBarPositions[j] + new Vector2(PerkButtonPositions[i].X + MenuOrigin.X, PerkButtonPositions[i].Y + YOffset)),
                                        WhitePixel2x2Rectangle, new Color(0, 0, 0) * KnowldgePurchaseAlpha, 0, Vector2.One,
                                    Reposition(new Vector2(5, 5)), SpriteEffects.None, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a controller rumble and then plays one of five error clips, picked uniformly.
        /// </summary>
        public void PlayWrongButtonSound()
        {
            // Rnd.Next with an upper bound of 5 returns 0 to 4, matching the five cases, so every
            // call plays something.
            int RandomNum = Rnd.Next(0, 5);
            obbenexplayer.inputmap.DoRumbleForPressingWrongButton();

            switch (RandomNum)
            {
                case 0:
                    {
                        // Each PlaySoundEffect call makes its own instance, so playing the clip
                        // twice starts two overlapping copies. Both are tracked in
                        // ActiveInstances.
                        PlaySoundEffect(SFXWButton09, 1 * SFXVolume, 0);
                        PlaySoundEffect(SFXWButton09, 1 * SFXVolume, 0);
                        break;
                    }
                case 1:
                    {
                        PlaySoundEffect(SFXWButton04, 1 * SFXVolume, 0);
                        PlaySoundEffect(SFXWButton04, 1 * SFXVolume, 0);
                        break;
                    }
                case 2:
                    {
                        PlaySoundEffect(SFXWButton08, 1 * SFXVolume, 0);
                        PlaySoundEffect(SFXWButton08, 1 * SFXVolume, 0);
                        break;
                    }
                case 3:
                    {
                        PlaySoundEffect(SFXWButton06, 1 * SFXVolume, 0);
                        PlaySoundEffect(SFXWButton06, 1 * SFXVolume, 0);
                        break;
                    }
                case 4:
                    {
                        PlaySoundEffect(SFXWButton07, 1 * SFXVolume, 0);
                        PlaySoundEffect(SFXWButton07, 1 * SFXVolume, 0);
                        break;
                    }
            }
        }

        //Based On A Bunch Of Random For Auditory Flavor
        public void PlayButtonSound(int PassedInNumber, bool UsePassedInNumber, bool menu = false, float Picth = 0, float VolMod = 1)
        {
            // Forwards to the full overload with no override and no override value.
            PlayButtonSound(PassedInNumber, UsePassedInNumber, menu, false, 0, Picth, VolMod);
        }
        /// <summary>
        /// Chooses one of ten button clips and plays it at a volume scaled by menu, global and
        /// per-call factors.
        /// </summary>
        public void PlayButtonSound(int PassedInNumber, bool UsePassedInNumber, bool MenuActive, bool OverrideRnd, int OverridendValue, float Pitch = 0, float VolMod = 1)
        {
            float MenuVolumeMultiplier = 1;

            // Outside menus only the first eight clips (0 to 7) can be chosen at random.
            int rnd = Rnd.Next(0, 8);

            if (MenuActive)
            {
                // Menus widen the range to 0 to 9, so SFXButton09 and SFXButton10 play at random
                // only in menus. They also switch to the menu volume multiplier.
                rnd = Rnd.Next(0, 10);
                MenuVolumeMultiplier = MenButtonVolumeOverride;
            }


            // A passed number replaces the random choice. A value outside 0 to 9 matches no branch
            // below, so no sound plays.
            if (UsePassedInNumber)
                rnd = PassedInNumber;

            // For example, a menu multiplier of .5, SFXVolume of .8 and VolMod of 1 give a volume
            // of .4.
            float calculatedVol = MenuVolumeMultiplier * SFXVolume * VolMod;


            // The checks are separate ifs, but rnd holds a single value, so at most one clip
            // plays.
            if (rnd == 0)
                PlaySoundEffect(SFXButton01, calculatedVol, Pitch);

            if (rnd == 1)
                PlaySoundEffect(SFXButton02, calculatedVol, Pitch);

            if (rnd == 2)
                PlaySoundEffect(SFXButton03, calculatedVol, Pitch);

            if (rnd == 3)
                PlaySoundEffect(SFXButton04, calculatedVol, Pitch);

            if (rnd == 4)
                PlaySoundEffect(SFXButton05, calculatedVol, Pitch);

            if (rnd == 5)
                PlaySoundEffect(SFXButton06, calculatedVol, Pitch);

            if (rnd == 6)
                PlaySoundEffect(SFXButton07, calculatedVol, Pitch);

            if (rnd == 7)
                PlaySoundEffect(SFXButton08, calculatedVol, Pitch);

            if (rnd == 8)
                PlaySoundEffect(SFXButton09, calculatedVol, Pitch);

            if (rnd == 9)
                PlaySoundEffect(SFXButton10, calculatedVol, Pitch);
        }

        //Play Sound
        public void PlaySoundEffect(SoundEffect thisSound, float Vol, float Pitch, bool ToButtonList)
        {
            // Returns without creating an instance when either Vol or SFXVolume is zero. Callers
            // that already folded SFXVolume into Vol are still caught here.
            if ((Vol * SFXVolume) == 0)
                return;

            // Any exception from creating, setting up or playing the instance is caught and
            // ignored. The sound is then neither played nor recorded in a list.
            try
            {
                // A new instance each time lets the same SoundEffect overlap itself and be paused
                // on its own later.
                SoundEffectInstance SEInstance = thisSound.CreateInstance();

                SEInstance.Volume = Vol;
                SEInstance.Pitch = Pitch;
                SEInstance.Play();
                // ToButtonList chooses which list tracks the instance, so button sounds and other
                // sounds are kept apart for PauseSoundEffects.
                if (!ToButtonList)
                    ActiveInstances.Add(SEInstance);
                else
                    ActiveButtonInstances.Add(SEInstance);
            }
            catch (Exception)
            {

            }
        }

        //Handle Updating Sounds From PLaying To Paused
        private void PauseSoundEffects()
        {
            // Only instances still in the Playing state are paused; stopped or already paused
            // ones, and null entries, are left alone.
            for (int i = ActiveInstances.Count - 1; i >= 0; i--)
            {
                if (ActiveInstances[i] != null)
                {
                    if (ActiveInstances[i].State == SoundState.Playing)
                    {
                        ActiveInstances[i].Pause();
                    }
                }
            }

            // Button sounds are paused the same way, from their own list.
            for (int i = ActiveButtonInstances.Count - 1; i >= 0; i--)
            {
                if (ActiveButtonInstances[i] != null)
                {
                    if (ActiveButtonInstances[i].State == SoundState.Playing)
                    {
                        ActiveButtonInstances[i].Pause();
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that records the instance in ActiveInstances.
        /// </summary>
        public void PlaySoundEffect(SoundEffect thisSound, float Vol, float Pitch = 0)
        {
            PlaySoundEffect(thisSound, Vol, Pitch, false);
        }
    }
}
