/*
 * Draws each frame and sets up the screen areas it is drawn into. SetTheScreenRes builds the
 * viewport list: one full-size area, or a top and a bottom area on dual-screen platforms.
 * RenderGame hands that list to BeginRenderSplitScreen, which for every viewport opens six sprite
 * batches, runs DrawLoop and closes the batches again, so all drawing runs once per viewport.
 * DrawLoop picks what to draw from mode, then adds overlays: pause, the black transition screen,
 * the fade and the advert blackout. ScreenResolution is shared state. GetScreenResolution shrinks
 * it by the advert banner height, the split-screen pass overwrites it per viewport, and every
 * drawing call reads it. The file also draws the options buttons with their price labels and
 * refreshes the advert banner on a timer.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
using ObtaTix.Engine.Localization;


namespace ObtaTix
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// If in ObbenexRush Mode, draw tabs and contents of the Obbenex Rush Levels
        /// </summary>
		public void ObbenexRushDrawOptionsButtons()
		{
            // The menu fades in as MenuZoom.X falls below 1. For example, fAlpha 0.4 with
            // MenuZoom.X 0.8 gives 0.6. MenuZoom.X 0 gives 1.4, which the clamp holds at 1.
            float alpha = zygotes[0].fAlpha + (1 - MenuZoom.X);
            alpha = MathHelper.Clamp(alpha, 0f, 1f);
            
            
            //Draw Buttons
            if (FreezeZoomTargetValue < 2) { 
            // The 2x2 white source with origin (1,1) centres the box on the given point, and the
            // scale sets its half-size. This box is also dimmed by KnowldgePurchaseAlpha, unlike
            // the Back text below it.
            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(MenuOrigin.X + 100 - 30, MenuOrigin.Y  + 440 + 40)), WhitePixel2x2Rectangle, BaseButtonColor * alpha * KnowldgePurchaseAlpha, 0, new Vector2(1, 1), Reposition(new Vector2(50, 30)), SpriteEffects.None, 0f);
            DrawJustifiedText(Localize(StringID.Extras), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 100 - 30, MenuOrigin.Y + 440 + 25)), Color.White, alpha * KnowldgePurchaseAlpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            DrawJustifiedText(Localize(StringID.Back), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 100 - 30, MenuOrigin.Y  + 480  - 25 + 40)), Color.White, alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);

            //Costs update
            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(MenuOrigin.X + 100 + 600, MenuOrigin.Y + 440 + 25)), WhitePixel2x2Rectangle, BaseButtonColor * alpha * KnowldgePurchaseAlpha, 0, new Vector2(1, 1), Reposition(new Vector2(70, 15)), SpriteEffects.None, 0f);
            float TextSize = 1.5f;
            // French gets a smaller size, 0.8 against 1.5, for this label.
            if (language == Language.French) { TextSize = 0.8f; }
            // The label pulses green while any of the five nag flags is still false, and turns
            // plain white only once all five are true.
            if (!ObbenexNagShown || !ObbenexRushNagShown || !HiraganaNagShown || !AtomicPilotNagShown || !SpaceLiftNagShown)
            {
                DrawJustifiedText(Localize(StringID.NuR010), Rescale(TextSize), Reposition(new Vector2(MenuOrigin.X + 100 + 600, MenuOrigin.Y + 440 + 25)), PulsingGreenColor.GetColour(), alpha * KnowldgePurchaseAlpha, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
            }
            else
            {
                DrawJustifiedText(Localize(StringID.NuR010), Rescale(TextSize), Reposition(new Vector2(MenuOrigin.X + 100 + 600, MenuOrigin.Y + 440 + 25)), Color.White, alpha * KnowldgePurchaseAlpha, NewFont, pointSpritebatchbopLayer, ScreenResolution, false, true);
            }


            // A second Back box sits at x+770. It uses only the menu alpha, so it stays visible
            // when KnowldgePurchaseAlpha is 0.
            PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(MenuOrigin.X + 100 + 770, MenuOrigin.Y + 440 + 25)), WhitePixel2x2Rectangle, BaseButtonColor * alpha, 0, new Vector2(1, 1), Reposition(new Vector2(50, 15)), SpriteEffects.None, 0f);
            DrawJustifiedText(Localize(StringID.Back), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 100 + 770, MenuOrigin.Y + 440 + 25)), Color.White, alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            // These two info lines are drawn at half the menu alpha, so they read as secondary
            // text.
            DrawJustifiedText(Localize(StringID.NuR003), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 100 + 1100, MenuOrigin.Y + 40)), Color.White, alpha * 0.5f, NewFont, PointBlendBatch, ScreenResolution, false, true);
            DrawJustifiedText(Localize(StringID.NuR0035), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 100 + 1100, MenuOrigin.Y + 60)), Color.White, alpha * 0.5f, NewFont, PointBlendBatch, ScreenResolution, false, true);

            // Button indices have roles. 0 to 7 are always drawn. 10 appears only after
            // DeleteConfirmed is set. 8, 9 and 11 and up appear only before it is set.
            for (int buttons = 0; buttons < BTNcount; buttons++)
            {
                // When DeleteConfirmed is true, every index above 7 falls to the else branch,
                // which draws index 10 alone.
                if (buttons <= 7 || (buttons > 7 && DeleteConfirmed == false))
                {
                    // Index 10 is skipped here, so before confirmation it is neither boxed nor
                    // labelled.
                    if (buttons != 10)
                    {
                        // Indices above 10 are purchase rows. They get a wider box (200 against
                        // 120) and a price or status label at the far right.
                        if (buttons > 10)
                        {
                            // NoCostShown stops the coin and reward line once a row shows its
                            // alternate status text.
                            bool NoCostShown = false;
                            float DrawCostScale = 1.4f;
                            float DrawCostX_buy = 1400;
                            // The -7 lifts only the price text. The status text in each else
                            // branch keeps the plain row Y.
                            float DrawCostY_buy = -7;
                            Vector2 DrawCostOffset = new Vector2(20, 15);
                            Vector2 DrawCoinOffset = new Vector2(-80, 8);
                            // The box colour is scaled by PulsingButtons[0].fRed, so it brightens
                            // and dims with the pulse.
                            PointBlendBatch.Draw(NumericTileSheet, Reposition(OptionButtonPositions[buttons]  + MenuOrigin), WhitePixel2x2Rectangle, BaseButtonColor * PulsingButtons[0].fRed * alpha, 0, new Vector2(1, 1), Reposition(new Vector2(200, 15)), SpriteEffects.None, 0f);
                            //Draw Costs

                            if (buttons == 11)
                            {
                                // Rows 11 to 15 each follow one nag flag: 11 ObbenexNagShown, 12
                                // SpaceLiftNagShown, 13 HiraganaNagShown, 14 AtomicPilotNagShown,
                                // 15 ObbenexRushNagShown. While the flag is false, the row shows
                                // its price at full alpha. Once it is true, it shows a status
                                // string at 0.5 alpha.
                                if (ObbenexNagShown == false) { DrawJustifiedText(Localize(StringID.NuRAS01), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y + DrawCostY_buy)), Color.White, 1, NewFont, PointBlendBatch, ScreenResolution, false, true); }
                                else { DrawJustifiedText(Localize(StringID.NuRAS06), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y)), Color.White, 0.5f, NewFont, PointBlendBatch, ScreenResolution, false, true); NoCostShown = true; }
                            }
                            // Rows 12 and 13 share the same status string, NuRAS07.
                            if (buttons == 12)
                            {
                                if (SpaceLiftNagShown == false) { DrawJustifiedText(Localize(StringID.NuRAS02), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y + DrawCostY_buy)), Color.White, 1, NewFont, PointBlendBatch, ScreenResolution, false, true); }
                                else { DrawJustifiedText(Localize(StringID.NuRAS07), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y)), Color.White, 0.5f, NewFont, PointBlendBatch, ScreenResolution, false, true); NoCostShown = true; }
                            }
                            if (buttons == 13)
                            {
                                if (HiraganaNagShown == false) { DrawJustifiedText(Localize(StringID.NuRAS03), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y + DrawCostY_buy)), Color.White, 1, NewFont, PointBlendBatch, ScreenResolution, false, true); }
                                else { DrawJustifiedText(Localize(StringID.NuRAS07), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y)), Color.White, 0.5f, NewFont, PointBlendBatch, ScreenResolution, false, true); NoCostShown = true; }
                            }
                            // Row 14 shares status string NuRAS06 with row 11.
                            if (buttons == 14)
                            {
                                if (AtomicPilotNagShown == false) { DrawJustifiedText(Localize(StringID.NuRAS04), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y + DrawCostY_buy)), Color.White, 1, NewFont, PointBlendBatch, ScreenResolution, false, true); }
                                else { DrawJustifiedText(Localize(StringID.NuRAS06), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y)), Color.White, 0.5f, NewFont, PointBlendBatch, ScreenResolution, false, true); NoCostShown = true; }
                            }
                            if (buttons == 15)
                            {
                                if (ObbenexRushNagShown == false) { DrawJustifiedText(Localize(StringID.NuRAS05), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y + DrawCostY_buy)), Color.White, 1, NewFont, PointBlendBatch, ScreenResolution, false, true); }
                                else { DrawJustifiedText(Localize(StringID.NuRAS08), Rescale(DrawCostScale), Reposition(new Vector2(DrawCostX_buy + MenuOrigin.X, MenuOrigin.Y + OptionButtonPositions[buttons].Y)), Color.White, 0.5f, NewFont, PointBlendBatch, ScreenResolution, false, true); NoCostShown = true; }
                            }
                            // The coin and reward line appear only while a price is shown. They
                            // are placed from DrawCostX_buy plus the coin and text offsets. For
                            // example, the coin goes at x 1400-80 = 1320 and the text at 1420,
                            // both relative to MenuOrigin.X.
                            if (NoCostShown == false)
                            {
                                // This uses blendbatch, which draws additively and sorts by
                                // texture. Its origin is (0,0), so the coin hangs from its
                                // top-left corner rather than its centre.
                                blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(DrawCoinOffset.X + DrawCostX_buy + MenuOrigin.X, DrawCoinOffset.Y + MenuOrigin.Y + OptionButtonPositions[buttons].Y)), CoinRectangle, new Color(1f, 1f, 1f) * 1f, 0, new Vector2(0, 0), Rescale(1.6f * CoinScaleMultiplier), SpriteEffects.None, 0f);
                                // The reward amount is fixed text, "+1000 $K ", followed by the
                                // localized word.
                                DrawJustifiedText("+" + "1000" + " $K " + Localize(StringID.NuRS29), Rescale(1.3f), Reposition(new Vector2(DrawCostOffset.X + DrawCostX_buy + MenuOrigin.X, DrawCostOffset.Y + MenuOrigin.Y + OptionButtonPositions[buttons].Y)), Color.Green, 1f, NewFont, PointBlendBatch, ScreenResolution, false, true);
                            }
                        }
                        else
                        {
                            PointBlendBatch.Draw(NumericTileSheet, Reposition(OptionButtonPositions[buttons]  + MenuOrigin), WhitePixel2x2Rectangle, BaseButtonColor * PulsingButtons[0].fRed * alpha, 0, new Vector2(1, 1), Reposition(new Vector2(120, 15)), SpriteEffects.None, 0f);
                        }

                        
                        // The label is drawn for every shown index except 10, in the pulsing
                        // button colour.
                        DrawJustifiedText(OptionButtonNames[buttons], Rescale(1.5f), Reposition(OptionButtonPositions[buttons]  + MenuOrigin), PulsingButtons[0].GetColour(), alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                    }

                    
                    
                }
                else
                {
                    if (DeleteConfirmed == true)
                    {
                        if (buttons == 10)
                        {
                            PointBlendBatch.Draw(NumericTileSheet, Reposition(OptionButtonPositions[buttons]  + MenuOrigin), WhitePixel2x2Rectangle, BaseButtonColor * PulsingButtons[0].fRed * alpha, 0, new Vector2(1, 1), Reposition(new Vector2(120, 15)), SpriteEffects.None, 0f);
                            // Index 10 takes the place of the hidden rows once deletion is
                            // confirmed.
                            DrawJustifiedText(OptionButtonNames[buttons], Rescale(1.5f), Reposition(OptionButtonPositions[10]  + MenuOrigin), PulsingButtons[0].GetColour(), alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);


                        }
                    }
                }
                
                
            }

            //Banner Ad Message
            DrawJustifiedText(Localize(StringID.Options23), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 400, MenuOrigin.Y + 480 + 460)), Color.White, 0.4f*alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            
            // Before confirmation, three red warning lines are shown. After it, one larger message
            // is shown further down.
            if (!DeleteConfirmed)
            {
                //Data deleted warning
                DrawJustifiedText(Localize(StringID.Options24), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 400, MenuOrigin.Y + 960 + 20)), Color.Red, 0.9f * alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                DrawJustifiedText(Localize(StringID.Options25), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 400, MenuOrigin.Y + 960 + 40)), Color.Red, 0.9f * alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
                DrawJustifiedText(Localize(StringID.Options26), Rescale(1.5f), Reposition(new Vector2(MenuOrigin.X + 400, MenuOrigin.Y + 960 + 60)), Color.Red, 0.9f * alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);
            }
            else
            {
                //Data Deleted message
                DrawJustifiedText(Localize(StringID.Options27), Rescale(2.0f), Reposition(new Vector2(MenuOrigin.X + 400, MenuOrigin.Y + 960 + 120)), Color.Red, 0.9f * alpha, NewFont, PointBlendBatch, ScreenResolution, false, true);

            }
			}
        }

        public void initializeAdvertizing()
        {
        }
		
		private void CreateAd()
		{
		}

        /// <summary>
        /// Gets the working screen resolution of the game. Accomodating for the advertising of a phone.
        /// </summary>
        public void GetScreenResolution()
        {
            // The start point is the full back buffer size.
            ScreenResolution = new Vector2(GraphicsDevice.PresentationParameters.BackBufferWidth, GraphicsDevice.PresentationParameters.BackBufferHeight);

            // With adverts on, the banner height is taken off the usable height. For example, if
            // AdvertisingHeight were 100, a 1080 buffer would leave 980. DrawAdvertisingBlackOut
            // then fills from y 980 downward.
            if (Platform_AdvertsEnabled)
            {
                ScreenResolution.Y -= AdvertisingHeight;
            }

            // This runs after the advert reduction, so it sees the reduced height.
            SetUpScreenForIPhone5();
        }

        /// <summary>
        /// Set whether to show ads or not
        /// </summary>
		public static void Advert_SetPosition() {
        }
        
        public void Advert_RequestAd()
		{
        }

        /// <summary>
        /// Refresh the ad banner.
        /// </summary>
		public void UpdateAdvert()
        {
            // Requests a new ad each time the accumulated DeltaTime passes
            // defaultAdvertRefreshRate.
            if (Platform_AdvertsEnabled) {
                AdvertRefreshTimer += DeltaTime;

                if (AdvertRefreshTimer > defaultAdvertRefreshRate)
                {
                    // The timer resets to 0, not by subtracting the rate, so any overshoot past
                    // the threshold is dropped.
                    AdvertRefreshTimer = 0;
                    Advert_RequestAd();
                }
            }
        }
        /// <summary>
        /// Draws a black strip from the bottom edge of the usable area (ScreenResolution.Y),
        /// stretched by the screen width and AdvertisingHeight. Its origin is top-left, and the
        /// position is not run through Reposition.
        /// </summary>
        public void DrawAdvertisingBlackOut()
        {
            //Advertising Black out
            pointSpritebatchbopLayer.Draw(NumericTileSheet, new Vector2(0, ScreenResolution.Y), WhitePixelRectangle, Color.Black, 0, new Vector2(0, 0), new Vector2(ScreenResolution.X, AdvertisingHeight), SpriteEffects.None, 0);
        }

        /// <summary>
        /// Calls in FPS counter as well as setting the viewport resolution
        /// </summary>
		public void initializeViewPorts()
        {
				// A new FPSCounter is made on every call. The viewports are built only the first
				// time, because SetViewPorts guards them.
				fpscounter = new FPSCounter();
            if (SetViewPorts == false)
            {
                SetViewPorts = true;
								
				// The viewport sizes come from the preferred back buffer size.
				SetTheScreenRes(graphics.PreferredBackBufferWidth,graphics.PreferredBackBufferHeight);
            }
            
            
		}
		
        /// <summary>
        /// Render the multiple screens.
        /// </summary>
		public void RenderGame()
		{
            // The field batches are passed by ref. Intellivision goes into the GameFont parameter.
            BeginRenderSplitScreen(GraphicsDevice, ref pointSpriteBatch, ref spritebatch, ref spritebatchtoplayer, this, fpscounter, DeltaTime, Intellivision);
		}

        /// <summary>
        /// Calculates the working resource for the game.
        /// </summary>
        internal static void SetUpScreenRatio(Vector2 ReferenceScreenRes)
        {
            // Both ratios are width over height.
            float BaseRatio = ReferenceScreenRes.X / ReferenceScreenRes.Y;
            float CurrentRatio = ScreenResolution.X / ScreenResolution.Y;

            // The two multipliers are reciprocals. For example, a 16:9 reference (about 1.778) on
            // a 2000x1000 screen (2.0) gives 2.0/1.778, about 1.125, upward and about 0.889
            // reduction.
            ScreenRatioUpwardsMultiplier = CurrentRatio/BaseRatio;
            ScreenRatioReductionMultiplier = BaseRatio/CurrentRatio;

        }

        /// <summary>
        ///      Below is all the code that runs the game.  What to draw for what Mode.
        /// </summary>
		public void DrawLoop()
        {
            //Clear the background.
            if (DebugMode && mode != 6)
            {
                // In debug mode outside mode 6, FrameDrop records whether the value gathered since
                // the last reset went above 0.034.
                if (DrawFrameRate > 0.034f)
                {
                    FrameDrop = true;
                }
                else
                {
                    FrameDrop = false;
                }

                // Both branches clear to the same colour. Only the FrameDrop bookkeeping differs.
                GraphicsDevice.Clear(backgroundcolour);

            }
            else
            {
                GraphicsDevice.Clear(backgroundcolour);
            }
            if (DebugMode && mode != 6)
            {
                // Resets the value after the check, so each frame's test sees only what has built
                // up since the last draw.
                DrawFrameRate = 0;
            }
            // DrawLoop runs once per viewport, so on dual screen the fade is updated twice per
            // rendered frame.
            UpdateScreenFade();
            // Mode 4, and any value with no case here, draws nothing from this switch. The
            // overlays below still draw.
            switch (mode)
            {
                case 0:
                    DrawNewMenu(BaseButtonColor);
                    break;
                case 1:
                    DrawGameLoop();
                    break;
                case 2:
                    DrawResults();
                    break;
                case 3:
                    DrawTutorial();
                    break;
                case 5:
                    //Intro
                    DrawIntro();
                    break;
                case 6: //Square logo splash screen
                    DrawSplashScreen();
                    break;
                case 7:
                    DrawOptions(); //Settings
                    break;
                case 8: //Logo only screen, no lightning.
                    DrawLogo();
                    break;
                case 9: //Credits Screen

                    // Credits draw into spritebatch at the zero origin and get the current
                    // viewport's ScreenResolution.
                    creditsManager.DrawCreditsManager(Vector2.Zero, NewFont, spritebatch, ScreenResolution, this);

                    
                    break;
                case 99: //Filler game phases
                    DrawAdvert();
                    break;
                case 4:
                    break;
            }

            // The inverted-mode and pause overlays apply only in mode 1. They are drawn after the
            // game pass.
            if (mode == 1 && invertmode)
            {
                DrawInvertedMode();
            }

            
            if (pausemenuactive == true && mode == 1)
            {
                DrawPause();
            }

            //Draw the black screen used for transitions
            
            if (BlackScreenAlpha > 0)
            {
                // Goes to pointSpritebatchbopLayer, the batch ended last in
                // BeginRenderSplitScreen. The black screen is therefore laid over everything in
                // the other batches.
                pointSpritebatchbopLayer.Draw(NumericTileSheet, Vector2.Zero,
                WhitePixel2x2Rectangle, new Color(0, 0, 0) * BlackScreenAlpha, 0.0f, new Vector2(0, 0),
                Reposition(ReferencescreenRes), SpriteEffects.None, 0.0f);
            }

            // The fade is drawn after the black screen. The TV-mode message and the advert
            // blackout follow it.
            DrawScreenFade();

            // The TV-mode message, and then the advert blackout, are drawn last in the frame.
            tvmdemessage.DrawTVModeMessage(mode, pointSpritebatchbopLayer, NumericTileSheet, WhitePixel2x2Rectangle, this, NewFont);
            //Display Advertising & draw a black region Over the present Advertising Area
                if (Platform_AdvertsEnabled) { DrawAdvertisingBlackOut(); }
            
        }

        public void SetScreenRes()
        {
            if (viewports != null)
            {
                // Takes the last viewport, which on dual screen is the bottom one. SetTheScreenRes
                // always adds at least one entry, so Count - 1 is valid once the list exists.
                ScreenResolution = new Vector2(viewports[viewports.Count - 1].Width, viewports[viewports.Count - 1].Height);
            }
        }

        public void SetTheScreenRes(int ScreenWidth, int ScreenHeight)
        {
            // vp is a struct, so the list keeps a copy of it as it is when added: each screen's
            // fields are set before its add.
            vp = new Viewport();
            // Each call replaces the whole list, so the previous layout is discarded.
            viewports = new List<Viewport>();

            // There are three layouts: the 3DS pair, another dual-screen pair, and a single
            // full-size viewport.
            if (FlagSettings.Platform_DualScreen)
            {
                if (FlagSettings.PlatformIs3DS)
                {
                    vp.X = 0;
                    vp.Y = 0;
                    // The top screen is 400x240 times the zoom.
                    vp.Width = 400 * FlagSettings.WindowsScreenResZoom;
                    vp.Height = 240 * FlagSettings.WindowsScreenResZoom;

                    viewports.Add(vp);

                    vp = new Viewport();

                    // The bottom screen is 320 wide and offset by (400-320)/2 = 40, so it sits
                    // centred under the top one, directly below it. With zoom 2, the top is
                    // 800x480 and the bottom is 640x480 at (80,480).
                    vp.X = 40 * FlagSettings.WindowsScreenResZoom;
                    vp.Y = 240 * FlagSettings.WindowsScreenResZoom;
                    vp.Width = 320 * FlagSettings.WindowsScreenResZoom;
                    vp.Height = 240 * FlagSettings.WindowsScreenResZoom;
                    viewports.Add(vp);
                }
                else
                {
                    // The top area spans the full width and is 540 high. ScreenHeight is not used
                    // in this layout.
                    vp.X = 0;
                    vp.Y = 0;
                    vp.Width = ScreenWidth;
                    vp.Height = 540;
                    viewports.Add(vp);


                    vp = new Viewport();

                    // The bottom area is a fixed 640x360 at (159,540), just below the top area.
                    vp.X = 159;
                    vp.Y = 540;
                    vp.Width = 640;
                    vp.Height = 360;
                    viewports.Add(vp);
                }


            }
            else
            {
                // X and Y stay at the Viewport default of 0, so the single viewport covers the
                // requested size from the top-left.
                vp.Width = ScreenWidth;
                vp.Height = ScreenHeight;
                viewports.Add(vp);
            }
        }

        #region DrawGame
        /// <summary>
        /// Draws the frame once per viewport, so DrawLoop and every sprite batch Begin/End pair run
        /// again for each entry: one on a single screen, the top then the bottom screen on dual
        /// screen.
        /// </summary>
        private void BeginRenderSplitScreen(GraphicsDevice GraphicsDevice, ref SpriteBatch pointSpriteBatch, ref SpriteBatch spriteBatch, ref SpriteBatch spritebatchTopLayer, Game1 Game1Instance, FPSCounter fpscounter, float DeltaTime, SpriteFont GameFont)
        {
            // Reset each frame, so DrawLoop sees 0 for the first viewport and 1 for the second.
            CurrentViewport = 0;

            foreach (Viewport g in viewports)
            {
                //If we are on Dual Screen, update the corresponding screen resolutions
                if (FlagSettings.Platform_DualScreen)
                {
                    // On dual screen, ScreenResolution and the ratio multipliers are recomputed
                    // for each viewport before it draws. On a single screen they keep the values
                    // set elsewhere.
                    ScreenResolution = new Vector2(g.Width, g.Height);
                    SetUpScreenRatio(ReferencescreenRes);

                    // The per-screen sizes are captured only the first time, while still unset,
                    // meaning X is 0 or less.
                    if (CurrentViewport == 0 && TopScreenResolution.X <= 0)
                    {
                        TopScreenResolution = ScreenResolution;
                    }
                    else if (CurrentViewport == 1 && BottomScreenResolution.X <= 0)
                    {
                        BottomScreenResolution = ScreenResolution;
                    }
                }

                //Assume viewports are not overlapping at this point.
                GraphicsDevice.Viewport = g;

                // Viewports 320 high or less use linear sampling on the point batches, and taller
                // ones use PointClamp. For example, 3DS at zoom 1 (240) is linear, and at zoom 2
                // (480) it is point. blendbatch is linear either way.
                if (ScreenResolution.Y <= 320)
                {
                    pointSpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone);
                    spritebatch.Begin();
                    SpriteBatchNumberFrames.Begin();
                    // The two additive batches sort by texture, so their sprites draw grouped by
                    // texture, not in call order.
                    blendbatch.Begin(SpriteSortMode.Texture, BlendState.Additive, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                    PointBlendBatch.Begin(SpriteSortMode.Texture, BlendState.Additive, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                    pointSpritebatchbopLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone);
                }
                else
                {
                    pointSpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
                    spritebatch.Begin();
                    SpriteBatchNumberFrames.Begin();
                    blendbatch.Begin(SpriteSortMode.Texture, BlendState.Additive, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                    PointBlendBatch.Begin(SpriteSortMode.Texture, BlendState.Additive, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                    pointSpritebatchbopLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
                }


                //Simplified drawing order
                DrawLoop();

                // Incremented before the batches end. DrawLoop has already run with the current
                // index.
                CurrentViewport++;
                // All six batches must end before the next viewport begins them again, because a
                // SpriteBatch cannot be begun twice without an End. Batches flush in this order,
                // so later ones draw over earlier ones, and the bop layer ends up on top.
                pointSpriteBatch.End();
                spritebatch.End();
                blendbatch.End();
                SpriteBatchNumberFrames.End();
                PointBlendBatch.End();
                pointSpritebatchbopLayer.End();

            }
        }
        #endregion

        public void LoadAtlas()
        {
            // Loads the six effect atlas textures from the content pipeline by asset name. The
            // last two use names that differ from their field numbering.
            EffectAtlus01 = Content.Load<Texture2D>("EffectsAtlus01");
            EffectAtlus02 = Content.Load<Texture2D>("EffectsAtlus02");
            EffectAtlus03 = Content.Load<Texture2D>("EffectsAtlus03");
            EffectAtlus04 = Content.Load<Texture2D>("EffectsAtlus04");
            EffectAtlus05 = Content.Load<Texture2D>("Effects_Saturn");
            EffectAtlus06 = Content.Load<Texture2D>("Effects_Galaxy");
        }
        private void Purchase(String identifier)
		{
            // Hands the product identifier to purchaseObserver.
            purchaseObserver.Purchase(identifier);
		}
    }
}
