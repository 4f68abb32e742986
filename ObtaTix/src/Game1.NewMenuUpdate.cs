/*
 * Runs the per-frame logic of the world and mission selection menus. UpdateNewMenu ticks the
 * shared animations, then handles one of two cases: the zoomed-in mission list (arrow, gamepad and
 * drag scrolling, picking the nearest DNA ball, Play, unlock, perks and back), or the exit toggle
 * while the world zygotes are shown. CheckZygoteTaps zooms into a tapped world, rebuilds menuballs
 * and seeds its selection through SetBallsToLastUnlocked. PressedPlay fades the menu out and sets
 * FadingToPlay, and once MenuAlpha reaches 0 UpdateNewMenu calls GetLevelReadyToStart, while
 * GoBackToZygoteScreen reverses the zoom. Lock state is read from LevelScores, indexed as world *
 * 40 + level, mainly through CheckLockedLevel, which AttemptToUnlockLevel and GetWorldPercentages
 * both call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using ObtaTix.ContollerNavigation;
using ObtaTix.Player_Dir;

namespace ObtaTix
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Advances the whole menu by DeltaTime. Animations, fades and ball updates run every call.
        /// The input handling for the mission list runs only when ViewingZygotte is false and
        /// MenuOrigin has nearly reached its target. The mission results screen is updated last
        /// whenever FreezeZoom is above 1.
        /// </summary>
        public void UpdateNewMenu()
        {
            UpdatePulsingGreen();

            if (modestart)
                SetUpMenu();

            PlayMusic();
            UpdateCoinAnimation();
            UpdateLogoLerp();
            UpdateKnowldgePurchase();
            AdjustMenuMatrix();
            UpdateNewOptions();

            // Obbenex Rush has its own perks screen, so only one of the two perks updates runs
            // each frame.
            if (ObbenexRush)
                UpdateObbenexPerksScreen();
            else
                UpdatePerksScreen();

            testExtrasAndBack();

            {
                // Both branches need FreezeZoom to be exactly 1. The pause timer runs out first,
                // and only then does the earned-knowledge value start draining toward zero.
                if (KnowledgeTransferPauseTimerPause > 0 && FreezeZoom == 1)
                {
                    KnowledgeTransferPauseTimerPause -= DeltaTime;
                }
                else if (Knowledgeearned != 0 && FreezeZoom == 1)
                {
                    // The drain speed grows with the distance to zero, so large values empty
                    // quickly and small ones at a floor of 50 per second. For example, 200 with
                    // DeltaTime 0.016 drops by 0.016 * 250 = 4, to 196.
                    float DistanceOfGap = Math.Abs(Knowledgeearned) * 1f;
                    if (Knowledgeearned > 0)
                    {
                        Knowledgeearned -= DeltaTime * (50+DistanceOfGap);
                        // Clamping stops the last step from overshooting past zero and flipping
                        // the sign; the negative branch below mirrors it.
                        if (Knowledgeearned < 0)
                        {
                            Knowledgeearned = 0;
                        }
                    }
                    else if (Knowledgeearned < 0)
                    {
                        Knowledgeearned += DeltaTime * (50 + DistanceOfGap);
                        if (Knowledgeearned > 0)
                        {
                            Knowledgeearned = 0;
                        }
                    }
                }
            }

            foreach (ExplodingThing et in explodingthings)
            {
                et.updateExplodingShit(DeltaTime);
            }

            // There is no clamp, so the timer can end slightly below zero; each ball receives it
            // as it stands.
            if (DNAPauseTime > 0)
                DNAPauseTime -= DeltaTime;

            foreach (DNAMenuBalls m in menuballs)
            {
                m.UpdateRotatingDNA(DeltaTime, DNAPauseTime);
            }

            foreach (Zygote z in zygotes)
            {
                z.UpdateZygote(DeltaTime);
            }

            CheckZygoteTaps();

            UpdateBlend(ref MenuAlpha, MenuTargetAlpha); // fade menues

            float CameraZoom = 1;
            // for zooehm in
            MathStuff.LerpFloat(DeltaTime, freezezoomblendspeed, freezezoomblendspeed, ref CameraZoom, FreezeZoomTargetValue, ref FreezeZoom);

            // The whole mission-list block runs only while a world is open. CheckZygoteTaps sets
            // ViewingZygotte to false when a world is chosen, and the zoom-out check further down
            // sets it back to true.
            if (!ViewingZygotte)
            {
                // CheckZygoteTaps clears the release flag when a world is entered. The Play tap
                // test below needs this flag, so the touch that opened the world cannot also press
                // Play.
                if (!FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed)
                    FingerHasbeenreleasedSinceZoomAllowingPlayToBepressedTimer += DeltaTime;

                // The first release with positive X sets the flag. The release is then moved to
                // (-1000, -1000), so it also fails every X > 0 test later in this frame.
                if (TapReleaseLocation.X > 0 && !FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed)
                {
                    FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed = true;
                    TapReleaseLocation = new Vector2(-1000, -1000);
                }

                // Input is handled only after the pan has settled within 20 units of its target,
                // which keeps taps from landing while the menu is still sliding.
                if (System.Math.Abs((MenuTargetOrigin.GetMenuTargetOrigin() - MenuOrigin).Length()) < 20)
                {

                    // The && binds tighter than ||, so any tap with positive X stops auto-scroll,
                    // while a drag stops it only when MenuZoom.X is exactly 20.
                    if (TapLocation.X > 0 || DragDelta != Vector2.Zero && MenuZoom.X == 20)
                        BalssAutoScroll = false;

                    // The controller's up and down inputs count only when the navigation matrix
                    // allows scrolling for the current zoom, menu X and purchase fade.
                    bool ScrollingAllowed = ControllerNavigationMatrix.GetCanScrollMenu(FreezeZoom, MenuOrigin.X, KnowldgePurchaseAlpha);

                    // The mouse part needs X between 350 and 450, Y within half a button height of
                    // 430 or of 55, full zoom, no drag, a fully shown purchase layer and menu X
                    // below 300. Either gamepad direction also qualifies when ScrollingAllowed is
                    // true. The single & still evaluates both sides.
                    if (((mouseposition.X > 350 && mouseposition.X < 450 && FreezeZoom == 1 && MenuZoom.X == 20 && (mouseposition.Y < 430 + VerticalArrowButtonHeight * .5f && mouseposition.Y > 430 - VerticalArrowButtonHeight * .5f || mouseposition.Y < 55 + VerticalArrowButtonHeight * .5f && mouseposition.Y > 55 - VerticalArrowButtonHeight * .5f)) && !(dragdragged == true || KnowldgePurchaseAlpha != 1 || MenuOrigin.X>=300)) || (obbenexplayer.inputmap.CheckActivate(false, GamePadButtonType.AnyDown) & ScrollingAllowed) || (obbenexplayer.inputmap.CheckActivate(false, GamePadButtonType.AnyUp) & ScrollingAllowed)) /// scrolling by arrows
                    {
                        // This gives auto-repeat while the button is held. ScrollTime starts at 0,
                        // so the first frame fires at once. After that, the gaps shrink by 0.05
                        // per step from 0.2 to 0.15, 0.1, and then stay at 0.05.
                        ScrollTime -= DeltaTime;
                        if (ScrollTime < 0)
                        {
                            // The flag marks a scroll driven by buttons. While it is set, the
                            // nearest-ball picking below is skipped, so the pointer cannot
                            // override the mission just chosen.
                            ScrollButtonToReachNewMissionHasBeenPressed_NewMissionHasNotBeenReached = true;
                            ScrollTime = scrollInterval;     // delay between btn presses
                            scrollInterval -= 0.05f;      // acceleration of presses
                            scrollInterval = MathHelper.Max(0.05f, scrollInterval);
                            int Dir = 0;
                            // The lower arrow band (Y 400 to 460) or gamepad down gives -1, and
                            // the upper band (Y 20 to 90) or gamepad up gives +1. A gamepad press
                            // leaves mouseposition as it is and still copies it into
                            // OldDragPosition.
                            if (mouseposition.Y < 460 && mouseposition.Y > 400 || obbenexplayer.inputmap.CheckActivate(false, GamePadButtonType.AnyDown)) // up & down buttons
                            {
                                Dir = -1;
                                OldDragPosition = mouseposition;
                            }
                            else if (mouseposition.Y < 90 && mouseposition.Y > 20 || obbenexplayer.inputmap.CheckActivate(false, GamePadButtonType.AnyUp))
                            {
                                Dir = 1;
                                OldDragPosition = mouseposition;
                            }
                            if (Dir != 0) // scroll
                            {
                                bool PlaySound = true;
                                // movement checks, dont play button sound unless on a new button
                                if (SelectedMission == (NumberofLevelsPerworld[CurrentWorld] - 1) && Dir == 1)
                                {
                                    PlaySound = false;
                                }
                                else if (SelectedMission == 0 && Dir == -1)
                                {
                                    PlaySound = false;
                                }
                                else
                                {
                                    SelectedMission += Dir;
                                    ActiveLevel += Dir;
                                }
                                BalssAutoScroll = true;
                                // Selection is kept in step with SelectedMission by comparing each
                                // ball's YPosition, so exactly the balls at that row become
                                // selected.
                                foreach (DNAMenuBalls DNA in menuballs)
                                {
                                    if (DNA.YPosition == SelectedMission)
                                        DNA.selected = true;
                                    else
                                        DNA.selected = false;
                                }

                                if (PlaySound)
                                    PlayButtonSound(9 - (ActiveLevel % 10), true, true);
                            }
                        }
                        // Clearing the drag tolerance and DragDelta.Y keeps an arrow press from
                        // also being read as a vertical drag of the list.
                        DragTolleranceDistance = 0;
                        DragDelta.Y = 0;
                    }
                    else
                    {
                        // Releasing the controls resets the timing, so the next press fires
                        // immediately and starts again at the 0.2 second gap.
                        ScrollTime = 0;
                        scrollInterval = .2f;
                    }

                    {
                        {
                            // A drag must build up 25 units of vertical movement before it moves
                            // the list, so small finger jitter during a tap is ignored.
                            float DragTolleranceMax = 25;

                            if (!dragdragged)
                                DragTolleranceDistance = 0;

                            if (dragdragged && Math.Abs(DragTolleranceDistance) < DragTolleranceMax)
                            {
                                DragTolleranceDistance += DragDelta.Y;
                            }
                            else if (dragdragged && Math.Abs(DragTolleranceDistance) >= DragTolleranceMax && FreezeZoom == 1 && BalssAutoScroll == false && KnowldgePurchaseAlpha == 1 && ScrollTime == 0 && MenuOrigin.X < 300) // cant drag mission screen
                            {
                                MenuVerticalDragOffset.Y += DragDelta.Y * 1.5f;
                                MenuLineAlpha = 0;
                                ScrollButtonToReachNewMissionHasBeenPressed_NewMissionHasNotBeenReached = false;
                            }
                            else
                            {
                                // Without a drag, the offset eases toward the selected ball's row
                                // at 40 units per row, closing DeltaTime * 4 of the gap each
                                // frame. Selected row 5 targets 200; from 100 with DeltaTime
                                // 0.016, it moves by 6.4.
                                foreach (DNAMenuBalls NDAb in menuballs)
                                {
                                    if (NDAb.selected)
                                    {
                                        MenuVerticalDragOffset.Y += ((NDAb.YPosition * 40) - MenuVerticalDragOffset.Y) * DeltaTime * 4;
                                    }
                                }
                                if (MenuLineAlpha < 1)
                                {
                                    MenuLineAlpha += DeltaTime;
                                    MenuLineAlpha = MathHelper.Min(MenuLineAlpha, 1);
                                }

                            }


                            // balls tap
                            foreach (DNAMenuBalls m in menuballs)
                            {
                                if (FreezeZoomTargetValue == 2 && m.selected == true)
                                {
                                    foreach (DNAMenuBalls m2 in menuballs)
                                    {
                                        m2.RotationTimeForSin = (m2.YPosition + 12 - m.YPosition) % 10 * 1;
                                        m2.UpdateRotatingDNA(0, 0);
                                    }
                                }
                            }

                            // Pointer selection needs full zoom, no auto-scroll and a non-negative
                            // mouse X.
                            if (FreezeZoom == 1 && MenuZoom.X == 20 && !BalssAutoScroll && mouseposition.X >= 0)
                            {
                                if (!ScrollButtonToReachNewMissionHasBeenPressed_NewMissionHasNotBeenReached)
                                {
                                    // SetLengths gives each ball a DistanceToMarker from the
                                    // mouse, the growth and the combined menu, world and drag
                                    // offsets. All selections are cleared here, so the block below
                                    // can pick a single winner.
                                    foreach (DNAMenuBalls m in menuballs)
                                    {
                                        m.SetLengths(mouseposition, DNAGrowth.Y, new Vector2(MenuOrigin.X + SelectedWorldOrigin.X, MenuZoom.X + (MenuOrigin.Y + SelectedWorldOrigin.Y)), MenuVerticalDragOffset);

                                        if (m.selected)
                                            m.selected = false;
                                    }
                                }

                                // This pass marks as -1 every ball whose non-negative distance is
                                // at least that of another ball still in play. Marked balls drop
                                // out as comparison targets, so at most one survives. For
                                // distances 3, 5 and 7, only the 3 remains; for a tie, the ball
                                // that comes later in the list survives.
                                foreach (DNAMenuBalls k in menuballs)
                                {
                                    foreach (DNAMenuBalls j in menuballs)
                                    {
                                        if (k.DistanceToMarker >= 0 && k.DistanceToMarker >= j.DistanceToMarker && j.DistanceToMarker >= 0 && k.YPosition != j.YPosition)
                                        {
                                            k.DistanceToMarker = -1;
                                        }
                                    }
                                }
                                // While an arrow scroll is pending, SelectedMission follows the
                                // selected ball. The flag clears only when the offset equals that
                                // row times 40 exactly.
                                if (ScrollButtonToReachNewMissionHasBeenPressed_NewMissionHasNotBeenReached)
                                {
                                    foreach (DNAMenuBalls m in menuballs) // mission selected
                                    {
                                        if (m.selected)
                                        {
                                            SelectedMission = (int)m.YPosition;
                                            if (MenuVerticalDragOffset.Y == m.YPosition * 40)
                                            {
                                                ScrollButtonToReachNewMissionHasBeenPressed_NewMissionHasNotBeenReached = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (DNAMenuBalls m in menuballs) // mission selected
                                    {
                                        if (!ScrollButtonToReachNewMissionHasBeenPressed_NewMissionHasNotBeenReached)
                                            if (m.DistanceToMarker > 0)
                                            {
                                                m.selected = true;
                                                SelectedMission = (int)m.YPosition;
                                                int OldActiveLevel = ActiveLevel;
                                                ActiveLevel = SelectedMission;
                                                if (ActiveLevel != OldActiveLevel) PlayButtonSound(9 - (ActiveLevel % 10), true, true);
                                            }
                                    }
                                }
                            }

                            bool BackArrowButtonPressed = false;
                            // The controller Confirm acts as Play in two cases: when no level is
                            // active or a finished level's results are not zoomed in, or when the
                            // results screen has LevelResults highlighted.
                            if (LevelActiveWonOrFailed == Gamestates.NoLevelActive || (LevelActiveWonOrFailed == Gamestates.LevelWon && FreezeZoom <= 1) || (LevelActiveWonOrFailed == Gamestates.LevelLostVictory && FreezeZoom <= 1) || ((LevelActiveWonOrFailed == Gamestates.LevelLostVictory || LevelActiveWonOrFailed == Gamestates.LevelWon) && (controllermatrix.RetrySelection == XYButtonSelection.LevelResults && FreezeZoom > 1)))
                            {

                                if (MenuOrigin.X < 300) // main menu is open
                                    BackArrowButtonPressed = obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm);

                            }
                            // A tap or release needs a visible menu and either full zoom or a
                            // lost-victory state. The controller path through
                            // BackArrowButtonPressed skips these checks.
                            if ((TapReleaseLocation.X > 0 || TapLocation.X > 0) && MenuTargetAlpha != 0 &&
                                (FreezeZoom == 1 || LevelActiveWonOrFailed == Gamestates.LevelLostVictory) ||
                                BackArrowButtonPressed)
                            {
                                // The Play area is X above 350 and Y between 200 and 300. Touch
                                // input also needs the finger to have been released since the
                                // zoom, as set above.
                                if ((TapReleaseLocation.X > 350 && TapReleaseLocation.Y > 200 && TapReleaseLocation.Y < 300 ||
                                    TapLocation.X > 350 && TapLocation.Y > 200 && TapLocation.Y < 300) && FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed ||
                                    BackArrowButtonPressed)
                                {
                                    // The level is found at CurrentWorld * 40 + ActiveLevel. With
                                    // DebugMode on, a locked level plays anyway.
                                    if (!LevelScores[CurrentWorld * 40 + ActiveLevel].isLocked || DebugMode)
                                    {
                                        // For worlds 0-3 outside Obbenex Rush, a difficulty above
                                        // the best ever reached, across all tiers and this one,
                                        // shows a warning instead of starting.
                                        if ((GetDifficulty() > GetTopDifficultyReachedAcrossAllTeirs() && GetDifficulty() > GetTopDifficultyReachedAcrossThisTier())
                                            && CurrentWorld < 4 && FreezeZoom < 2 && !ObbenexRush)
                                        {
                                            BeginDifficultyWarning();
                                            PlaySoundEffect(SFXBackButton, 1, 0, true);
                                        }
                                        else
                                        {

                                            { PressedPlay(); }
                                        }
                                    }
                                    else
                                    {
                                        // A locked level plays the back sound and opens the
                                        // knowledge purchase through AttemptToUnlockLevel with
                                        // PerksButton false.
                                        PlaySoundEffect(SFXBackButton, 1, 0, true);
                                        AttemptToUnlockLevel(false);
                                    }
                                }
                            }

                            // PREREQ unlock or retry
                            {
                                // The controller can go to the perks shop from the level list when
                                // the navigation matrix allows it for the current input, zoom,
                                // difficulty warning and menu zoom.
                                bool BackArrowButtonPressed2 = ControllerNavigationMatrix.GetCanGToShopFromMainLevelSelectMenu(obbenexplayer.inputmap, FreezeZoom, DifficultyWarningOverride, MenuZoom);
                                {
                                    bool AttemptToUnlock = false;
                                    // On the results screen, Confirm with LevelFilters highlighted
                                    // acts like the results unlock tap below.
                                    if (FreezeZoom > 1 && obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm) && controllermatrix.RetrySelection == XYButtonSelection.LevelFilters)
                                        AttemptToUnlock = true;

                                    if ((TapLocation.X >= 0 || BackArrowButtonPressed2 || AttemptToUnlock) && MenuTargetAlpha != 0)
                                    {
                                        if (FreezeZoom == 1 || LevelActiveWonOrFailed == Gamestates.LevelLostVictory)
                                        {
                                            // The leaderboards tap area is the upper-left band, X
                                            // below 150 and Y 50 to 150, at full zoom only.
                                            if (Platform_LeaderboardsEnabled && TapLocation.X < 150 && TapLocation.Y < 150 && TapLocation.Y > 50 && FreezeZoom == 1) // leaderboards button
                                            {
                                                ShowLeaderboard(false);
                                            }
                                            // The && binds tighter than ||, so the magnifier tap
                                            // needs the zoom and area tests, while the controller
                                            // route needs only FreezeZoom 1.
                                            if (TapLocation.X > 510 && TapLocation.X < 800 && TapLocation.Y > 80 && TapLocation.Y < 140 && FreezeZoom == 1 && MenuZoom.X == 20 || FreezeZoom == 1 && BackArrowButtonPressed2) // magnifier pressed
                                            {
                                                if (!LevelScores[CurrentWorld * 40 + ActiveLevel].isLocked)
                                                {
                                                    // In world 4 the magnifier opens the leaderboard, if
                                                    // enabled. In the other worlds it opens the perks
                                                    // menu through AttemptToUnlockLevel with PerksButton
                                                    // true, which acts only on unlocked levels.
                                                    if (CurrentWorld == 4)
                                                    {
                                                        if (Platform_LeaderboardsEnabled)
                                                            ShowLeaderboard(true);
                                                    }
                                                    else
                                                    {
                                                        AttemptToUnlockLevel(true);
                                                        MenuBlendSpeed = 0.4f;
                                                        PlaySoundEffect(SFXConfirm2, 1, 0, true);
                                                    }
                                                }
                                            }

                                            // unlock via results screens
                                            if (TapLocation.X < 250 && TapLocation.Y > 200 && TapLocation.Y < 300 && LevelActiveWonOrFailed == Gamestates.LevelLostVictory && !TimeAttack && FreezeZoom == 2 || AttemptToUnlock)
                                            {
                                                AttemptToUnlockLevel(true);
                                                MenuBlendSpeed = 0.4f;
                                                freezezoomblendspeed = 1f;
                                                FreezeZoomTargetValue = 1;
                                                PlaySoundEffect(SFXConfirm2, 1, 0, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                {
                    // Zooming out toward 1 counts as returning to the world view once MenuZoom.X
                    // drops below 4. From then on, CheckZygoteTaps accepts world taps and this
                    // block is skipped.
                    if (MenuZoom.X < 4 && MenuTargetZoom.X == 1)
                    {
                        ViewingZygotte = true;
                    }
                }

                // The back button is checked only while the menu is fully faded in.
                if (MenuAlpha == 1) //go back button
                {
                    // The && binds tighter than ||, so the FreezeZoom limit applies only to the
                    // gamepad Back. A tap on the area at (50, 470) or BackButtonPressed goes back
                    // at any zoom.
                    if (MathStuff.CheckPointCollision(true, new Vector2(50, 470), 1, 200, 60, TapLocation) || BackButtonPressed || obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back) && FreezeZoom <= 1)
                    {
                        GoBackToZygoteScreen();

                        if (MenuTargetZoom.X == 1)
                        {
                            PlaySoundEffect(SFXBackButton, 1, 0, true);
                        }
                    }
                }

                // This is the second half of PressedPlay. The level is prepared only after the
                // menu has fully faded out.
                if (MenuAlpha == 0 && FadingToPlay)
                {
                    GetLevelReadyToStart();
                }

            }
            else if (ControllerNavigationMatrix.layerofmenu == LayerOfMenuSelected.MainRowOfZygottes && Math.Abs(MenuOrigin.X) < 10 && MenuTargetOrigin.GetMenuTargetOrigin().X == 0 && obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back))
            {
                if (MenuTargetOrigin.GetMenuTargetOrigin().Y == 0)
                {
                    MenuBlendSpeed = 0.4f;
                    ExitConfirmed = true;
                    DeleteConfirmed = false;
                    MenuTargetOrigin.SetMenuTargetOriginY(480);
                }
                else
                {
                    ExitConfirmed = false;
                    MenuTargetOrigin.SetMenuTargetOriginY(0);
                }
            }

            // DNAGrowth eases toward its target only while the two differ. MenulerpTimer is shared
            // with the zoom-in setup, which resets it in CheckZygoteTaps.
            if (DNAGrowth != DNATargetGrowth)
            {
                MathStuff.LerpVector(DeltaTime, Growthspeed, 0.1f, ref MenulerpTimer, DNATargetGrowth, ref DNAGrowth);
            }

            foreach (Leveleffects l in leveleffects)
            {
                l.Update(DeltaTime, GetMenuScaleModifier());
            }

            // begin missionresults gui
            if (FreezeZoom > 1)
            {
                UpdateMissionResultsScreen();
            }
        }

        /// <summary>
        /// Starts a level with a fade. The target origin is slid to X -2000, menu and results
        /// alphas are targeted to 0 and FadingToPlay is set. The actual setup waits until
        /// UpdateNewMenu sees MenuAlpha reach 0 and calls GetLevelReadyToStart.
        /// </summary>
        public void PressedPlay()
        {
            pausemenuactive = false;

            PlaySoundEffect(SFXConfirm2, 1, 0, true);
            MenuTargetOrigin.SetMenuTargetOriginX(-2000);
            ResultsTargetAlpha = 0;
            TargetResultsRetyrAlphaForFadeOut = 0;
            // Controller players find PlayGame highlighted when they come back to the results.
            if (Obbenex_Player.IsUsingController)
            {
                controllermatrix.RetrySelection = XYButtonSelection.PlayGame;
            }
            MenuBlendSpeed = 0.2f;
            FadingToPlay = true;
            MenuTargetAlpha = 0;
            // Every level effect is sent toward black at speed 100, so the background darkens
            // along with the fade.
            foreach (Leveleffects l in leveleffects)
            {
                l.SetTargetColours(0, 0, 0);
                l.colourspeed = 100;
            }
        }

        /// <summary>
        /// Opens the knowledge purchase for a locked level when PerksButton is false. With
        /// PerksButton true, it opens the perks menu for an unlocked level outside world 4. A
        /// locked level with PerksButton true, or an unlocked one without it, does nothing.
        /// </summary>
        public void AttemptToUnlockLevel(bool PerksButton)
        {
            int ThisRank = 0;
            bool Locked = true;
            bool PreviousLevelComplete = false;

            // Lock state is read for SelectedMission, not ActiveLevel. ThisRank starts at 0 and is
            // filled only for levels whose stored flag is unlocked.
            CheckLockedLevel(CurrentWorld, SelectedMission, ref ThisRank, ref Locked, ref PreviousLevelComplete);

            if (Locked && !PerksButton)
            {
                // Obbenex Rush calls the purchase with (0, 6); other modes ask for 1000 with the
                // last flag false.
                if (ObbenexRush)
                    BeginKnowledgePurchase(0, 6);
                else
                    BeginKnowledgePurchase(1000, 0, false); //  for chip selection - new perks
            }
            else if (PerksButton && !Locked && CurrentWorld != 4) // go into perks menu
            {
                // The current X is remembered so the perks menu can return to it. Sliding to X
                // 1600 while fading the menu to 0 shows the perks screen.
                ReturnFromPerksMenuX = MenuTargetOrigin.GetMenuTargetOrigin().X;
                MenuTargetOrigin.SetMenuTargetOriginX(1600);
                MenuTargetAlpha = 0;
            }
        }

        /// <summary>
        /// Cycles the first ten PulsingButtons between white and grey. A button that is white and
        /// aiming at white starts fading toward 0.9 grey. One that has reached any other target is
        /// sent back to white. Rnd.Next(50, 450) / 100f gives a random timing value of about 0.5 to
        /// 4.5 each time.
        /// </summary>
        public void UpdatePulsingButtons()
        {
            for (int i = 0; i < 10; i++)
            {
                if (PulsingButtons[i].fRed == 1 && PulsingButtons[i].fGreen == 1 && PulsingButtons[i].fBlue == 1 &&
                    PulsingButtons[i].fTargetRed == 1 && PulsingButtons[i].fTargetGreen == 1 && PulsingButtons[i].fTargetBlue == 1)
                {
                    float r2 = (Rnd.Next(40, 70) / 100f);
                    r2 = .9f;
                    PulsingButtons[i].SetColours(true, Rnd.Next(50, 450) / 100f, 0, 0, 0, r2, r2, r2);
                }
                else if (PulsingButtons[i].fRed == PulsingButtons[i].fTargetRed && PulsingButtons[i].fGreen == PulsingButtons[i].fTargetGreen &&
                    PulsingButtons[i].fBlue == PulsingButtons[i].fTargetBlue)
                {
                    PulsingButtons[i].SetColours(true, Rnd.Next(50, 450) / 100f, 0, 0, 0, 1f, 1f, 1f);
                }
                PulsingButtons[i].UpdateColours(DeltaTime);
            }
        }


        /// <summary>
        /// Resets the per-level state before play begins. This covers rank, sound, level flags,
        /// linking lines, exploding boxes and numbers. It also builds a fresh IngameBalls list of
        /// NumberOfRounds grey, unranked, locked balls and may switch to the tutorial.
        /// </summary>
        public void GetLevelReadyToStart()
        {
            AlarmPlayed = 1000;
            CurrentVolatileRank = 1;
            CurrentVolatileRankProgression = 0;
            SetUpSoundMenuButtonEffects(false);
            ResultsMusicToPlay = false;
            PrepareLevelAssets();
            VolumeSpeed = 2f;
            levelcomplete = true;
            perfectScoreAttained = false;
            TimeRemainingScaleOld = Vector2.Zero;
            // Level effects and the music start only when mode is 1. The tutorial check below may
            // change mode to 3 afterwards.
            if (mode == 1)
            {
                SetUpLevelEffects();
                musicstart = true;
            }
            foreach (LinkingLines l in linkinglines)
            {
                l.SetUp();
            }
            for (int i = 0; i < explodingbox.Count; i++)
            {
                explodingbox[i].active = false;
            }
            foreach (NumberClass n in Numbers)
            {
                n.SetUp();
            }

            IngameBalls = new List<DNAMenuBalls>();
            for (int i = 0; i < NumberOfRounds; i++)
            {
                // Each in-game ball is posed at once with a single rotation update, so it does not
                // appear for one frame without a position.
                DNAMenuBalls m = new DNAMenuBalls(i, Rnd, CurrentWorld, LevelScores, TotalKnowledge, this);
                IngameBalls.Add(m);
                m.SetColours(false, 2.5f, 0, 0, 0, 0.5f, 0.5f, 0.5f);
                m.selected = false;
                m.Rank = 0;
                m.unlocked = false;
                m.SetUnlockAlpha(true);
                m.UpdateRotatingDNA(DeltaTime,0);
            }
            // Progress marks are applied after all balls exist and have been reset.
            SetUpLevelsCompleteForInGameBalls();

            foreach (TutorialText t in tutorialtext)
            {
                // A tutorial runs only for its own world and level, outside Obbenex Rush and time
                // attack. It switches mode to 3 and turns off mouse clicks.
                if (t.LevelAssocaition == ActiveLevel && t.WorldAssociation == CurrentWorld && !ObbenexRush && !TimeAttack)
                {
                    t.SetUp(NewFont);
                    mode = 3;
                    CanMouseClick = false;
                    retract = false;
                }
            }
            DNAGrowth.Y = 0;
        }

        /// <summary>
        /// Returns from a world to the zygote view. It fades the menu, targets zoom 1 and
        /// re-centres on (-800, 0) for world 4 or the origin for the others. It clears the active
        /// level, restores zygote colours and shrinks the DNA back. World percentages are
        /// recomputed before and after.
        /// </summary>
        public void GoBackToZygoteScreen()
        {
            MenuTargetAlpha = 0;
            MenuBlendSpeed = 0.4f;
            Growthspeed = 0.5f;
            GetWorldPercentages();
            LevelActiveWonOrFailed = Gamestates.NoLevelActive;
            ReturnFromPerksMenuX = 0;
            foreach (Zygote z in zygotes)
            {
                // Each zygote is rebuilt from the current scores and percentages, then coloured
                // with palette 6 at alpha 0.8. Locked zygotes are then greyed to 0.4.
                z.setupZygotes(Rnd, false, ref LevelScores, NumberofLevelsPerworld, Pack3Purchased, WorldPercentages, this);

                z.setColorsByIndex(6);
                z.SetColours(true, 1, 0, 0, 0, z.fTargetRed, z.fTargetGreen, z.fTargetBlue);
                z.SetAlpha(true, 0.8f, 0, 1);

                if (!z.Unlocked)
                    z.SetColours(true, 1, 0, 0, 0, 0.4f, 0.4f, 0.4f);
            }

            SetWorldColours(7);

            MenuTargetZoom.X = 1;
            if (CurrentWorld == 4)
            {
                MenuTargetOrigin.SetMenuTargetOrigin(new Vector2(-800, 0));
            }
            else
            {
                MenuTargetOrigin.SetMenuTargetOrigin(new Vector2(0, 0));
            }

            DNATargetGrowth.Y = 0;

            GetWorldPercentages();
        }

        /// <summary>
        /// Returns true after a win that opened something new, and may unlock and save on the way.
        /// Winning level 0 of worlds 0 to 2 unlocks the first level of the next world, at index
        /// (CurrentWorld + 1) * 40. World 1 unlocks index 80.
        /// </summary>
        public bool CheckUnlockAndZoomToZygote()
        {
            bool FoundunLocked = false;
            if (LevelActiveWonOrFailed == Gamestates.LevelWon)
            {
                if (ActiveLevel == 0 && CurrentWorld < 3 && LevelScores[(CurrentWorld + 1) * 40].isLocked == true)
                {
                    LevelScores[(CurrentWorld + 1) * 40].isLocked = false;
                    FoundunLocked = true;
                    // The save is skipped when saving is disabled, so the unlock then lasts only
                    // in memory.
                    if (!FlagSettings.DisableSave)
                    {
                        SaveScores();
                    }
                }

                GetWorldPercentages();
                // The first-play cases count only when the world has no level that can be played
                // or bought. They are a first clear of a level whose next level is still locked,
                // or a first clear of the world's last level.
                if (!NewLevelsAvailableInThisWorld[CurrentWorld] && !NewLevelsCanBePurchasedInThisWorld[CurrentWorld])
                {
                    if ((ActiveLevel < NumberofLevelsPerworld[CurrentWorld] - 1) && LevelScores[ActiveLevel + 1 + CurrentWorld * 40].isLocked == true && LevelScores[ActiveLevel + CurrentWorld * 40].NumberOfTimesPlayed == 1)
                        FoundunLocked = true;

                    if (ActiveLevel == NumberofLevelsPerworld[CurrentWorld] - 1 && LevelScores[ActiveLevel + CurrentWorld * 40].NumberOfTimesPlayed == 1)
                        FoundunLocked = true;
                }
            }

            return FoundunLocked;
        }

        /// <summary>
        /// Recomputes, for all six worlds, the share of levels with a score, whether any level is
        /// newly playable and whether one can be bought with TotalKnowledge. The four arrays are
        /// replaced, so NumberofLevelsPerworld needs at least six entries.
        /// </summary>
        public bool GetWorldPercentages()
        {
            bool ReturnSound = false;
            int DifferentRank = 0;
            bool locked = false;
            bool prevcomplete = false;
            WorldPercentages = new float[6];
            WorldsWithPerfectRanks = new bool[6];
            NewLevelsAvailableInThisWorld = new bool[6];
            NewLevelsCanBePurchasedInThisWorld = new bool[6];

            for (int i = 0; i < WorldPercentages.Length; i++)
            {
                bool WasAvailable = NewLevelsAvailableInThisWorld[i];
                int percentage = 0;
                NewLevelsCanBePurchasedInThisWorld[i] = false;
                NewLevelsAvailableInThisWorld[i] = false;
                for (int j = 0; j < NumberofLevelsPerworld[i]; j++)
                {

                    // This call also writes isLocked = false into LevelScores for level 0 of
                    // worlds 0 and 4.
                    CheckLockedLevel(i, j, ref DifferentRank, ref locked, ref prevcomplete);

                    if (LevelScores[40 * i + j].Score > 0)
                    {
                        percentage++;
                    }
                    // A level is purchasable when it is locked, the level before it has a score
                    // (or Pack3Purchased), and TotalKnowledge meets its requirement.
                    if (prevcomplete && locked && TotalKnowledge >= LevelScores[i * 40 + j].RequiredKnowledgeToUnlock)
                    {
                        NewLevelsAvailableInThisWorld[i] = true;
                        NewLevelsCanBePurchasedInThisWorld[i] = true;

                    }
                    // An unlocked level with rank 0 counts as new.
                    if (DifferentRank == 0 && locked == false)
                    {
                        NewLevelsAvailableInThisWorld[i] = true;
                    }
                }
                // The share is truncated to a whole percent. 7 of 30 levels gives 23.33, stored as
                // 23; 7 of 20 gives 35.
                WorldPercentages[i] = (int)(((float)percentage / (float)NumberofLevelsPerworld[i]) * 100);

                if (NewLevelsAvailableInThisWorld[i] != WasAvailable)
                {
                    if (i != CurrentWorld && i != 4 && i != 5)
                    {
                        ReturnSound = true;
                    }
                }
            }
            return ReturnSound;
        }

        /// <summary>
        /// Checks zygotes in order and acts on the first one whose TapZygote reports a hit on the
        /// release location. For an unlocked world, or in DebugMode, it zooms into that world. For
        /// a locked one it opens the knowledge purchase.
        /// </summary>
        public void CheckZygoteTaps()
        {
            if (ViewingZygotte)
            {
                bool UnlockZygoteVariable = false;
                foreach (Zygote z in zygotes)
                {
                    if (!UnlockZygoteVariable)
                    {
                        UnlockZygoteVariable =  z.TapZygote(TapReleaseLocation, MenuOrigin, MenuZoom.X, DebugMode, obbenexplayer);
                        if (UnlockZygoteVariable)
                        {
                            if (z.Unlocked || DebugMode)
                            {
                                PlaySoundEffect(SFXConfirm, 1, 0, true);
                                // The target origin is (400, 240) minus the zygote's location,
                                // which brings that zygote to the point (400, 240). A zygote at
                                // (600, 100) gives (-200, 140).
                                MenuTargetOrigin.SetMenuTargetOrigin(new Vector2(400, 240) - z.vLocation);
                                ReturnFromPerksMenuX = MenuTargetOrigin.GetMenuTargetOrigin().X;
                                SelectedWorldOrigin = z.vLocation;
                              
                                MenuTargetZoom.X = MissionViewZoomLevel;
                                BypassMissionInfo = false;
                                MenulerpTimer = 0.001f;
                                MenuZoomlerpTimer = 0.001f;
                                // Clearing the release flag and the pressed Confirm stops the
                                // input that opened the world from also pressing Play in the same
                                // gesture.
                                FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed = false;
                                FingerHasbeenreleasedSinceZoomAllowingPlayToBepressedTimer = 0;
                                obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.Confirm] = false;
                                // The chosen world's zygote is kept at 0.5 alpha and all others
                                // are faded to 0.05.
                                foreach (Zygote z2 in zygotes)
                                {
                                    if (z2.Index != z.Index)
                                        z2.SetAlpha(true, 0.05f);
                                    else
                                        z.SetAlpha(true, 0.5f);
                                }

                                CurrentWorld = z.Index;

                                // World 4 is always time attack. In Obbenex Rush, world 1 is too.
                                if (z.Index == 4)
                                    TimeAttack = true;
                                else
                                    TimeAttack = false;

                                if (ObbenexRush && z.Index == 1)
                                    TimeAttack = true;

                                ViewingZygotte = false;

                                // Growth restarts from zero toward (0, 1); UpdateNewMenu eases it
                                // at the Growthspeed set below.
                                DNAGrowth = Vector2.Zero;
                                DNATargetGrowth = new Vector2(0, 1);

                                SetWorldColours(z.Index);

                                MenuTargetAlpha = 1;
                                MenuBlendSpeed = 0.4f;
                                Growthspeed = 0.1f;

                                foreach (Zygote z2 in zygotes)
                                {
                                    z2.setColorsByIndex(z.Index);
                                    z2.SetColours(true, 1, 0, 0, 0, z2.fTargetRed, z2.fTargetGreen, z2.fTargetBlue);
                                }

                                // A new ball is built for each level of the chosen world. The
                                // trailing true argument differs from the in-game balls built in
                                // GetLevelReadyToStart.
                                menuballs = new List<DNAMenuBalls>();
                                for (int i = 0; i < NumberofLevelsPerworld[z.Index]; i++)
                                {
                                    DNAMenuBalls m = new DNAMenuBalls(i, Rnd, CurrentWorld, LevelScores, TotalKnowledge, this, true);
                                    menuballs.Add(m);
                                }

                                // The offset is set straight to the selected row times 40, so the
                                // list opens on that mission without a scroll.
                                SetBallsToLastUnlocked();

                                foreach (DNAMenuBalls m in menuballs)
                                {
                                    if (m.selected)
                                    {
                                        MenuVerticalDragOffset.Y = m.YPosition * 40;
                                    }
                                }

                                foreach (DNAMenuBalls m in menuballs)
                                {
                                    GetFloatWorldColours(ref m.fTargetRed, ref m.fTargetGreen, ref m.fTargetBlue, z.Index);
                                }
                            }
                            else if (UnlockZygoteVariable && z.Unlocked == false)
                            {
                                BeginKnowledgePurchase(0, 0, true);
                                UseZygoteStrings = true;
                            }
                        }
                    }
                }  
            }
        }


        // bring out balls, frouples bring out first ball via selected
        public void SetBallsToLastUnlocked()
        {
            int i = 0;
            bool HasbeenSelected = false;
            foreach (DNAMenuBalls m in menuballs)
            {
                if (!HasbeenSelected)
                {
                    if (LevelScores[CurrentWorld * 40 + i].Score > 0 && !LevelScores[CurrentWorld * 40 + i].isLocked)
                    {
                        i++;
                    }
                    else if (!LevelScores[CurrentWorld * 40 + i].isLocked)
                    {
                        i++;
                        HasbeenSelected = true;
                    }
                }
                m.selected = false;
            }
            ActiveLevel = i - 1;
            SelectedMission = i - 1;

            // Counting i down by one per ball selects the i-th ball in the list. With i = 3 that
            // is the third ball, index 2.
            foreach (DNAMenuBalls m in menuballs)
            {
                i--;
                if (i == 0)
                {
                    m.selected = true;
                }
            }

            // If the start lands on the last level and that level has a score or Pack3Purchased is
            // set, the choice is redone. Outside world 4, the first ball whose Rank is not 3 is
            // chosen, and the last ball otherwise. In world 4 the first ball is chosen.
            if (ActiveLevel == NumberofLevelsPerworld[CurrentWorld] - 1)
            {
                if (LevelScores[CurrentWorld * 40 + ActiveLevel].Score != 0 || Pack3Purchased == true)
                {
                    bool isSelected = false;
                    int UpwardIndex = 0;
                    foreach (DNAMenuBalls m2 in menuballs)
                    {
                        m2.selected = false;
                        if (CurrentWorld != 4)
                        {
                            if (!isSelected)
                            {
                                if (m2.Rank != 3)
                                {
                                    m2.selected = true;
                                    ActiveLevel = UpwardIndex;
                                    isSelected = true;
                                    SelectedMission = UpwardIndex;
                                }

                                if (UpwardIndex == NumberofLevelsPerworld[CurrentWorld] - 1)
                                {
                                    m2.selected = true;
                                    ActiveLevel = UpwardIndex;
                                    SelectedMission = UpwardIndex;
                                }
                                UpwardIndex++;
                            }
                        }
                        else
                        {
                            if (UpwardIndex == 0)
                            {
                                m2.selected = true;
                                ActiveLevel = 0;
                                SelectedMission = 0;
                            }
                            UpwardIndex++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if a level is locked
        /// </summary>
        /// <param name="thisWorld"></param>
        /// <param name="thislevel"></param>
        /// <returns></returns>
        public bool CheckLockedLevelbool(int thisWorld, int thislevel)
        {
            // Unlike CheckLockedLevel, this only reads the stored flag and forces level 0 of world
            // 0 open. It writes nothing back and ignores Pack3Purchased and world 4.
            bool Locked = true;
           
            if (LevelScores[thisWorld * 40 + thislevel].isLocked == false)
            {
                Locked = false;
            }

            if (thisWorld == 0 && thislevel == 0)
                Locked = false;

            return Locked;
        }

        /// <summary>
        /// Returns Isunlocked, returns if rank is zero, returns if perobjects are fine, assume first level of each world is unlocked
        /// </summary>
        /// <param name="thisWorld"></param>
        /// <param name="thislevel"></param>
        /// <param name="ThisRank"></param>
        /// <param name="Locked"></param>
        /// <param name="PreviousLevelComplete"></param>
        public void CheckLockedLevel(int thisWorld, int thislevel, ref int ThisRank, ref bool Locked, ref bool PreviousLevelComplete)
        {
            // The outputs are reset at the start, but ThisRank is not, so a caller's value
            // survives when the stored flag says locked.
            Locked = true;
            PreviousLevelComplete = false;
            // Level 0 of worlds 0 and 4 is opened here, and the change is written into LevelScores
            // as a side effect.
            if (thisWorld == 0 && thislevel == 0 || thisWorld==4&&thislevel == 0)
            {
                Locked = false;
                LevelScores[thisWorld * 40 + thislevel].isLocked = false;
            }

            // The first level of a world counts as having its predecessor complete. Any other
            // level needs a score above 0 on the level before it.
            if (thislevel == 0)
                PreviousLevelComplete = true;
            else if (LevelScores[thisWorld * 40 + (thislevel - 1)].Score > 0)
                PreviousLevelComplete = true;

            if (LevelScores[thisWorld * 40 + thislevel].isLocked == false)
            {
                Locked = false;
                ThisRank = GetRank(thisWorld, thislevel, 0);
              
            }

            // Pack3Purchased overrides both outputs after the other checks, but leaves LevelScores
            // and ThisRank unchanged.
            if (Pack3Purchased)
            {
                PreviousLevelComplete = true;
                Locked = false;
            }
        }
    }
}
