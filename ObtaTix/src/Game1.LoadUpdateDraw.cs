/*
 * Loads the game's assets and object pools, runs the per-frame input and mode state machine, and
 * draws through a set of sprite batches for the Game1 partial class. LoadContent fills fixed-size
 * lists that the update and draw code later walk, so the counts chosen there are the pool sizes
 * the game starts with. Update first turns the primary touch into reference-resolution coordinates
 * plus tap, drag and release state, clamps the frame time, then dispatches on the integer mode
 * field. Handlers change mode and set modestart so the next handler runs its one-time setup. Draw
 * begins the batches, lets DrawLoop fill them, and ends them in a fixed order that decides
 * layering.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.IO.IsolatedStorage;
using SEngine;
using SEngine.Localization;
using ObtaTix.Engine;
using ObtaTix.Engine.Localization;
using System.Linq;

namespace ObtaTix {
    public partial class Game1 : Game {
        protected override void LoadContent() {
            SEngine.Localization.Localization.SetUsingLocalizedText(true);
            // Turns on localized text and loads the language tables from the
            // Localization\Languages folder before any language is chosen, so SetUserLanguage
            // below has tables to switch between.
            ObtaTix.Engine.Localization.Localization.SetupLocalization(441, 10, SEngine.Localization.SystemLanguage.LanguageToString, "Localization\\Languages");
            // Check if the device's language is one of ElleVio's supported languages.
            languagetoload = SEngine.Localization.SystemLanguage.GetSystemLanguage();
            // A Japanese system language sets both Japanese flags, yet it is not French, so the
            // else branch below still replaces languagetoload with English; only French survives
            // as a non-English user language.
            if (languagetoload == SEngine.Localization.Language.Japanese) {
                JapaneseActive = true;
                KanjiModeActive = true;
            }
            if (languagetoload == SEngine.Localization.Language.French) {
                language = ObtaTix.Engine.Localization.Language.French;
            } else {
                // Default to English.
                languagetoload = SEngine.Localization.Language.English;
                language = ObtaTix.Engine.Localization.Language.English;
            }
            // Both language enums agree at this point: French maps to French and every other
            // system language, Japanese included, maps to English.
            SEngine.Localization.Localization.SetUserLanguage(languagetoload);

            InGameMusic = Content.Load<SoundEffect>("Sound/intro");
            SFX_Fail = Content.Load<SoundEffect>("Sound/Failededit");
            SFXClick = Content.Load<SoundEffect>("Sound/SFXclick");
            Intellivision = Content.Load<SpriteFont>("Intelli");
            ScoreFont = Content.Load<SpriteFont>("SpriteFont1");
            // Each batch is a separate layer in Draw, where the order of the End calls decides
            // which one is drawn on top of the others.
            blendbatch = new SpriteBatch(GraphicsDevice);
            SpriteBatchNumberFrames = new SpriteBatch(GraphicsDevice);
            PointBlendBatch = new SpriteBatch(GraphicsDevice);
            spritebatchtoplayer = new SpriteBatch(GraphicsDevice);
            pointSpritebatchbopLayer = new SpriteBatch(GraphicsDevice);
            spritebatch = new SpriteBatch(GraphicsDevice);
            pointSpriteBatch = new SpriteBatch(GraphicsDevice);
            MousePointer = Content.Load<Texture2D>("mouse");
            NumericTileSheet = Content.Load<Texture2D>("NumericTileSheet");
            MenuX = Content.Load<Texture2D>("MenuX");
            WhitePixelAlpha = Content.Load<Texture2D>("WhitePixel_Alpha");
            ScanLine = Content.Load<Texture2D>("ScanLine");

            // Several pools below take textures such as Plus, ScoreDNA, ScoreDNAGlow, gradient1
            // and gradientedge, so those fields must already hold their textures when the
            // constructors run.
            LoadAtlas();
            // Only one TimerFadeout and one ColoursClass are added, so the loop over coloursclass
            // in Update sets backgroundcolour from this single instance.
            TimerFadeout timerfadeouts = new TimerFadeout();
            timerfadeout.Add(timerfadeouts);
            ColoursClass coloured = new ColoursClass();
            coloursclass.Add(coloured);
            // Each pool is filled once at load; the 60 boxes each receive their own index, 0 to
            // 59, and share NumericTileSheet.
            for (int i = 0; i < 60; i++) {
                ExplodingBox explodingboxs = new ExplodingBox(i, NumericTileSheet);
                explodingbox.Add(explodingboxs);
            }
            for (int i = 0; i < 10; ++i) {
                ScoreNumbers scorenumberss = new ScoreNumbers(Plus);
                scorenumbers.Add(scorenumberss);
                LevelCompleteFontText levelcompletefonttexts = new LevelCompleteFontText();
                levelcompletefonttext.Add(levelcompletefonttexts);
            }
            for (int i = 0; i < 100; i++) {
                ExplodingThing explodingthingss = new ExplodingThing();
                explodingthings.Add(explodingthingss);
            }
            for (int i = 0; i < 40; i++) {
                LinkingLines linkinglliness = new LinkingLines();
                linkinglines.Add(linkinglliness);
                Cascade casvcadades = new Cascade(NumericTileSheet);
                cascade.Add(casvcadades);
            }
            for (int i = 0; i < 2; ++i) {
                DNAScore scoreDNAs = new DNAScore(i, ScoreDNA, ScoreDNAGlow);
                dnascore.Add(scoreDNAs);
            }
            ResultsAccuracy resultaccuracys = new ResultsAccuracy(Content.Load<Texture2D>("results_accuracy"));
            resultsaccuracy.Add(resultaccuracys);
            // pos is passed by reference, so each of the 240 LevelStats constructors can read and
            // move it, and each level starts from wherever the previous one left it.
            int pos = 0;
            for (int i = 0; i < 240; i++) {
                LevelStats levelstatss = new LevelStats(ref pos, i);
                levelstats.Add(levelstatss);
            }
            // Both of these loops start at 1, so they add 99 Leveleffects and 14 ChainIcons rather
            // than 100 and 15.
            for (int i = 1; i < 100; i++) {
                Leveleffects leveleffectss = new Leveleffects();
                leveleffects.Add(leveleffectss);
            }
            for (int i = 1; i < 15; i++) {
                ChainIcons chainiconss = new ChainIcons();
                chainicons.Add(chainiconss);
            }
            for (int i = 0; i < 2; ++i) {
                ResultsScreenText resultsscreentexts = new ResultsScreenText(i);
                resultsscreentext.Add(resultsscreentexts);
            }
            // Four gradients: indices 0 and 1 are gradient1 at the origin with angles 0 and 180
            // and unit scale, and indices 2 and 3 are gradientedge scaled 30 times on X, the
            // second placed at ReferencescreenRes and turned 180.
            for (int i = 0; i < 4; i++) {
                if (i == 0) {
                    Gradients gradientss = new Gradients(gradient1, Vector2.Zero, 0, Vector2.One, i);
                    gradients.Add(gradientss);
                }
                if (i == 1) {
                    Gradients gradientsss = new Gradients(gradient1, Vector2.Zero, 180, Vector2.One, i);
                    gradients.Add(gradientsss);
                }
                if (i == 2) {
                    Gradients gradientssss = new Gradients(gradientedge, Vector2.Zero, 0, new Vector2(30, 1), i);
                    gradients.Add(gradientssss);
                }
                if (i == 3) {
                    Gradients gradientsssss = new Gradients(gradientedge, ReferencescreenRes, 180, new Vector2(30, 1), i);
                    gradients.Add(gradientsssss);
                }
            }
            // LetterXOffset stays 0 throughout and index 0 matches no branch, so ten letters are
            // added for indices 1 to 10: three dots and an N with Y offset 200, then U, C, L, I, E
            // and N with Y offset 10.
            int LetterYOffset = 200;
            int LetterXOffset = 0;
            for (int i = 0; i < 11; i++) {
                if (i == 1) {
                    string letter = ".";
                    LogoLetters logolettersss = new LogoLetters(i, LetterYOffset, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 2) {
                    string letter = ".";
                    LogoLetters logolettersss = new LogoLetters(i, LetterYOffset, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 3) {
                    string letter = ".";
                    LogoLetters logolettersss = new LogoLetters(i, LetterYOffset, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 4) {
                    string letter = "N";
                    LogoLetters logolettersss = new LogoLetters(i, LetterYOffset, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 5) {
                    string letter = "U";
                    LogoLetters logolettersss = new LogoLetters(i, 10, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 6) {
                    string letter = "C";
                    LogoLetters logolettersss = new LogoLetters(i, 10, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 7) {
                    string letter = "L";
                    LogoLetters logolettersss = new LogoLetters(i, 10, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 8) {
                    string letter = "I";
                    LogoLetters logolettersss = new LogoLetters(i, 10, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 9) {
                    string letter = "E";
                    LogoLetters logolettersss = new LogoLetters(i, 10, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
                if (i == 10) {
                    string letter = "N";
                    LogoLetters logolettersss = new LogoLetters(i, 10, LetterXOffset, letter);
                    logoletters.Add(logolettersss);
                }
            }
            // Starting at -1 gives 32 LevelNames, constructed with the values -1 through 30.
            for (int i = -1; i < 31; i++) {
                LevelNames levelnamess = new LevelNames(i);
                levelnames.Add(levelnamess);
            }
            // Six sets of the digits 0 to 9, 60 NumberClass objects in all, each tagged with its
            // set number i from 1 to 6 and given NumericTileSheet.
            for (int i = 1; i < 7; i++) {
                for (int j = 0; j < 10; ++j) {
                    NumberClass numberclasss = new NumberClass(j, NumericTileSheet, i);
                    Numbers.Add(numberclasss);
                }
            }
            // TimeRemaining must already be set at this point. ObbenexRush only changes the button
            // colour here.
            TimeRemainingScale = TimeRemaining;
            if (ObbenexRush) {
                BaseButtonColor = new Color(160,90,20);
            }
        }

        protected override void UnloadContent() {
        }

        /// <summary>
        /// Leaves trial mode and rebuilds the unlock count from stored scores: it starts at 1 and
        /// adds one for each LevelStats other than level 0 with a positive hiscore. For example,
        /// high scores on levels 0, 1, 2 and 3 give 1 + 3 = 4 unlocked levels.
        /// </summary>
        public void Purchase(bool FullCheck) {
            TrialMode = false;
            levelsunlocked = 1;
            foreach (LevelStats levelstatss in levelstats) {
                if (levelstatss.hiscore > 0 && levelstatss.Level != 0) {
                    levelsunlocked++;
                    // The cap holds although 240 LevelStats exist, so any further scored levels
                    // past the twenty-ninth leave the total at 30.
                    if (levelsunlocked > 30) {
                        levelsunlocked = 30;
                    }
                }
            }
        }
        /// <summary>
        /// Runs once per frame: input becomes tap, drag and release state first, then the current
        /// mode's handler runs, then the shared controller navigation, menu setup, sound cleanup
        /// and purchase message updates, and last the input map is cleared.
        /// </summary>
        protected override void Update(GameTime gameTime) {
            #region setup
            BackButtonPressed = false;
            GetScreenResolution();
            Vector2 TrueScreenResolution = ScreenResolution;
            GetMultiTouch();
            MouseState mouseState = PointerState();
            // Tap, release and pointer positions are reset every frame to the off-screen value
            // -1000, which later checks read as no input, so a tap or release is reported on a
            // single frame only.
            TapReleaseLocation = new Vector2(-1000, -1000);
            mouseposition.X = -1000;
            mouseposition.Y = -1000;
            TapLocation = new Vector2(-1000, -1000);
            bool Validmouseposition = false;
            Vector2 MouseValidPosition = new Vector2(-1000, -1000);
            // A negative X in the first touch slot means nothing is touching. A valid touch is
            // rescaled from the real screen size to the reference resolution, so a touch at half
            // the screen width lands at half the reference width on any device.
            if (MultiTouchPositionArray[0].X >= 0) {
                Validmouseposition = true;
                MouseValidPosition = MultiTouchPositionArray[0];
                MouseValidPosition = MouseValidPosition / TrueScreenResolution * ReferencescreenRes;
            }
            if (MultiTouchLocationArray.Count() > 0) {
                System.Console.WriteLine(MultiTouchLocationArray.Count());
            }
            if (Validmouseposition) {
                // HoldTime grows by DeltaTime before DeltaTime is refreshed further down, so each
                // frame adds the previous frame's duration.
                HoldTime += DeltaTime;
                mouseposition.X = MouseValidPosition.X;
                mouseposition.Y = MouseValidPosition.Y;
                // First frame of a press: the hold timer, tap point and drag totals restart, and
                // TapLocation is set only here, so it marks where the press began for exactly one
                // frame.
                if (MouseDown == false) {
                    HoldTime = 0;
                    TapLocation = MouseValidPosition;
                    MouseDown = true;
                    OldDragPosition = mouseposition;
                    DragDelta = Vector2.Zero;
                    TotalDistanceDragged = 0;
                } else {
                    // With FreezeZoom at 1 and MenuZoom.X at 20, a press between X 350 and 450
                    // over the lower arrow near Y 430 (unless on the last mission of the world) or
                    // the upper arrow near Y 55 (unless on mission 0) skips drag handling while no
                    // drag is active, so it gathers no drag distance and can still end as a tap.
                    if ((mouseposition.X > 350 && mouseposition.X < 450 && FreezeZoom == 1 && MenuZoom.X == 20)
                        && (((mouseposition.Y < 430 + (VerticalArrowButtonHeight * 0.5f))
                        && (mouseposition.Y > 430 - (VerticalArrowButtonHeight * 0.5f))
                        && SelectedMission != NumberofLevelsPerworld[CurrentWorld] - 1)
                        || (mouseposition.Y < 55 + (VerticalArrowButtonHeight * 0.5f)
                        && mouseposition.Y > 55 - (VerticalArrowButtonHeight * 0.5f)
                        && SelectedMission != 0))
                        && dragactive == false) {
                    } else {
                        #region draghandling
                        // Drag distance sums the length of each frame's movement; once it passes 5
                        // reference units the press counts as a drag and its release is no longer
                        // reported as a tap.
                        DragDelta = mouseposition - OldDragPosition;
                        OldDragPosition = mouseposition;
                        TotalDistanceDragged += DragDelta.Length();
                        dragactive = true;
                        if (DragDelta != Vector2.Zero) {
                            dragdragged = true;
                        }
                        if (TotalDistanceDragged > 5) {
                            DragDraggedBeyondTollerance = true;
                        }
                        #endregion
                    }
                }
            } else {
                // Release: a press counts as a tap only if it moved 5 units or less in total and
                // was held under half a second; the tap is reported at the last pointer position,
                // and a position with X of 0 or less is ignored.
                if (!DragDraggedBeyondTollerance && HoldTime < 0.5f) {
                    if (OldDragPosition.X > 0) {
                        TapReleaseLocation = OldDragPosition;
                    }
                }
                // OldDragPosition keeps its last value after release, so setting HoldTime to 100
                // stops every following idle frame from passing the half-second test and reporting
                // the same release again.
                HoldTime = 100;
                DragDelta = Vector2.Zero;
                dragactive = false;
                DragDraggedBeyondTollerance = false;
                dragdragged = false;
                MouseDown = false;
            }
            DeltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Frame time is capped at 0.2 seconds, so a one-second stall advances timers and
            // animations by only 0.2.
            DeltaTime = MathHelper.Min(DeltaTime, 0.2f);
            if (DebugMode) {
                DrawFrameRate += DeltaTime;
            }
            // call control updates here.
            obbenexplayer.UpdtePlayer(DeltaTime);
            #endregion
            UpdateBlackScreen();
            // Each pass replaces backgroundcolour, so with the single ColoursClass added at load
            // the background follows that one fade.
            foreach (ColoursClass c in coloursclass) {
                c.UpdateColours(DeltaTime, BGFadeSpeed);
                backgroundcolour = new Color((int)c.red, (int)c.green, (int)c.blue);
            }
            // Modes are tested by separate ifs in sequence, so a handler that switches mode can
            // let a later branch run in the same frame; the cross-sell advert sets mode 5, and
            // UpdateIntro then runs just below.
            if (mode == 99) {
                UpdateCrossSellAdvert();
            }
            #region DOSCEEN
            if (mode == 6) {
                UpdateSplash(mouseState);
            } else if (mode == 5) {
                UpdateIntro(mouseState);
            }
            if (mode == 8) {
                UpdateLogoScreen();
            }
            if (mode == 0) {
                UpdateNewMenu();
            #endregion
            } else if (mode == 3) {
                UpdateTutorial(mouseState);
            #region NORMAL
            } else if (mode == 1) {
                UpdateGameLoop(mouseState);
            } else if (mode == 2) {
                // modestart marks the first frame of the results screen, where the score message
                // and the high score are settled once.
                if (modestart) {
                    #region levelstats
                    foreach (LevelStats levelstatss in levelstats) {
                        if (levelstatss.Level == ActiveLevel) {
                            foreach (LevelNames levelnamess in levelnames) {
                                // For level 0 only, the LevelNames entry numbered 0 gets a message
                                // comparing the score with the stored best; it is built before the
                                // high score below is raised, so the comparison still sees the old
                                // record.
                                if (ActiveLevel == 0 && levelnamess.LevelNumber == 0) {
                                    if (CurrentScore > levelstatss.hiscore) {
                                        string prestring = "You obtained a new Highscore of " + (int)CurrentScore +
                                            "...previous best " + levelstatss.hiscore;
                                        levelnamess.stringLevelFailed = prestring;
                                    } else {
                                        levelnamess.stringLevelFailed = "Your score of " + (int)CurrentScore +
                                            "...was not better than the previous highscore of " + levelstatss.hiscore;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    // Clicks stay blocked until the button is seen released, so the press that
                    // ended the level cannot also dismiss the results.
                    CanMouseClick = false;
                    // A high score is stored only for a won level or in survival mode; a failed
                    // normal level leaves its record untouched. The score is truncated to int
                    // before it is compared with later runs.
                    if (LevelActiveWonOrFailed == Gamestates.LevelWon || survivalmode) {
                        foreach (LevelStats levelstatss in levelstats) {
                            if (levelstatss.Level == ActiveLevel && CurrentScore > levelstatss.hiscore) {
                                levelstatss.hiscore = (int)CurrentScore;
                            }
                        }
                    }
                    modestart = false;
                }
                foreach (Leveleffects leveleffectss in leveleffects) {
                    leveleffectss.Update(DeltaTime, 1f);
                }
                // Leaving the results: mode 0 with modestart true makes SetUpMenu run later in
                // this same frame, and the level effects get speed 50 and black as their target
                // colour.
                if ((mouseState.LeftButton == ButtonState.Pressed && CanMouseClick == true) || BackButtonPressed) {
                    CanMouseClick = false;
                    modestart = true;
                    mode = 0;
                    musicstart = true;
                    startpause = 1;
                    startreleased = false;
                    MenuScrolActive = false;
                    foreach (Leveleffects leveleffectss in leveleffects) {
                        leveleffectss.speed = 50;
                        leveleffectss.SetTargetColours(0, 0, 0);
                    }
                    // The high score check repeats the one done on entry, and winning the level
                    // equal to levelsunlocked opens one more; finishing level 4 with 4 unlocked
                    // makes 5, while replaying level 2 changes nothing.
                    if (LevelActiveWonOrFailed == Gamestates.LevelWon || survivalmode) {
                        foreach (LevelStats levelstatss in levelstats) {
                            if (levelstatss.Level == ActiveLevel && CurrentScore > levelstatss.hiscore) {
                                levelstatss.hiscore = (int)CurrentScore;
                            }
                        }
                        if (levelsunlocked == ActiveLevel) {
                            if (levelsunlocked == ActiveLevel) {
                                levelsunlocked++;
                            }
                        }
                    }
                }
                // Re-arms clicking once the button is up, so leaving the results needs a fresh
                // press after the screen opened.
                if (CanMouseClick == false) {
                    if (mouseState.LeftButton == ButtonState.Released) {
                        CanMouseClick = true;
                    }
                }
                foreach (ResultsAccuracy resultsaccuracyss in resultsaccuracy) {
                    resultsaccuracyss.UpdateColours(DeltaTime, resultsaccuracyss.speed);
                    resultsaccuracyss.updatefade();
                }
                foreach (ResultsScreenText resultsscreentexts in resultsscreentext) {
                    resultsscreentexts.UpdateColours(DeltaTime, 80);
                }
                foreach (LevelNames levelnamess in levelnames) {
                    levelnamess.UpdateColours(DeltaTime, 80);
                }
            #endregion
            } else if (mode == 7) {
                // Pause screen. Actions fire on release, using the Pausemenustate that the press
                // hit test further down set on earlier frames; the release frame then clears it to
                // 0, so each press acts once.
                bool DoExitPauseScreen = false;
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed) {
                    DoExitPauseScreen = true;
                }
                #region Pause menu UIupdating
                if (
                        mouseState.LeftButton == ButtonState.Released
                        && Pausemenustate != 0
                    ) {
                    // Normal pause menu: state 1 opens the delete confirmation, 2 toggles music, 3
                    // toggles sound effects and 4 leaves the pause screen.
                    if (AREYOUSUREyouwanttodelete == false) {
                        if (Pausemenustate == 1) {
                            AREYOUSUREyouwanttodelete = true;
                            datadeleted = false;
                        }
                        if (Pausemenustate == 2) {
                            // MediaPlayer is only paused or resumed when no custom soundtrack is
                            // in use; if playback had stopped, the menu song is reloaded and
                            // played at full volume unless music is disabled in the flag settings.
                            MusicActive = !MusicActive;
                            if (MusicActive == false && CustomSoundtrack == false && MediaPlayer.State == MediaState.Playing) {
                                MediaPlayer.Pause();
                            }
                            if (MusicActive == true && CustomSoundtrack == false) {
                                if (MediaPlayer.State == MediaState.Paused) {
                                    Volume = 1;
                                    MediaPlayer.Volume = Volume;
                                    MediaPlayer.Resume();
                                } else if (MediaPlayer.State == MediaState.Stopped) {
                                    MusicMngr.Unload();
                                    song = MusicMngr.Load<Song>("Sound/Music_Menu");
                                    Volume = 1;
                                    if (FlagSettings.MusicDisabled == false) {
                                        MediaPlayer.Volume = Volume;
                                        MediaPlayer.Play(song);
                                    }
                                }
                            }
                        }
                        if (Pausemenustate == 3) {
                            SFXActive = !SFXActive;
                            // SFXVolume jumps straight to 0 or 1; there is no fade.
                            if (!SFXActive) {
                                SFXVolume = 0;
                            } else {
                                SFXVolume = 1;
                            }
                        }
                        if (Pausemenustate == 4) {
                            DoExitPauseScreen = true;
                        }
                    } else {
                        //Are you serious mode. 
                        if (Pausemenustate == 1) {
                            // In the confirmation, the button that opened it, state 1, now backs
                            // out, and state 4 confirms by returning the unlock count to 1;
                            // datadeleted stops a second confirming release from repeating this.
                            DoExitPauseScreen = true;
                        } else if (Pausemenustate == 4 && datadeleted == false) {
                            levelsunlocked = 1;
                            datadeleted = true;
                        }
                    }
                }
                // Hit test in reference coordinates with a 20-unit margin around each
                // NumberWidth-sized button: the row at Y 200 gives state 1 at X 133 and state 4 at
                // X 400, the column at X 399 gives state 2 at Y 100 and state 3 at Y 300. A press
                // outside both the row and the column leaves the state as it was.
                if (mouseState.LeftButton == ButtonState.Pressed || BackButtonPressed) {
                    int boxsize = 20;
                    if (mouseposition.Y > 200 - boxsize && mouseposition.Y < 200 + NumberWidth + boxsize) {
                        if (mouseposition.X > 133 - (NumberWidth / 2) - boxsize && mouseposition.X < 133 + (NumberWidth / 2) + boxsize) {
                            Pausemenustate = 1;
                        } else if (mouseposition.X > 400 - (NumberWidth / 2) - boxsize && mouseposition.X < 400 + (NumberWidth / 2) + boxsize) {
                            Pausemenustate = 4;
                            //exit
                        } else {
                            Pausemenustate = 0;
                        }
                    } else if (mouseposition.X > 399 - (NumberWidth / 2) - boxsize && mouseposition.X < 399 + (NumberWidth / 2) + boxsize) {
                        if (mouseposition.Y > 100 - boxsize && mouseposition.Y < 100 + NumberWidth + boxsize) {
                            Pausemenustate = 2;
                        } else if (mouseposition.Y > 300 - boxsize && mouseposition.Y < 300 + NumberWidth + boxsize) {
                            Pausemenustate = 3;
                        } else {
                            Pausemenustate = 0;
                        }
                    }
                } else {
                    Pausemenustate = 0;
                }
                // Exiting from the confirmation only closes it; exiting from the normal menu
                // returns to mode 0, where SetUpMenu runs this frame, and saves the options.
                // musicstart is set false here, unlike the results exit.
                if (DoExitPauseScreen) {
                    if (AREYOUSUREyouwanttodelete == false) {
                        CanMouseClick = false;
                        modestart = true;
                        mode = 0;
                        musicstart = false;
                        // Clicking is re-enabled at once when the pointer is already up, which it
                        // is whenever the exit came from a release.
                        if (mouseState.LeftButton == ButtonState.Released) {
                            if (!CanMouseClick) {
                                CanMouseClick = true;
                            }
                        }
                        Save_OptionsData();
                    } else {
                        AREYOUSUREyouwanttodelete = false;
                    }
                }
            #endregion
            } else if (mode == 9) {
                // The credits manager receives the game itself and may change mode; the button
                // sound plays on the frame it does.
                creditsManager.UpdateCreditsManager(DeltaTime, MultiTouchLocationArray, this, obbenexplayer);
                if (mode != 9) {
                    PlayButtonSound(0, false, true, 0f, 1f);
                }
            }
            // Controller navigation runs in every mode; when it returns true, the button sound
            // plays at a lower volume argument than the credits exit uses.
            if (controllermatrix.UpdateControllerNavigationMatrix(
                obbenexplayer,DeltaTime,mode,ViewingZygotte,KnowldgePurchaseAlpha)) {
                PlayButtonSound(0, false, true, 1f, 0.6f);
            }
            // Handlers that return to the menu set modestart, so the menu is set up at the end of
            // the same frame rather than the next one.
            if (mode == 0 && modestart) {
                SetUpMenu();
            }
            CleanSoundEffects();
            PDelay.UpdatePurchaseMessage(DeltaTime);

            // The player's input map is cleared only after every handler and the controller matrix
            // have read it this frame.
            obbenexplayer.inputmap.ClearMost();
            base.Update(gameTime);
        }

        /// <summary>
        /// Opens six sprite batches, lets DrawLoop queue sprites into them, then ends them.
        /// Deferred and Texture sort modes draw nothing until End, so the End order is the layer
        /// order: pointSpriteBatch is drawn first, at the back, and pointSpritebatchbopLayer last,
        /// on top.
        /// </summary>
        protected override void Draw(GameTime gameTime) {

            // On screens 320 pixels tall or less, the point batches use linear filtering instead
            // of point filtering, so scaled sprites are smoothed; taller screens keep hard pixel
            // edges. The other three batches are set the same way in both branches.
            if (ScreenResolution.Y <= 320) {
                pointSpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone);
                spritebatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                SpriteBatchNumberFrames.Begin(SpriteSortMode.Deferred, null, null, null, null);
                // Additive blending brightens whatever lies beneath, and Texture sort reorders
                // these sprites by texture, so their queue order within the batch is not kept.
                blendbatch.Begin(SpriteSortMode.Texture, BlendState.Additive, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                PointBlendBatch.Begin(SpriteSortMode.Texture, BlendState.Additive, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                pointSpritebatchbopLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone);
            } else {
                pointSpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
                spritebatch.Begin(SpriteSortMode.Deferred, null, null, null, null);
                SpriteBatchNumberFrames.Begin(SpriteSortMode.Deferred, null, null, null, null);
                blendbatch.Begin(SpriteSortMode.Texture, BlendState.Additive, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                PointBlendBatch.Begin(SpriteSortMode.Texture, BlendState.Additive, SamplerState.PointClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
                pointSpritebatchbopLayer.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
            }
            DrawLoop();
            pointSpriteBatch.End();
            spritebatch.End();
            blendbatch.End();
            SpriteBatchNumberFrames.End();
            PointBlendBatch.End();
            pointSpritebatchbopLayer.End();
            base.Draw(gameTime);
        }
        /// <summary>
        /// Regaining focus resumes sound effects; only in mode 0 is gamepaused cleared here.
        /// </summary>
        protected override void OnActivated(object sender, EventArgs args) {
            base.OnActivated(sender, args);
            ResumeSoundEffects();
            if (mode == 0) {
                gamepaused = false;
            }
        }
        /// <summary>
        /// Losing focus pauses sound effects and the game, and outside the menu it also raises the
        /// pause menu flag.
        /// </summary>
        protected override void OnDeactivated(object sender, EventArgs args) {
            base.OnDeactivated(sender, args);
            PauseSoundEffects();
            gamepaused = true;
            if (mode != 0) {
                pausemenuactive = true;
            }
        }
        /// <summary>
        /// Places the advert when the platform has adverts enabled, and saves the options unless
        /// saving is disabled.
        /// </summary>
        public void CheckForAdvert() {
            if (Platform_AdvertsEnabled) {
                Advert_SetPosition();
            }
            if (FlagSettings.DisableSave == false) {
                Save_OptionsData();
            }
        }
        /// <summary>
        /// Runs each frame in mode 99. The button colour keeps cycling: whenever its red part
        /// reaches its target, SetColours is called again. Taps count only after 1.5 seconds on
        /// screen and only on the frame a press begins, since TapLocation holds a value for that
        /// frame alone.
        /// </summary>
        public void UpdateCrossSellAdvert() {
            AdvertTimer += DeltaTime;
            BtnClr.UpdateColours(DeltaTime);
            if (BtnClr.fRed == BtnClr.fTargetRed) {
                BtnClr.SetColours(false, 0.6f, 1f, 1f, 1f, 0.1f, 0.7f, 0f);
            }
            if (AdvertTimer > 1.5f) {
                // The bottom strip is split at X 400: the right half opens the store page of the
                // promoted app and adds 250 knowledge once, and the left half only dismisses the
                // advert. Both mark that advert as shown and leave it.
                if (TapLocation.Y > 400) {
                    // BlackScreenTargetAlpha != 1 lets the right half act only before the fade to
                    // black has been started.
                    if (TapLocation.X > 400 && BlackScreenTargetAlpha != 1) {
                        if (AdObbenexRate_Hiragana_SpaceLift == 0) {
                            ObbenexNagShown = true;
                        } else if (AdObbenexRate_Hiragana_SpaceLift == 1) {
                            HiraganaNagShown = true;
                        } else if (AdObbenexRate_Hiragana_SpaceLift == 2) {
                            SpaceLiftNagShown = true;
                        }
                        TotalKnowledge += 250;
                        SaveAllSaveData();
                        if (AdObbenexRate_Hiragana_SpaceLift == 0) {
                            System.Console.WriteLine("ObbenexLink");
                            SEngine.AppStoreLinker.OpenAppStore(ExternalLinks.ElleVioFullVersionOnGooglePlay); // ElleVio
                        } else if (AdObbenexRate_Hiragana_SpaceLift == 1) {
                            SEngine.AppStoreLinker.OpenAppStore(ExternalLinks.ElleVioOnGooglePlay);
                        } else if (AdObbenexRate_Hiragana_SpaceLift == 2) {
                            SEngine.AppStoreLinker.OpenAppStore(ExternalLinks.Hiragana_SpaceLiftOnGooglePlay);
                        }
                        BlackScreenTargetAlpha = 1;
                    }
                    // The left half has no fade check; it saves the options only when saving is
                    // allowed and starts the same fade.
                    if (TapLocation.X < 400) {
                        if (AdObbenexRate_Hiragana_SpaceLift == 0) {
                            ObbenexNagShown = true;
                        } else if (AdObbenexRate_Hiragana_SpaceLift == 1) {
                            HiraganaNagShown = true;
                        } else if (AdObbenexRate_Hiragana_SpaceLift == 2) {
                            SpaceLiftNagShown = true;
                        }
                        if (FlagSettings.DisableSave == false) {
                            Save_OptionsData();
                        }
                        BlackScreenTargetAlpha = 1;
                    }
                }
            }
            // Once the black screen has been asked to reach full and has reached it, the advert
            // hands over to the intro in mode 5, resets both alphas to 0 and unloads SplashMngr;
            // the mode != 5 check makes this happen once.
            if (BlackScreenTargetAlpha == 1 && BlackScreenAlpha == 1 && mode != 5) {
                CanMouseClick = false;
                modestart = true;
                mode = 5;
                BlackScreenAlpha = 0;
                BlackScreenTargetAlpha = 0;
                CanMouseClick = false;
                SplashMngr.Unload();
            }
        }
    }
}
