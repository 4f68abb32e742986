/*
 * Drives the intro sequence, the hand-off to the logo screen, the loading and resetting of the
 * main menu, and the menu's panning between its pages, plus two small per-frame animations.
 * UpdateIntro runs each frame while the intro is shown. On its first call (modestart true) it
 * configures the level effects, then counts introtimeout down, advances the tutorial texts and
 * reacts to taps. When the black overlay is fully opaque it calls GetReadyForLogo, which switches
 * mode to 8. LoadMenuAssets builds the zygotes, world names, level counts and tutorial texts that
 * SetUpMenu and the intro later use. testExtrasAndBack moves MenuTargetOrigin between the main
 * row, the extras page and the time-trial page, and keeps ControllerNavigationMatrix in step with
 * it.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

using MonoGame.Framework.Utilities;

using ObtaTix.ContollerNavigation;
using ObtaTix.Player_Dir;

namespace ObtaTix
{
	/// <summary>
	/// This is the main type for your game.
	/// </summary>
	#region MenuOrigin
	public partial class Game1 : Microsoft.Xna.Framework.Game
	{
        /// <summary>
        /// Intro timeline: introtimeout starts at 21 and is reduced by DeltaTime each frame.
        /// Without taps, the retract phase starts once it falls below 2.5 and the fade to black is
        /// requested below 0.2. The first accepted tap auto-completes every tutorial text and sets
        /// ClickWillSkipIntro. A second tap jumps the timer to 2 and starts the fade at once.
        /// </summary>
        public void UpdateIntro(MouseState Mse)
        {
            CustomSountrackOLD = false;
            MediaPlayer.IsRepeating = true;
            // A paused song is stopped rather than left paused, unless the player uses a custom
            // soundtrack.
            if (MediaPlayer.State == MediaState.Paused && Game1.CustomSoundtrack == false)
            {
                MediaPlayer.Stop();
            }
            // modestart is true only on the first intro frame after it is set elsewhere, so this
            // block runs once per entry into the intro.
            if (modestart == true)
            {
                retract = false;
                introtimeout = 21f;
                // b is the index within leveleffects. Only indexes 0 to 3 are configured as
                // visible rings; all later effects are deactivated.
                int b = 0;

                // Sprite01Rect is static, so switching it to the quarter-circle source also
                // changes it for any other code that reads it.
                Game1.Sprite01Rect = Game1.QuarterCircle;
                this.LeveleffectsSprite01 = Game1.EffectAtlus02;
                foreach (Leveleffects A in this.leveleffects)
                {
                    A.SetUp();
                    A.UniformRescale = true;
                    // The four rings share a sprite, position and colour setup, and differ only in
                    // speed. Ring 0 uses colourspeed 25 and scalespeed 0.15, and rings 1 to 3 use
                    // colourspeed 35 with scalespeed 0.08, 0.05 and 0.03. All start at scale 0.1
                    // and cycle between 0.001 and 2, so the different speeds put them out of step.
                    if (b == 0)
                    {
                        A.Sprite = this.LeveleffectsSprite01;
                        A.DrawRect = Game1.Sprite01Rect;
                        A.DrawToRect = true;
                        A.drawtorectangle = true;
                        A.active = true;
                        A.roundnumberwhenactive = 0;
                        A.colourspeed = 25;
                        A.SetAllColours(255, 255, 255, 40, 40, 40);
                        A.scale = new Vector2(0.1f, 0.1f);
                        A.location = new Vector2(400, 370);
                        // Centring the origin on the source rectangle makes each ring grow and
                        // shrink around (400, 370) instead of around its top-left corner.
                        A.origin = new Vector2(Game1.Sprite01Rect.Width / 2, Game1.Sprite01Rect.Height / 2);
                        A.scalecycle = true;
                        A.scaletargetsmall = new Vector2(0.001f, 0.001f);
                        A.scaletargetbig = new Vector2(2f, 2f);
                        A.scalepausestatic = 0;
                        A.scalepausevalue = A.scalepausestatic;
                        A.scalepausevaluelow = A.scalepausestatic;
                        A.scaledirection = 1;
                        A.scalespeed = 0.15f;
                    }
                    else if (b == 1)
                    {
                        A.Sprite = this.LeveleffectsSprite01;
                        A.DrawRect = Game1.Sprite01Rect;
                        A.DrawToRect = true;
                        A.drawtorectangle = true;
                        A.active = true;
                        A.roundnumberwhenactive = 0;
                        A.colourspeed = 35;
                        A.SetAllColours(255, 255, 255, 40, 40, 40);
                        A.scale = new Vector2(0.1f, 0.1f);
                        A.location = new Vector2(400, 370);
                        A.origin = new Vector2(Game1.Sprite01Rect.Width / 2, Game1.Sprite01Rect.Height / 2);
                        A.scalecycle = true;
                        A.scaletargetsmall = new Vector2(0.001f, 0.001f);
                        A.scaletargetbig = new Vector2(2f, 2f);
                        A.scalepausestatic = 0;
                        A.scalepausevalue = A.scalepausestatic;
                        A.scalepausevaluelow = A.scalepausestatic;
                        A.scaledirection = 1;
                        A.scalespeed = 0.08f;
                    }
                    else if (b == 2)
                    {
                        A.Sprite = this.LeveleffectsSprite01;
                        A.DrawRect = Game1.Sprite01Rect;
                        A.DrawToRect = true;
                        A.drawtorectangle = true;
                        A.active = true;
                        A.roundnumberwhenactive = 0;
                        A.colourspeed = 35;
                        A.SetAllColours(255, 255, 255, 40, 40, 40);
                        A.scale = new Vector2(0.1f, 0.1f);
                        A.location = new Vector2(400, 370);
                        A.origin = new Vector2(Game1.Sprite01Rect.Width / 2, Game1.Sprite01Rect.Height / 2);
                        A.scalecycle = true;
                        A.scaletargetsmall = new Vector2(0.001f, 0.001f);
                        A.scaletargetbig = new Vector2(2f, 2f);
                        A.scaledirection = 1;
                        A.scalepausestatic = 0;
                        A.scalepausevalue = A.scalepausestatic;
                        A.scalepausevaluelow = A.scalepausestatic;
                        A.scalespeed = 0.05f;
                    }
                    else if (b == 3)
                    {
                        A.Sprite = this.LeveleffectsSprite01;
                        A.DrawRect = Game1.Sprite01Rect;
                        A.DrawToRect = true;
                        A.drawtorectangle = true;
                        A.active = true;
                        A.roundnumberwhenactive = 0;
                        A.colourspeed = 35;
                        A.SetAllColours(255, 255, 255, 40, 40, 40);
                        A.scale = new Vector2(0.1f, 0.1f);
                        A.location = new Vector2(400, 370);
                        A.origin = new Vector2(Game1.Sprite01Rect.Width / 2, Game1.Sprite01Rect.Height / 2);
                        A.scalecycle = true;
                        A.scaletargetsmall = new Vector2(0.001f, 0.001f);
                        A.scaletargetbig = new Vector2(2f, 2f);
                        A.scaledirection = 1;
                        A.scalepausestatic = 0;
                        A.scalepausevalue = A.scalepausestatic;
                        A.scalepausevaluelow = A.scalepausestatic;
                        A.scalespeed = 0.03f;
                    }
                    else
                    {
                        A.active = false;
                        // Inactive effects get roundnumberwhenactive 100, unlike the 0 given to
                        // the four visible rings.
                        A.roundnumberwhenactive = 100;
                    }
                    b++;
                }
                // Clearing modestart keeps this setup from running again. Clearing CanMouseClick
                // ignores a press still held from the previous screen until the mouse button is
                // released.
                modestart = false;
                CanMouseClick = false;
            }
            introtimeout -= DeltaTime;
            foreach (TutorialText text in tutorialtext)
            {
                // The skip flag passed to each text becomes true once the retract phase has begun
                // or the player has tapped once.
                text.UpdateTutorial(-10, DeltaTime, SFXClick, retract||ClickWillSkipIntro, SFXVolume, CurrentWorld, this,JapaneseActive);
            }

            foreach (TutorialText text in tutorialtext)
            {
                if (text.twolines == true)
                {
					// The move from introstate 0 to 1 happens once, when any two-line text reaches
					// its second line. It switches on the colour objects and plays whatever sound
					// InGameMusic currently holds.
					if (text.activeline == 2 && introstate == 0)
					{
						introstate = 1;
						foreach (ColoursClass A in coloursclass)
						{
							A.SetAllColours(255, 255, 255, 0, 0, 0);
							A.active = true;
						}
                        PlaySoundEffect(InGameMusic, 1f, 0);

					}
					// The level effects only animate after introstate is non-zero. Because this
					// update sits inside the text loop, it runs once for each two-line text every
					// frame.
					if (introstate > 0)
					{
						foreach (Leveleffects A in leveleffects)
						{
							A.Update(DeltaTime, 1.0f);
						}
					}
                
                }

                // In ObbenexRush mode the intro is skipped and the game goes straight to the logo
                // screen.
                if (Game1.ObbenexRush == true)
                {
                    GetReadyForLogo();
                }

               
            }
                            // Any mouse press, any touch, or the gamepad's Confirm or Back
                            // button types counts as a tap.
                            if (Mse.LeftButton == ButtonState.Pressed || MultiTouchLocationArray.Count() > 0 || obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.Confirm] || obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.Back])
                {
                    // A tap is handled only once CanMouseClick has been re-armed and
                    // IsClickingIntro is false.
                    if (CanMouseClick == true && IsClickingIntro == false)
                    {
                        // Second tap: setting introtimeout to 2 puts it below 2.5, so the retract
                        // block below fires this same frame. Because 2 is not greater than 2, the
                        // closing sound is not loaded or played on the skip path.
                        if (ClickWillSkipIntro == true)
                        {
                            introtimeout = 2;
                            this.BlackScreenTargetAlpha = 1;
                           obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm);
                            ClearSoundEffects();
                        }
                        else if(IsClickingIntro==false)
                           
                        {
                            // First tap: every text jumps to its finished state, and the next
                            // accepted tap skips the intro.
                            ClickWillSkipIntro = true;
                            foreach (TutorialText text in tutorialtext)
                            {
                                text.AutoComplete(text.LevelAssocaition, text.WorldAssociation);
                            }

                        }

                        CanMouseClick = false;
                    }
                }
                // Re-arming checks only the mouse button. After a touch or gamepad tap, input is
                // therefore accepted again on the next frame, as long as the mouse is not pressed.
                if (Mse.LeftButton != ButtonState.Pressed && this.CanMouseClick == false)
                { this.CanMouseClick = true; }

                // The retract phase starts once and is guarded by retract. On the normal timeout
                // path introtimeout is still between 2 and 2.5 here, so "Sound/introend" is loaded
                // into InGameMusic and played.
                if (introtimeout < 2.5 && retract == false)
                {
                    retract = true;

                    if (introtimeout > 2)
                    {
                       
                        InGameMusic = Content.Load<SoundEffect>("Sound/introend");
                        PlaySoundEffect(InGameMusic, 1f, 0);
                    }

                    // Every effect, including the deactivated ones, gets the same retract
                    // settings: direction 0, speed 0.8, and targets of 200 and 0.
                    foreach (Leveleffects A in this.leveleffects)
                    {
                        A.scaledirection = 0;
                        A.scalespeed = 0.8f;
                        A.scaletargetbig = new Vector2(200, 200);
                        A.scalepausevaluelow = 100;
                        A.scaletargetsmall = new Vector2(0, 0);
                    }
                    foreach (TutorialText text in tutorialtext)
                    {
                        // The texts are retargeted to black, so they fade out along with the
                        // rings.
                        text.SetTargetColours(0, 0, 0);
                    }


                }

                if (introtimeout < 0.2f)
                {
                    this.BlackScreenTargetAlpha = 1;
                }

                // BlackScreenAlpha is moved toward its target elsewhere. The switch waits until
                // both equal exactly 1, so the screen is fully black when the mode changes.
                if (BlackScreenAlpha == 1 && BlackScreenTargetAlpha == 1)
                {
                    GetReadyForLogo();

                }
        }

        /// <summary>
        /// Setting modestart to true lets the next mode run its own first-frame setup. Zeroing both
        /// the current and target alpha makes the logo screen start fully visible, with no fade
        /// back in.
        /// </summary>
        public void GetReadyForLogo()
        {
            CanMouseClick = false;
            modestart = true;
            this.SetUpLogoScreen();
            this.mode = 8;
            BlackScreenTargetAlpha = 0;
            this.BlackScreenAlpha = 0;
        }

        public void UpdateMenu(MouseState Mse)
		{
			

		}

		/// <summary>
		/// Each call appends six zygotes and ten tutorial texts to the existing lists and replaces
		/// the name and level-count arrays.
		/// </summary>
		public void LoadMenuAssets()
		{

            PulsingGreenColor.SetColours(false, 0.0f, 1, 1, 1, 1, 1, 1);
            // A screen height of 640 or less counts as a small phone. For example, a height of 640
            // sets MiniPhone and 641 clears it.
            if (Game1.ScreenResolution.Y <= 640)
            {
                MiniPhone = true;
            }
            else
            {
                MiniPhone = false;
            }
            this.MenuOrigin = new Vector2(400, 300);
            // Six zygotes with indexes 0 to 5, matching the six entries in WorldNames,
            // MiniPhoneWorldNames and NumberofLevelsPerworld.
            for (int i = 0; i < 6; i++)
            {
                Zygote Z = new Zygote(i);
                zygotes.Add(Z);
            }

            this.MiniPhoneWorldNames = new string[6];
            this.WorldNames = new string[6];
            // Two lookup paths: Localize takes a StringID, while GetText receives an English
            // string together with the numeric id.
            if (FlagSettings.Platform_UsingLocalizedText == false)
            {
                WorldNames[0] = Localize(ObtaTix.Engine.Localization.StringID.WorldName0);
                WorldNames[1] = Localize(ObtaTix.Engine.Localization.StringID.WorldName1);
                WorldNames[2] = Localize(ObtaTix.Engine.Localization.StringID.WorldName2);
                WorldNames[3] = Localize(ObtaTix.Engine.Localization.StringID.WorldName3);
                WorldNames[4] = Localize(ObtaTix.Engine.Localization.StringID.WorldName4);
                WorldNames[5] = Localize(ObtaTix.Engine.Localization.StringID.WorldName5);
            }
            else
            {
                this.WorldNames[0] = ObtaTix.Engine.Localization.Localization.GetText("MicroOrganisms",(int)Engine.Localization.StringID.WorldTitle_Organism);
                WorldNames[1] = ObtaTix.Engine.Localization.Localization.GetText("The Ocean",(int)Engine.Localization.StringID.WorldTitle_Ocean);
                WorldNames[2] = ObtaTix.Engine.Localization.Localization.GetText("The Land", (int)Engine.Localization.StringID.WorldTitle_Land);
                WorldNames[3] = ObtaTix.Engine.Localization.Localization.GetText("Complex Life", (int)Engine.Localization.StringID.WorldTitle_CLife);
                WorldNames[4] = ObtaTix.Engine.Localization.Localization.GetText("Time Trial", (int)Engine.Localization.StringID.WorldTitle_TimeTrial);
                WorldNames[5] = ObtaTix.Engine.Localization.Localization.GetText("The Universe", (int)Engine.Localization.StringID.WorldTitle_Universe);
            }

            // These short labels are the small-screen versions of the world names. Index 4 is
            // labelled "Ex." and the others use roman numerals.
            MiniPhoneWorldNames[0] = "i";
            MiniPhoneWorldNames[1] = "ii";
            MiniPhoneWorldNames[2] = "iii";
            MiniPhoneWorldNames[3] = "iv";
            MiniPhoneWorldNames[4] = "Ex.";
            MiniPhoneWorldNames[5] = "v";


            
            // ObbenexRush replaces only the first two world names, on both screen sizes.
            if (Game1.ObbenexRush == true)
            {
                WorldNames[0] = Localize(ObtaTix.Engine.Localization.StringID.NuR011);
                WorldNames[1] = Localize(ObtaTix.Engine.Localization.StringID.NuR012);
                MiniPhoneWorldNames[0] = Localize(ObtaTix.Engine.Localization.StringID.NuR011);
                MiniPhoneWorldNames[1] = Localize(ObtaTix.Engine.Localization.StringID.NuR012);
            }
            // Level counts per world index sum to 77. World 4 has the fewest, with 7.
            this.NumberofLevelsPerworld = new int[6];
            this.NumberofLevelsPerworld[0] = 10;
            this.NumberofLevelsPerworld[1] = 15;
            this.NumberofLevelsPerworld[2] = 15;
            this.NumberofLevelsPerworld[3] = 20;
            this.NumberofLevelsPerworld[4] = 7;
            this.NumberofLevelsPerworld[5] = 10;

            

            this.SetUpNewOptions();
            this.SetUpPerkButtons();
            // NewFont has to be loaded before the tutorial texts are built below, because each one
            // receives it.
            this.NewFont = base.Content.Load<SpriteFont>("04b03bEFIGS");

            // The Japanese text texture is loaded only when JapaneseActive is already set at this
            // point.
            if (this.JapaneseActive == true)
            {
                this.JapaneseTutorialText = base.Content.Load<Texture2D>("JaText");
            }
            // i runs from 1 to 10, giving ten tutorial texts. Each gets its index, the same six
            // tutorial lines, the same three intro lines and a reference to the game.
            for (int i = 1; i < 11; i++)
            {
                TutorialText A = new TutorialText(i, this.NewFont, ObtaTix.Engine.Localization.Localization.GetText("Tap the numbers as they appear on screen~before the timer runs out.",(int)Engine.Localization.StringID.Level_Tutorial01), ObtaTix.Engine.Localization.Localization.GetText("Numbers in square boxes must be tapped from low to high.~The arrow markers will guide you.",(int)Engine.Localization.StringID.Level_Tutorial02), ObtaTix.Engine.Localization.Localization.GetText("Numbers in circles must be tapped from high to low.",(int)Engine.Localization.StringID.Level_Tutorial03), ObtaTix.Engine.Localization.Localization.GetText("Count up through numbers in squares and~Count down through numbers in circles.",(int)Engine.Localization.StringID.Level_Tutorial04), ObtaTix.Engine.Localization.Localization.GetText("Hint: When tapping large numbers~wait to see if smaller ones appear~from underneath before carrying on.",(int)Engine.Localization.StringID.Level_Tutorial05), ObtaTix.Engine.Localization.Localization.GetText("Every other round, the colors are inverted.~When inverted,  square numbers count down~and circles count up.",(int)Engine.Localization.StringID.Level_Tutorial06), ObtaTix.Engine.Localization.Localization.GetText("Everything is quiet....The new universe is about to begin.",(int)Engine.Localization.StringID.Introduction_Text_Part1), ObtaTix.Engine.Localization.Localization.GetText("You are the DNA architect,  the sequencer of all lives.",(int)Engine.Localization.StringID.Introduction_Text_Part2), ObtaTix.Engine.Localization.Localization.GetText("You are a Mathematican of the Future...go create!",(int)Engine.Localization.StringID.Introduction_Text_Part3), this);

                this.tutorialtext.Add(A);
            }
		}

		/// <summary>
		/// Runs only while FreezeZoom is 1. Menu pages are identified by MenuTargetOrigin: (0,0) is
		/// the main row, Y -480 is extras, Y -960 is a further page below extras, and X -800 is the
		/// time-trial page. The first block applies only while the menu is horizontally centred
		/// (-20 &lt; X &lt; 20). Most branches return after acting, so at most one transition
		/// happens per call.
		/// </summary>
		public void testExtrasAndBack()
		{
			if (this.FreezeZoom == 1)
			{

				if (MenuOrigin.X > -20 && MenuOrigin.X < 20)
				{
                    // && binds tighter than ||. So this is true either for a tap in the bottom
                    // strip (Y > 440, X > 10) on a settled main page, or whenever zygote 4 is
                    // selected, or whenever the controller layer is Extras_TimeTrial.
                    if (this.MenuTargetOrigin.GetMenuTargetOrigin().Y == 0 && MenuOrigin.Y > -10 && TapLocation.Y > 440f && TapLocation.X > 10 || ControllerNavigationMatrix.SelectedZygotte ==4 || ControllerNavigationMatrix.layerofmenu==LayerOfMenuSelected.Extras_TimeTrial)
					{
						if (MenuTargetOrigin.GetMenuTargetOrigin().Y > -399f)
						{
							#region

							// A bottom-left tap (X < 150) at zoom 1, or controller focus on the
							// extras layer, opens extras, but never while zygote 4 is selected.
							if ((TapLocation.X < 150 && this.MenuZoom.X == 1 && ControllerNavigationMatrix.SelectedZygotte != 4) || ControllerNavigationMatrix.layerofmenu == LayerOfMenuSelected.Extras_TimeTrial && ControllerNavigationMatrix.SelectedZygotte != 4)
							{
								if (MenuTargetOrigin.GetMenuTargetOrigin().Y > -399f)
								{
                                    MenuTargetOrigin.SetMenuTargetOriginY(-480);
									MenuBlendSpeed = 0.2f;
                                    PlaySoundEffect(SFXConfirm,1f,0,true);
                                    ControllerNavigationMatrix.layerofmenu = LayerOfMenuSelected.Extras_TimeTrial;

                                    // TapLocation is parked at (-1000, -1000) by SetUpMenu, so a
                                    // positive X means a real tap. Selections below 4 are
                                    // remembered for the return trip; any other selection is
                                    // remembered as 0.
                                    if (TapLocation.X > 0f)
                                    {
                                        if (ControllerNavigationMatrix.SelectedZygotte < 4)
                                        {
                                            ControllerNavigationMatrix.LastzygotteModSelected = ControllerNavigationMatrix.SelectedZygotte;
                                            ControllerNavigationMatrix.SelectedZygotte = -1;
                                        }
                                        else
                                        {
                                            ControllerNavigationMatrix.SelectedZygotte = -1;
                                            ControllerNavigationMatrix.LastzygotteModSelected = 0;
                                        }
                                    }
                                    return;
								}
							}

							// A bottom-right tap (X > 600) at zoom 1 or selecting zygote 4 pans
							// sideways to the time-trial page at X -800 and resets
							// DeleteConfirmed.
							if ((TapLocation.X > 600 && this.MenuZoom.X == 1) || ControllerNavigationMatrix.SelectedZygotte==4)
							{
                                ControllerNavigationMatrix.SelectedZygotte = 4;
                                DeleteConfirmed = false;
								MenuTargetOrigin.SetMenuTargetOriginX(-800);
								MenuBlendSpeed = 0.2f;
                                PlaySoundEffect(SFXConfirm, 1f, 0, true);
							}
							#endregion
							// This return runs whenever the bottom-strip branch was entered, even
							// if nothing matched, so the back checks below are skipped on that
							// frame.
							return;
						}
					}

					// Back on the settled main page exits the game.
					if (BackButtonPressed == true && this.MenuTargetOrigin.GetMenuTargetOrigin().Y == 0 && MenuOrigin.Y > -10)
					{
						this.Exit();
						return;
					}
  

					// Applies once the extras page has settled (target -480, origin below -470).
					// Because of short-circuiting, CheckActivate for Back is called only when the
					// tap and BackButtonPressed tests are false. A layer other than
					// Extras_TimeTrial also leads back.
					if (MenuTargetOrigin.GetMenuTargetOrigin().Y == -480 && this.MenuOrigin.Y < -470)
					{

                        if (TapLocation.Y < 40 && TapLocation.X > 10 && TapLocation.X < 150 || (BackButtonPressed == true||obbenexplayer.inputmap.CheckActivate(true,GamePadButtonType.Back)||ControllerNavigationMatrix.layerofmenu != LayerOfMenuSelected.Extras_TimeTrial))
						{
							if (this.MenuZoom.X == 1)
							{
                                controllermatrix.ExitExtras();

                                this.PlaySoundEffect(SFXBackButton, 1f, 0, true);

								this.MenuTargetOrigin.SetMenuTargetOriginY(0);
                                // Clearing the frame's Back flag stops later checks that read it
                                // this frame from handling the same press again.
                                this.obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.Back] = false;

                                ControllerNavigationMatrix.layerofmenu = LayerOfMenuSelected.MainRowOfZygottes;

                                // -1 means nothing is selected. Selection is restored from
                                // LastzygotteModSelected, falling back to zygote 0.
                                if (ControllerNavigationMatrix.SelectedZygotte == -1)
                                {
                                    ControllerNavigationMatrix.SelectedZygotte = ControllerNavigationMatrix.LastzygotteModSelected;
                                    if (ControllerNavigationMatrix.SelectedZygotte == -1)
                                    {
                                        ControllerNavigationMatrix.SelectedZygotte = 0;
                                    }
                                }

								MenuBlendSpeed = 0.2f;

                                if (FlagSettings.DisableSave == false)
                                {
                                    this.Save_OptionsData();
                                }
                                return;
							}
						}
					}
					// From the page at Y -960, the gamepad Back button returns to the extras page
					// at -480.
					if (this.MenuOrigin.Y < -900 && this.MenuOrigin.Y >= -960 && this.MenuTargetOrigin.GetMenuTargetOrigin().Y == -960 && obbenexplayer.inputmap.CheckActivate(true,GamePadButtonType.Back))
					{

						MenuTargetOrigin.SetMenuTargetOriginY(-480);
                        PlaySoundEffect(SFXBackButton, 1f, 0, true);
					}

				}
				// Time-trial page, once panned past X -780 while MenuAlpha is below 1.
				if (MenuOrigin.X < -780 && this.MenuAlpha < 1.0f)
				{
                    // Read before the tests so that CheckActivate for Back is called on every
                    // frame this branch runs.
                    bool shiftbackevent = obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back);
					if (MenuTargetOrigin.GetMenuTargetOrigin().Y == 0 && MenuOrigin.Y > -10)
					{
						// These conditions also hold whenever SelectedZygotte is not 4, so moving
						// controller focus off zygote 4 pans back as well. The return happens only
						// at zoom 1.
						if ((TapLocation.Y > 440f && TapLocation.X > 10f || BackButtonPressed == true) || shiftbackevent == true || ControllerNavigationMatrix.SelectedZygotte != 4)
						{
							if ((BackButtonPressed == true || TapLocation.X < 150 && MenuZoom.X == 1) || shiftbackevent == true || ControllerNavigationMatrix.SelectedZygotte != 4)
							{
								if (MenuZoom.X == 1)
								{
									PlaySoundEffect(SFXBackButton, 1f, 0, true);
									ControllerNavigationMatrix.ExitiedTimeTrail();
                                    

									MenuTargetOrigin.SetMenuTargetOriginX(0);
								}
							}
						}
					}
				}
			}
		}

	
		

		/// <summary>
		/// StartWorld_Chain_Zoom picks the entry state. With 0, the zygotes are rebuilt and the
		/// menu sits at the origin, unzoomed and transparent. With a value above 0, it zooms to
		/// MissionViewZoomLevel, and 2 additionally sets FreezeZoom to 2. A negative value takes
		/// neither branch and keeps the previous zoom and origin. The shared steps after the
		/// branches always run.
		/// </summary>
		public void SetUpMenu()
		{

            modestart = false;
            FadingToPlay = false;
            this.ScrollButtonToReachNewMissionHasBeenPressed_NewMissionHasNotBeenReached = false;

            this.SetupMenuLevelEffects();
			// A fresh set of ten pulsing buttons is created on every call, each starting with all
			// colour values at 1.
			PulsingButtons = new GameObject[10];
			for (int i = 0; i < 10; i++)
			{
				PulsingButtons[i] = new GameObject();
				this.PulsingButtons[i].SetColours(false, 0.0f, 1, 1, 1, 1, 1, 1);
			}

			
            if (this.StartWorld_Chain_Zoom == 0)
            {
                // World percentages are computed before setupZygotes, because each zygote receives
                // WorldPercentages.
                GetWorldPercentages();
                foreach (Zygote Z in zygotes)
                {
                    Z.setupZygotes(Game1.Rnd, false, ref LevelScores,NumberofLevelsPerworld,Pack3Purchased,WorldPercentages,this);
                    if (ObbenexRush == true)
                    {
                        // In ObbenexRush every zygote's target colour comes from the colour set
                        // for index 1.
                        GetFloatWorldColours(ref Z.fTargetRed, ref Z.fTargetGreen, ref Z.fTargetBlue, 1);
                    }
                }

                this.MenuTargetZoom.X = 1;
                this.MenuZoom.X = 1;
                this.DNATargetGrowth = Vector2.Zero;
                this.DNAGrowth = Vector2.Zero;
                this.ViewingZygotte = true;

                MenuOrigin = new Vector2(0, 0);
                this.MenuTargetOrigin.SetMenuTargetOrigin(MenuOrigin);
                this.MenuTargetAlpha = 0;
                this.MenuAlpha = 0;
                this.FreezeZoom = 1;
                this.FreezeZoomTargetValue = 1;
            }

            else if (this.StartWorld_Chain_Zoom > 0)
            {
                MenuBlendSpeed = 0.2f;
                // DNAGrowth and DNATargetGrowth are assigned twice. The later values win, so
                // growth starts at zero with a target of one.
                this.DNAGrowth = Vector2.One;
                this.DNATargetGrowth = Vector2.One;
                this.ViewingZygotte = false;
                this.MenuTargetZoom.X = MissionViewZoomLevel;
                this.DNATargetGrowth = Vector2.One;
                this.DNAGrowth = Vector2.Zero;
                this.FreezeZoom = 1;
                this.FreezeZoomTargetValue = 1;

                if (this.StartWorld_Chain_Zoom == 2)
                {
                    this.FreezeZoom = 2;
                    this.FreezeZoomTargetValue = 2;

                }

				

            }
            GetWorldPercentages();
			// Parking the tap far off-screen stops every tap-region test in testExtrasAndBack from
			// matching until a real tap arrives.
			TapLocation = new Vector2(-1000, -1000);

                this.SetWorldColours(this.CurrentWorld);

            this.ResetLevelEffects();
            SetUpKPurchase();
		}

		/// <summary>
		/// A 16-frame coin loop at 0.05 seconds per frame that advances at most one frame per call.
		/// A timer between 0.05 and 0.2 keeps its remainder (for example, 0.07 becomes 0.02), while
		/// 0.2 or more is reset to 0 instead of being carried over.
		/// </summary>
		public void UpdateCoinAnimation()
		{
			CoinFrameTimer += DeltaTime;
			if (CoinFrameTimer > 0.05f)
			{
				if (CoinFrameTimer < 0.2f)
				{
					CoinFrameTimer -= 0.05f;
				}
				else
				{
					CoinFrameTimer = 0;
				}
				CoinFrame++;
				if (CoinFrame > 15)
				{
					CoinFrame = 0;
				}

				// Frames 0 to 6 read the row at y 315 and frames 7 to 13 the row at y 385, at x =
				// index × 70. For example, frame 9 gives (140, 385). Frames 14 and 15 come from
				// (280, 210) and (350, 210).
				if (CoinFrame < 7)
				{
					CoinRectangle = new Rectangle(CoinFrame * 70, 315, 70, 70);
				}
				else if (CoinFrame < 14)
				{
					CoinRectangle = new Rectangle((CoinFrame - 7) * 70, 385, 70, 70);
				}
				else if (CoinFrame == 14)
				{
					CoinRectangle = new Rectangle(280, 210, 70, 70);
				}
				else
				{
					CoinRectangle = new Rectangle(350, 210, 70, 70);
				}
			}
		}

		/// <summary>
		/// Ping-pongs the colour. When red reaches exactly 1, the last three arguments become (0.1,
		/// 1, 0.1). Once red falls to 0.1 or below, they become (1, 1, 1), so red swings between
		/// 0.1 and 1 while green stays at 1.
		/// </summary>
		public void UpdatePulsingGreen()
		{
			PulsingGreenColor.UpdateColours(DeltaTime);
			float t = 0.1f;
			if (PulsingGreenColor.fRed == 1)
			{
				PulsingGreenColor.SetColours(true, 0.5f, 0.0f, 0.0f, 0.0f, t, 1, t);
			}
			else if (PulsingGreenColor.fRed <= t)
			{
				PulsingGreenColor.SetColours(true, 0.5f, 0.0f, 0.0f, 0.0f, 1, 1, 1);

			}
		}


		
	}
	#endregion
}
