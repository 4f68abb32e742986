/*
 * Builds the option button labels, draws the extras and options screen, and sets up random
 * background effects for the rush mode. UpdateButtonStrings writes labels into OptionButtonNames,
 * and DrawOptionsButtons reads them when it draws each button, so a label matches the settings
 * only after the update has run. Every text path picks between Localization.GetText and Localize
 * based on FlagSettings.Platform_UsingLocalizedText. PrepareObbenexRush picks rushselectedset and
 * the three effect sprites. setupObbenexRushEffects then reads those to set up each entry of
 * leveleffects as a gradient layer, a moving sprite or an unused slot. Both rush methods draw from
 * the shared Rnd.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Android.Content;
using Android.App;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using TRC_Helper;


using Rectangle = Microsoft.Xna.Framework.Rectangle;
using ObtaTix.Engine;






using ObtaTix.Engine.Localization;

using ObtaTix.ContollerNavigation;




namespace ObtaTix
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Rewrites the labels for option slots 0 (music), 1 (SFX), 2 (Kranji) and 5 (effects) from
        /// the current settings. All other slots of OptionButtonNames stay as they are.
        /// </summary>
        public void UpdateButtonStrings()
        {
            // Music label bands: exactly 0 gives OFF, any other value up to 0.75 (a negative one
            // too) gives MIN, and above 0.75 gives MAX. Each bare else pairs with the outer volume
            // test, because the inner if already has its own else.
            if (MaxVolume == 0f)
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[0] = Engine.Localization.Localization.GetText("Music Vol: OFF", (int)StringID.Setting_MusicVol_OFF);
                else
                    OptionButtonNames[0] = (Localize(StringID.Options12));

            else if (MaxVolume <= .75f )
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[0] = Engine.Localization.Localization.GetText("Music Vol: MIN", (int)StringID.Setting_MusicVol_MIN);
                else
                    OptionButtonNames[0] = (Localize(StringID.Options13));//"Music Vol: MIN";

            // This is a separate if and not a third else branch. The two tests above already cover
            // every value up to 0.75, so only one of the three labels is written for a given
            // volume.
            if (MaxVolume > .75f)
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[0] = Engine.Localization.Localization.GetText("Music Vol: MAX", (int)StringID.Setting_MusicVol_MAX);
                else
                    OptionButtonNames[0] = (Localize(StringID.Options1));//"Music Vol: MAX";

            // Runs after the volume bands, so a custom soundtrack overwrites whichever music label
            // was just set. It uses a literal string that does not pass through localization.
            if (CustomSoundtrack == true)
                OptionButtonNames[0] = "Disabled";

            // Uses the same three bands as music, for slot 1. For example, SFXVolume 0.5 is not 0
            // and is at most 0.75, so the label reads MIN.
            if (SFXVolume == 0f)
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[1] = Engine.Localization.Localization.GetText("SFX Vol: OFF", (int)StringID.Setting_SFXVol_OFF);
                else
                    OptionButtonNames[1] = (Localize(StringID.Options14));//"SFX Vol: OFF";

            else if (SFXVolume <= .75f)
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[1] = Engine.Localization.Localization.GetText("SFX Vol: MIN", (int)StringID.Setting_SFXVol_MIN);
                else
                    OptionButtonNames[1] = (Localize(StringID.Options15));//"SFX Vol: MIN";

            if (SFXVolume > .75f)
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[1] = Engine.Localization.Localization.GetText("SFX Vol: MAX", (int)StringID.Setting_SFXVol_MAX);
                else
                    OptionButtonNames[1] = (Localize(StringID.Options2));//"SFX Vol: MAX";

            // Slot 2 depends only on KanjiModeActive, so exactly one of its two labels is always
            // written.
            if (KanjiModeActive == true)
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[2] = Engine.Localization.Localization.GetText("Kranji: ON", (int)StringID.Setting_Kranji_ON);
                else
                    OptionButtonNames[2] = (Localize(StringID.Options16));//"Kranji: ON";
            else
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[2] = Engine.Localization.Localization.GetText("Kranji: OFF", (int)StringID.Setting_Kranji_OFF);
                else
                    OptionButtonNames[2] = (Localize(StringID.Options3));//"Kranji: OFF";

            // Effects bands: exactly 1 is FULL, any other positive value (one above 1 too) is MID,
            // and exactly 0 is OFF. A negative value matches no branch and leaves slot 5
            // unchanged.
            if (EffectsDrawValue == 1f)
                if (FlagSettings.Platform_UsingLocalizedText)
                    OptionButtonNames[5] = Engine.Localization.Localization.GetText("Effects: FULL", (int)StringID.Setting_Effects_FULL);
                else
                    OptionButtonNames[5] = (Localize(StringID.Options17));//"Effects: FULL";
            else
                if (EffectsDrawValue > 0f)
                    if (FlagSettings.Platform_UsingLocalizedText)
                        OptionButtonNames[5] = Engine.Localization.Localization.GetText("Effects: MID", (int)StringID.Setting_Effects_MID);
                    else
                        OptionButtonNames[5] = (Localize(StringID.Options18));//"Effects: MID";
                else
                    if (EffectsDrawValue == 0f)
                        if (FlagSettings.Platform_UsingLocalizedText)
                            OptionButtonNames[5] = Engine.Localization.Localization.GetText("Effects: OFF", (int)StringID.Setting_Effects_OFF);
                        else
                            OptionButtonNames[5] = (Localize(StringID.Options19));//"Effects: OFF";
        }

        #region drawOptionsButtons

        /// <summary>
        /// Draws nothing unless FreezeZoomTargetValue is below 2. Everything is faded by
        /// overallAlpha. KnowldgePurchaseAlpha also fades the Extras and Time Trial boxes and
        /// labels, but not the Back labels or the option buttons.
        /// </summary>
        public void DrawOptionsButtons()
        {
                 // The fade adds the first zygote's alpha to how far MenuZoom.X is below 1. For
                 // example, fAlpha 0.4 and MenuZoom.X 0.8 give 0.6, and the clamp brings a sum
                 // such as 1.3 down to 1.
                 float overallAlpha = zygotes[0].fAlpha + (1 - MenuZoom.X);
                overallAlpha = MathHelper.Clamp(overallAlpha, 0f, 1f);

            if (FreezeZoomTargetValue < 2f)
            {
                // The 2x2 white pixel is drawn with origin (1,1), so it is centred on the
                // position. Scale (50, 30) then covers 100 by 60 units before Reposition: one box
                // behind the Extras label 15 units above centre and the Back label 15 below.
                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(MenuOrigin.X + 140f / 2 + 0 * 245, MenuOrigin.Y + 240f * 2)), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * overallAlpha * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(100f / 2, 30f)), SpriteEffects.None, 0f);
                if (FlagSettings.Platform_UsingLocalizedText)
                {
                    DrawJustifiedText(Engine.Localization.Localization.GetText("EXTRAS", (int)StringID.Button_Extras), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 140f / 2, MenuOrigin.Y + 240f * 2 - 30f / 2)), Color.White, overallAlpha * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawJustifiedText(Engine.Localization.Localization.GetText("BACK", (int)StringID.Button_Back), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 140f / 2, MenuOrigin.Y + 240f * 2 + 30f / 2)), Color.White, overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
                else
                {
                    DrawJustifiedText(Localize(StringID.Extras), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 140f / 2, MenuOrigin.Y + 240f * 2 - 30f / 2)), Color.White, overallAlpha * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawJustifiedText(Localize(StringID.Back), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 140f / 2, MenuOrigin.Y + 240f * 2 + 30f / 2)), Color.White, overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
 
                }

                // Time Trial box at MenuOrigin + (700, 465), 140 by 30 units, faded by
                // KnowldgePurchaseAlpha like the Extras box.
                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(MenuOrigin.X + 1400f / 2 + 0 * 245, MenuOrigin.Y + 240f * 2 - 15)), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * overallAlpha * KnowldgePurchaseAlpha, 0f, Vector2.One, Reposition(new Vector2(140f / 2, 30f / 2)), SpriteEffects.None, 0f);

                // French shrinks the Time Trial label from scale 1.5 to 0.8.
                float additionalTimeTrialTextScale = 1.5f; if (language == Language.French) additionalTimeTrialTextScale = 0.8f;

                if (FlagSettings.Platform_UsingLocalizedText)
                    DrawJustifiedText(Engine.Localization.Localization.GetText("Time Trial", (int)StringID.WorldTitle_TimeTrial), Rescale(additionalTimeTrialTextScale), Reposition(new Vector2(MenuOrigin.X + 1400f / 2, MenuOrigin.Y + 240f * 2 - 15)), Color.White, overallAlpha * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                else
                    DrawJustifiedText(Localize(StringID.Options20), Rescale(additionalTimeTrialTextScale), Reposition(new Vector2(MenuOrigin.X + 1400f / 2, MenuOrigin.Y + 240f * 2 - 15)), Color.White, overallAlpha * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);

                // Back button to the right of Time Trial, 100 by 30 units, faded by overallAlpha
                // alone.
                PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(MenuOrigin.X + 1740f / 2 + 0 * 245, MenuOrigin.Y + 240f * 2 - 15)), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * overallAlpha, 0f, Vector2.One, Reposition(new Vector2(100f / 2, 30f / 2)), SpriteEffects.None, 0f);
                if (FlagSettings.Platform_UsingLocalizedText)
                {
                    DrawJustifiedText(Engine.Localization.Localization.GetText("BACK", (int)StringID.Button_Back), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 1740f / 2, MenuOrigin.Y + 240f * 2 - 15)), Color.White, overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    if (FlagSettings.IsConsoleVersion == true)
                    {
                        // Console builds add a full stop to the text and draw only the first
                        // tilde-separated piece, on a single line at Y + 100.
                        List<string> DescriptionList = BreakTextByTilde.getStringBrokeByTilde(Engine.Localization.Localization.GetText("In Time Trial Mode, play against the clock.", (int)StringID.Options21) + ".");

                        string Description01 = DescriptionList[0];

                        DrawJustifiedText(Description01, Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 2400f / 2, MenuOrigin.Y + 100f)), Color.White, overallAlpha * .5f, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    else
                    {

                        // The text is split on tildes, and this path reads two pieces. The
                        // localized string therefore needs a tilde so that DescriptionList has a
                        // second entry to index.
                        List<string> DescriptionList = BreakTextByTilde.getStringBrokeByTilde(Engine.Localization.Localization.GetText("In Time Trial Mode, play against the clock~and set times on the global leaderboards.", (int)StringID.Level_TimeTrialDesc));

                        string Description01 = DescriptionList[0];
                        string Description02 = DescriptionList[1];

                        DrawJustifiedText(Description01, Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 2400f / 2, MenuOrigin.Y + 90f)), Color.White, overallAlpha * .5f, NewFont, PointBlendBatch, ScreenResolution, false, true);
                        DrawJustifiedText(Description02, Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 2400f / 2, MenuOrigin.Y + 115f)), Color.White, overallAlpha * .5f, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                }
                else
                {
                    DrawJustifiedText(Localize(StringID.Back), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 1740f / 2, MenuOrigin.Y + 240f * 2 - 15)), Color.White, overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    // Without localized text, the two description lines come from two separate
                    // IDs, drawn at the same Y + 90 and Y + 115 as the tilde pieces.
                    DrawJustifiedText(Localize(StringID.Options21), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 2400f / 2, MenuOrigin.Y + 90f)), Color.White, overallAlpha * .5f, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    DrawJustifiedText(Localize(StringID.Options22), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 2400f / 2, MenuOrigin.Y + 115f)), Color.White, overallAlpha * .5f, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }
                // Which buttons get drawn, by index: 0 to 7 always take the common path; 8, 9 and
                // anything above 12 only while DeleteConfirmed is false; 10 only once it is true;
                // 11 and 12 in both states.
                for (int w = 0; w < BTNcount; w++)
                {
                    if (w <= 7 || (w > 7 && DeleteConfirmed == false))
                    {
                        // Indexes 10 to 12 bypass the common path and are handled below it.
                        if (w != 10 && w != 11 && w != 12)
                        {
                            bool PulsingAssistHighlight = false;

                            // SelectedExtrasButton counts only the buttons the controller can
                            // reach, so its values 0, 1, 2 and 3 map to button indexes 0, 1, 4 and
                            // 5.
                            if (FlagSettings.IsConsoleVersion == true)
                            {
                                if (w == 0 && ControllerNavigationMatrix.SelectedExtrasButton == 0) PulsingAssistHighlight = true;
                                else if (w == 1 && ControllerNavigationMatrix.SelectedExtrasButton == 1) PulsingAssistHighlight = true;
                                else if (w == 4 && ControllerNavigationMatrix.SelectedExtrasButton == 2) PulsingAssistHighlight = true;
                                else if (w == 5 && ControllerNavigationMatrix.SelectedExtrasButton == 3) PulsingAssistHighlight = true;

                            }

                            if (PulsingAssistHighlight == true)
                            {
                                // The highlight uses scale (125, 20), which is 250 by 40 units.
                                // That makes it 5 units larger on each side than the 240 by 30
                                // button drawn over it, so a 0.3 white border shows around the
                                // button.
                                PointBlendBatch.Draw(NumericTileSheet, Reposition(OptionButtonPositions[w] + MenuOrigin), new Rectangle?(WhitePixel2x2Rectangle), Color.White * overallAlpha * 0.3f, 0f, Vector2.One, Reposition(new Vector2(240f / 2, 30f / 2) + new Vector2(10f / 2, 10f / 2)), SpriteEffects.None, 0f);
                            }
                            // Every button's fill takes its pulse from PulsingButtons[0].fRed and
                            // its text colour from the same entry, so all buttons pulse together.
                            PointBlendBatch.Draw(NumericTileSheet, Reposition(OptionButtonPositions[w] + MenuOrigin), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * PulsingButtons[0].fRed * overallAlpha, 0f, Vector2.One, Reposition(new Vector2(240f / 2, 30f / 2)), SpriteEffects.None, 0f);
                            DrawJustifiedText(OptionButtonNames[w], Rescale(1.5f), Reposition(OptionButtonPositions[w] + MenuOrigin), PulsingButtons[0].GetColour(), overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                            // Without this continue, the button would also fall into the index 10
                            // to 12 handling below.
                            continue;
                        }
                    }

                    // Button 10 appears only after the deletion is confirmed; before that it is
                    // not drawn at all.
                    if (DeleteConfirmed == true && w == 10)
                    {
                        PointBlendBatch.Draw(NumericTileSheet, Reposition(OptionButtonPositions[w] + MenuOrigin), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * PulsingButtons[0].fRed * overallAlpha, 0f, Vector2.One, Reposition(new Vector2(240f / 2, 30f / 2)), SpriteEffects.None, 0f);
                        DrawJustifiedText(OptionButtonNames[w], Rescale(1.5f), Reposition(OptionButtonPositions[10] + MenuOrigin), PulsingButtons[0].GetColour(), overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    else
                    {
                        // Buttons 11 and 12 reach here whatever DeleteConfirmed is, so they are
                        // always drawn.
                        if (w == 11 || w == 12)
                        {
                            PointBlendBatch.Draw(NumericTileSheet, Reposition(OptionButtonPositions[w] + MenuOrigin), new Rectangle?(WhitePixel2x2Rectangle), BaseButtonColor * PulsingButtons[0].fRed * overallAlpha, 0f, Vector2.One, Reposition(new Vector2(240f / 2, 30f / 2)), SpriteEffects.None, 0f);
                            DrawJustifiedText(OptionButtonNames[w], Rescale(1.5f), Reposition(OptionButtonPositions[w] + MenuOrigin), PulsingButtons[0].GetColour(), overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                        }
                    }
                }

                // Draws the Options23 line at MenuOrigin + (400, 940) on every platform except
                // Switch.
                if(FlagSettings.PlatformIsSwitch == false)
                {
                    DrawJustifiedText(Localize(StringID.Options23), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f + 920f / 2)), Color.White, 0.4f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }

                // Before deletion, red warning lines are drawn at Y offsets 980, 1000 and 1020,
                // plus an exit prompt at Y − 420, which is −480 + 60.
                if (DeleteConfirmed == false)
                {

                    if (FlagSettings.Platform_UsingLocalizedText)
                    {
                        // The three tildes split the warning into three lines, read below as
                        // pieces 0 to 2.
                        List<string> DeletionList = BreakTextByTilde.getStringBrokeByTilde(Engine.Localization.Localization.GetText("Are You Sure you want to delete your saved data?~All knowledge earned will be lost and all~progress will be reset to the defaults.", (int)StringID.Data_Confirmation));

                        string Deletion01 = DeletionList[0];
                        string Deletion02 = DeletionList[1];
                        string Deletion03 = DeletionList[2];

                        

                        DrawJustifiedText(Deletion01, Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 20f)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                        DrawJustifiedText(Deletion02, Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 40f)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                        DrawJustifiedText(Deletion03, Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 60f)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                        // The French text is read as four pieces, so its translation needs a third
                        // tilde to give the line at offset 1040.
                        if (language == Engine.Localization.Language.French)
                        {
                            string Deletion04 = DeletionList[3];
                            DrawJustifiedText(Deletion04, Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 80f)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);

                        }

                        // The exit prompt uses GetText in both branches, whatever
                        // FlagSettings.Platform_UsingLocalizedText says.
                        DrawJustifiedText(Engine.Localization.Localization.GetText("Are you sure you want to exit?", (int)StringID.ExitPrompt), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y - 480f + 30f * 2)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }
                    else
                    {
                        DrawJustifiedText(Localize(StringID.Options24), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 20f)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                        DrawJustifiedText(Localize(StringID.Options25), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 40f)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                        DrawJustifiedText(Localize(StringID.Options26), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 60f)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                        DrawJustifiedText(Engine.Localization.Localization.GetText("Are you sure you want to exit?", (int)StringID.ExitPrompt), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y - 480f + 30f * 2)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }

                }
                else
                {
                    // After deletion, a single line at scale 2 and Y offset 1080 takes the place
                    // of the warnings.
                    if (FlagSettings.Platform_UsingLocalizedText)
                        DrawJustifiedText(Engine.Localization.Localization.GetText("Your save data has been deleted.", (int)StringID.Data_ConfirmDelete), Rescale(2f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 60f * 2)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    else
                        DrawJustifiedText(Localize(StringID.Options27), Rescale(2f), Reposition(new Vector2(MenuOrigin.X + 800f / 2, MenuOrigin.Y + 480f * 2 + 60f * 2)), Color.Red, 0.9f * overallAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                }

            }

        }
        #endregion

        #region ObbenexRush

        /// <summary>
        /// Picks a random theme for the rush mode and sets the three effect sprites. This must run
        /// before setupObbenexRushEffects, which reads rushselectedset and these sprites.
        /// </summary>
        public void PrepareObbenexRush()
        {

            // The two gradient layers use the same EffectAtlus01 regions on every run; only the
            // first sprite depends on the theme.
            Sprite02Rect = effects_gradientfromtop;
            LeveleffectsSprite02 = EffectAtlus01;

            Sprite03Rect = effects_gradientfrombottom;
            LeveleffectsSprite03 = EffectAtlus01;

            // With Next's upper bound exclusive, this draws 0 up to 12 + UnlockedThemes. Every
            // value from 12 up maps to the platelet, so unlocking themes raises its odds. For
            // example, with UnlockedThemes 2 the values 12 to 14 give the platelet, 3 chances in
            // 15.
            rushselectedset = Rnd.Next(0, 13 + UnlockedThemes);

            // Themes 0 and 2 set the same algae cell sprite, so it is twice as likely as any
            // single other theme.
            if (rushselectedset == 0)
            {
                Sprite01Rect = Effects_AlgaeCell;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 1)
            {
                // Themes 1 and 9 are the only ones that use an atlas other than EffectAtlus01 (05
                // and 02).
                Sprite01Rect = Effects_Saturn;
                LeveleffectsSprite01 = EffectAtlus05;
            }
            if (rushselectedset == 2)
            {
                Sprite01Rect = Effects_AlgaeCell;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 3)
            {
                Sprite01Rect = effects_Mysteron;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 4)
            {
                Sprite01Rect = effectsstar;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 5)
            {
                Sprite01Rect = effects_CrabClaw;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 6)
            {
                // Theme 6 uses a plain white pixel; setupObbenexRushEffects scales its sizes up by
                // 60.
                Sprite01Rect = whitepixel;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 7)
            {
                Sprite01Rect = effects_egg;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 8)
            {
                Sprite01Rect = effectsstarglow;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 9)
            {
                Sprite01Rect = Effects_Clouds;
                LeveleffectsSprite01 = EffectAtlus02;
            }
            if (rushselectedset == 10)
            {
                Sprite01Rect = downArrow;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset == 11)
            {
                Sprite01Rect = effects_ninja;
                LeveleffectsSprite01 = EffectAtlus01;
            }
            if (rushselectedset >= 12)
            {
                Sprite01Rect = effects_Platelet;
                LeveleffectsSprite01 = EffectAtlus01;
            }
        }

        /// <summary>
        /// Sets up each entry of leveleffects for a rush run, using rushselectedset and the sprites
        /// from PrepareObbenexRush. Entries 0 and 1 become gradient layers. Entries 2 to
        /// randomHowMany become moving sprites that share the random choices made once per run. Any
        /// later entries are parked as inactive.
        /// </summary>
        public void setupObbenexRushEffects()
        {
            #region populateEffects

            int RandY;
            int RandX;

            int sizeMin;
            int sizeMax;
            int randomHowMany;

            int rnd;

            

            rnd = Rnd.Next(0, 6);
            randomHowMany = Rnd.Next(1, 100);


            sizeMin = 200;
            sizeMax = 400;

            // Picks the density and size preset. 0 (1 in 6): 10 to 19 sprites at size 500 to 799.
            // 1 or 2: 50 to 99 at 50 to 199. 3: 80 to 99 at size 66 only, since Next(66, 67) can
            // only return 66. 4 or 5: 20 to 99 at 200 to 399. Sizes are in thousandths of scale.
            rnd = Rnd.Next(0, 6);

            if (rnd == 0)
            {
                randomHowMany = Rnd.Next(10, 20);
                sizeMin = 500;
                sizeMax = 800;
            }
            else if (rnd <= 2)
            {
                randomHowMany = Rnd.Next(50, 100);
                sizeMin = 50;
                sizeMax = 200;
            }
            else if (rnd == 3)
            {
                randomHowMany = Rnd.Next(80, 100);
                sizeMin = 66;
                sizeMax = 67;
            }
            else
            {
                randomHowMany = Rnd.Next(20, 100);
                sizeMin = 200;
                sizeMax = 400;
            }




            // Theme changes applied on top of the preset. For a star with RandomStarTexture 2 the
            // factor is 8, so 200 to 400 becomes 1600 to 3200, a scale of 1.6 to 3.2. For the
            // white pixel with preset 3, the range becomes 3960 to 4020.
            if (rushselectedset == 4)
            {
                int RandomStarTexture = Rnd.Next(0, 3);
                if (RandomStarTexture >= 1)
                {
                    sizeMin *= RandomStarTexture * 4;
                    sizeMax *= RandomStarTexture * 4;
                }
            }
            else if (rushselectedset == 6)
            {
                sizeMin *= 60;
                sizeMax *= 60;
            }
            else if (rushselectedset == 7 || rushselectedset == 11)
            {
                sizeMin *= 5;
                sizeMax *= 5;
            }
            else if (rushselectedset == 8)
            {
                sizeMin *= 50;
                sizeMax *= 50;
            }
            else if (rushselectedset == 1)
            {
                // Saturn keeps its sizes, but integer division cuts the count to a third; for
                // example, 10 becomes 3.
                randomHowMany /= 3;
            }



            // These are drawn once per run, so every sprite in the run follows the same bounce,
            // rotation, sign and speed rules.
            int tile = Rnd.Next(0, 5);
            int tile2 = Rnd.Next(0, 5);
            int rot = Rnd.Next(0, 7);
            int rotdir = Rnd.Next(0, 3);

            int tiledirections = Rnd.Next(0, 5);
            int tiledirections2 = Rnd.Next(0, 7);
            int spd = Rnd.Next(0, 8);

            int cnt = 0;
            foreach (Leveleffects le in leveleffects)
            {
                le.UniformRescale = true;
                le.drawtorectangle = false;

                if (cnt == 0)
                {
                    // Entry 0 is the top gradient, stretched non-uniformly to 800 wide around the
                    // centre (400, 240) and active from round 0.
                    le.colourspeed = 22;
                    le.scale = new Vector2(800, 1);
                    le.location = new Vector2(400, 240);
                    le.origin = new Vector2(400, 240);
                    le.SetAllColours(000, 000, 000, 080, 020, 080);
                    le.Sprite = LeveleffectsSprite02;


                    le.UniformRescale = false;
                    le.tiled = true;
                    le.bounce = true;
                    le.roundnumberwhenactive = 0;
                    le.active = true;


                }
                else if (cnt == 1)
                {
                    // Entry 1 is the bottom gradient, anchored at (0, 0) with the same stretch.
                    le.colourspeed = 15;
                    le.scale = new Vector2(800, 1);
                    le.location = new Vector2(0, 0);
                    le.origin = new Vector2(0, 0);
                    le.SetAllColours(000, 000, 000, 030, 050, 070);
                    le.Sprite = LeveleffectsSprite03;


                    le.UniformRescale = false;
                    le.tiled = true;
                    le.bounce = true;
                    le.roundnumberwhenactive = 0;
                    le.active = true;
                }

                else if (cnt <= randomHowMany)
                {
                    // Entries 2 through randomHowMany become sprites, so a run has randomHowMany −
                    // 1 of them, as far as leveleffects has room. For example, 15 gives entries 2
                    // to 15, which is 14 sprites.
                    le.Sprite = LeveleffectsSprite01;

                    le.SetAllColours(000, 000, 000, 055, 055, 120);
                    // Each sprite starts at a random point inside the 800 by 480 area.
                    le.location.Y = Rnd.Next(0, 480); le.location.X = Rnd.Next(0, 800);


                    le.colourspeed = 55;


                    // Sprites bounce only when tile is 2, a 1 in 5 chance per run.
                    le.bounce = false;
                    if (tile == 2)
                        le.bounce = true;

                    // A tile2 of 3 or 4 (2 in 5) turns rotation off for the whole run.
                    le.rotation = true;
                    if (tile2 > 2) le.rotation = false;

                    // A rot of 4 or 6 leaves the speed at 30. The ranges for rot 0, 1 and 5 are
                    // drawn again for each sprite, so speeds differ between sprites.
                    le.RotationSpeed = 30f;
                    if (rot == 0)
                        le.RotationSpeed = Rnd.Next(20, 50);
                    if (rot == 1)
                        le.RotationSpeed = Rnd.Next(30, 120);
                    if (rot == 2)
                        le.RotationSpeed = 15f;
                    if (rot == 3)
                        le.RotationSpeed = 40f;
                    if (rot == 4)
                        le.RotationSpeed = 30f;
                    if (rot == 5)
                        le.RotationSpeed = Rnd.Next(70, 100);
                    // When rotdir is 0 (1 in 3), each sprite flips its own spin by a separate coin
                    // toss; otherwise every speed stays positive.
                    if (rotdir == 0)
                        if (Rnd.Next(0, 2) == 0)
                            le.RotationSpeed = -le.RotationSpeed;

                    // The origin is set to half the width and height of the LeveleffectsSprite01
                    // texture.
                    le.origin = new Vector2(LeveleffectsSprite01.Width * 0.5f, LeveleffectsSprite01.Height * 0.5f);
                    // The size becomes scale: for example, 250 becomes 0.25 on both axes.
                    float rndsize = Rnd.Next(sizeMin, sizeMax) * 0.001f;
                    le.scale = new Vector2(rndsize, rndsize);

                    // Step sizes per axis, from 5 to 9 before any sign change.
                    RandY = Rnd.Next(5, 10);
                    RandX = Rnd.Next(5, 10);

                    int rnd2 = Rnd.Next(0, 2);

                    // Unless tiledirections is 2, each axis gets its own random sign. When it is
                    // 2, both values stay positive for every sprite.
                    if (tiledirections != 2)
                    {
                        if (rnd2 == 0)
                        {
                            RandX *= -1;
                        }
                        rnd2 = Rnd.Next(0, 2);

                        if (rnd2 == 0)
                        {
                            RandY *= -1;
                        }
                    }



                    // A tiledirections2 of 0 or 1 (2 in 7) limits movement to one axis: 0 zeroes
                    // RandY, and 1 moves RandX into RandY and zeroes RandX.
                    if (tiledirections2 <= 1)
                    {
                        if (RandX == 0)
                        {
                            RandX = RandY;
                        }


                        RandY = 0;
                        if (tiledirections2 == 1)
                        {
                            RandY = RandX;
                            RandX = 0;
                        }


                    }

                    // RandY goes into the X component and RandX into the Y component. For example,
                    // RandX −7 under tiledirections2 1 gives (−7, 0), while under 0 it gives (0,
                    // −7).
                    le.DirVector = new Vector2(RandY, RandX);
                    // spd 1 doubles the direction and 2 triples it; the other six values leave it
                    // as is.
                    if (spd == 1)
                    {
                        le.DirVector *= 2f;
                    }
                    else if (spd == 2)
                    {
                        le.DirVector *= 3f;

                    }

                    // Round numbers count from the first sprite: entry 2 gets round 0, entry 3
                    // round 1, and so on. Only round 0 is switched on here, unless TimeAttack
                    // switches them all on.
                    le.roundnumberwhenactive = cnt-2;

                    if (le.roundnumberwhenactive == 0
                        || TimeAttack == true)
                    {
                        le.active = true;
                    }


                }
                else
                {
                    // Entries beyond randomHowMany are switched off and given round 1000.
                    le.active = false;
                    le.roundnumberwhenactive = 1000;
                }


                le.SetAllColours(0, 0, 0, 0, 0, 0);
                // cnt follows the entry's position in leveleffects, which is what the branches
                // above test.
                cnt++;




            }
            #endregion
        }
        #endregion
    }


}
