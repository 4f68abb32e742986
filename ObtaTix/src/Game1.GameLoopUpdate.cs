/*
 * Runs one frame of in-game play for Game1, taking the frame's mouse state. When the pause menu is
 * closed, it advances animations and the countdown timer with its alarm. It also handles the gap
 * between rounds, where linking lines are drawn between neighbouring numbers, and checks that each
 * tapped number is next in its ascending or descending sequence. After that it handles periodic
 * hints and waits for the end-of-level effects to finish before the results screen is set up. When
 * the pause menu is open, it reads the gamepad, mouse and tap zones to resume, call
 * GetLevelReadyToStart or leave play. Much of the flow runs through shared fields such as
 * gamepaused, LevelActiveWonOrFailed, TimeRemainingScale and HintTimer, which later steps in the
 * same frame read after earlier steps change them.
 */
using System;
using System.Linq;
using SEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;

namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called with the frame's mouse state and uses DeltaTime as the frame step throughout. The
        /// pause check near the top can open the pause menu. The branch test that follows it is
        /// made afterwards, so in that case the pause-menu branch runs in this same frame instead
        /// of the play branch.
        /// </summary>
        public void UpdateGameLoop(MouseState Mse)
        {
            // Music and the 100 percent flash update on every frame, whether or not the pause menu
            // is open.
            PlayMusic();
            UpdateInGame100percentflash();
            // A repeating 0.2 s countdown: each time it drops below zero, 0.2 is added back, so at
            // normal frame steps it cycles between 0 and 0.2.
            TimerFlashFlippierCountDownTimeThing -= DeltaTime;
            if (TimerFlashFlippierCountDownTimeThing < 0)
            {
                TimerFlashFlippierCountDownTimeThing += 0.2f;
            }

            // Only tutorial text for the current world and level animates. In a rush it fades to
            // black once levelscomplete reaches ObbenexRushDisableTutorialValue.
            foreach (TutorialText tt in tutorialtext)
            {
                if (tt.WorldAssociation == CurrentWorld && tt.LevelAssocaition == ActiveLevel)
                {
                    tt.UpdateColours(DeltaTime, 400);
                    if (ObbenexRush && levelscomplete == ObbenexRushDisableTutorialValue)
                    {
                        tt.SetTargetColours(0, 0, 0);
                    }
                }
            }

            // These effects update before the pause check, so they keep animating while the pause
            // menu is open.
            foreach (ExplodingThing et in explodingthings)
            {
                et.updateExplodingShit(DeltaTime);
            }
            foreach (Leveleffects le in leveleffects)
            {
                le.Update(DeltaTime, 1);
            }
            foreach (DNAMenuBalls bl in IngameBalls)
            {
                bl.UpdateRotatingDNA(DeltaTime, 0);
            }



            // Eases DNAGrowth toward DNATargetGrowth at Growthspeed, with MenulerpTimer as the
            // running timer passed by reference; the call is skipped once the two are equal.
            if (DNAGrowth != DNATargetGrowth)
            {
                MathStuff.LerpVector(DeltaTime, Growthspeed, 0.02f, ref MenulerpTimer
                        , DNATargetGrowth, ref DNAGrowth);
            }


            if (pausemenuactive == false)
            {
                // Pause opens from the back button, the gamepad Start/Pause or Back button, or a
                // tap in the top-right corner (X above 755 and Y below 35). Because && binds
                // tighter than ||, the two tap bounds form a single alternative.
                if(BackButtonPressed||obbenexplayer.inputmap.CheckActivate(true, Player_Dir.GamePadButtonType.Start_Pause) || TapLocation.X > 755 && TapLocation.Y < 35 || obbenexplayer.inputmap.CheckActivate(true, Player_Dir.GamePadButtonType.Back))
                {
                    // Pausing is allowed only while a level is running, not during the won or lost
                    // sequence.
                    if (LevelActiveWonOrFailed == Gamestates.NoLevelActive)
                    {


                        // The pause-menu branch runs in this same frame and checks Start_Pause
                        // again, where an activation selects the resume state; these
                        // pressed-this-frame flags are cleared before that check.
                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)Player_Dir.GamePadButtonType.Start_Pause] = false;
                        obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)Player_Dir.GamePadButtonType.Back] = false;


                        pausemenuactive = true;
                        controllermatrix.StartPause();
                        // Cleared because the pause-menu branch treats BackButtonPressed as a
                        // press on the middle zone, which would select state 4 from the same
                        // press.
                        BackButtonPressed = false;
                    }
                }
            }


            // Tested again after the pause check above, so a pause opened this frame already takes
            // the else branch.
            if (pausemenuactive == false)
            {
                // Play advances only while musicstart is false, unless a custom soundtrack is in
                // use. The end-of-level step further down sets musicstart once all end effects
                // finish, which stops this branch on later frames.
                if(musicstart == false || CustomSoundtrack)
                {


                    // Only the first entry of Numbers gets this scale update, which also means
                    // Numbers must hold at least one entry.
                    Numbers[0].UpdateScale(DeltaTime, gamepaused, LevelActiveWonOrFailed);

            
                    // gamepaused is the gap between rounds: it is set when a round's last number
                    // is cleared and cleared when the next round starts below. The chain, hint and
                    // level timers do not count during that gap.
                    if (gamepaused == false) // timer goes down
                    {
                        if (!DebugMode)
                        {
                            // The chain timer is frozen in debug mode.
                            ChainTimer -= DeltaTime;
                        }



                        // HintTimer counts down toward the hint check further down. It is held at
                        // 0.4 or below in two cases: in a rush outside time attack with fewer than
                        // 15 levels done, and on level 0 outside time attack. In those cases a
                        // hint fires at least every 0.4 s; elsewhere it runs down from the value
                        // set after a correct tap.
                        HintTimer -= DeltaTime;
                        if (ObbenexRush && TimeAttack == false)
                        {
                            if (levelscomplete < 15)
                            {
                                if (HintTimer > 0.4f)
                                {
                                    HintTimer = 0.4f;
                                }
                            }
                        }
                        else if (ActiveLevel == 0 && TimeAttack == false)
                        {
                            if (HintTimer > 0.4f)
                            {
                                HintTimer = 0.4f;
                            }
                        }

                        // TimerDivide turns TimeRemainingScale.X into seconds. Normally the scale
                        // falls 10 per second and is divided by 10; in time attack it falls 1 per
                        // second and is divided by 1. For example, a normal scale of 50 and a
                        // time-attack scale of 5 both mean 5 s left. Debug mode stops the scale
                        // from falling in both modes.
                        float TimerDivide = 10f; 
                        if (TimeAttack && LevelActiveWonOrFailed == Gamestates.NoLevelActive && !DebugMode)
                        {
                            TimeRemainingScale.X -= DeltaTime;
                            TimerDivide = 1f; 
                        }
                        else
                        {
                            if (LevelActiveWonOrFailed == Gamestates.NoLevelActive && !DebugMode)
                            {
                                TimeRemainingScale.X -= DeltaTime * 10;
                            }
                        }


                        // Countdown alarm: while time remains and the level is live, beeps and
                        // rumble start once the seconds left fall under the threshold Test.
                        if (LevelActiveWonOrFailed == Gamestates.NoLevelActive)
                        {
                            if (TimeRemainingScale.X > 0)
                            {
                                // Test is 10 s, or half of TimeRemaining.X / TimerDivide when that
                                // value is under 10. With divisor 10, a TimeRemaining.X of 120
                                // gives 12, so Test stays 10; a value of 60 gives 6, so Test
                                // becomes 3. World 0 uses 0.
                                float Test = 10;
                                if (CurrentWorld == 0)
                                {
                                    Test = 0; 
                                }
                                else
                                {
                                    if (TimeRemaining.X / TimerDivide < 10)
                                    {
                                        Test = (TimeRemaining.X / TimerDivide) / 2; 
                                    }
                                }


                                if (TimeRemainingScale.X/TimerDivide < Test)
                                {
                                    // The gap between beeps is a quarter of the seconds left,
                                    // never under 0.1 s, so beeps come faster as time runs out.
                                    // Example: 2 s left gives 0.5 s between beeps. World 0 uses
                                    // 0.5 s, or 0.2 s when under one second is left.
                                    float DecisionTime = 1; 
                                    DecisionTime = (TimeRemainingScale.X / TimerDivide) / 4;  // need to stop this going to low

                                    DecisionTime = MathHelper.Max(DecisionTime, 0.1f); 

                                    if (CurrentWorld == 0)
                                    {
                                        DecisionTime = 0.5f;
                                        if (TimeRemainingScale.X / TimerDivide < 1)
                                        {
                                            DecisionTime = 0.2f; 
                                        }
                                    }


                                    // AlarmPlayed holds the scale value the next beep waits for,
                                    // and each beep moves it DecisionTime seconds further down.
                                    // Example in normal mode: a scale of 80 is 8 s left and
                                    // DecisionTime is 2, so AlarmPlayed becomes 80 - 2 * 10 = 60
                                    // and the next beep comes 2 s later. A first beep needs
                                    // AlarmPlayed to start above the current scale.
                                    if(AlarmPlayed > TimeRemainingScale.X)
                                    {
                                        AlarmPlayed = TimeRemainingScale.X - DecisionTime * TimerDivide;
                                        PlaySoundEffect(SFXBackButton, 0.5f, 1f, false);
                                        PlaySoundEffect(SFXWButton08, 0.5f, 1f, false);
                                        obbenexplayer.inputmap.DoRumbleForTimeUp();
                                    }
                                }


                    
                            }
                        }






                        // Time out. The scale only falls while no level result is set, so once
                        // this state is set the scale stays negative. This block then repeats on
                        // every later frame outside the gap between rounds, and the guard lets
                        // SetUpTimeOut run only on the first of those frames.
                        if (TimeRemainingScale.X < 0)
                        {
                            if(LevelActiveWonOrFailed != Gamestates.LevelLostVictory)
                            {
                                SetUpTimeOut(); 

                            }
                            LevelActiveWonOrFailed = Gamestates.LevelLostVictory; // timed out 
                            modestart = true; 
                            // Each level name is set to white and given the rounds-remaining
                            // message for the lost state, using the current round and level
                            // counts.
                            foreach (LevelNames ln in levelnames)
                            {
                                ln.SetAllColours(255, 255, 255, 255, 255, 255);
                                ln.SetUpRoundsRemainingMEssage(levelstats, LevelActiveWonOrFailed, NumberOfRoundsRemaining, ActiveLevel, levelscomplete);
                            }
                        }

                    }

                    // Linking lines grow and change colour at speed 400 on every play frame,
                    // including the gap between rounds when they are created.
                    foreach (LinkingLines ll in linkinglines)
                    {
                        ll.GrowTheLines(DeltaTime, 400);
                        ll.UpdateColours(DeltaTime, 400);
                    }


                    // Only active exploding boxes scale and fade. Inactive ones stay in the pool,
                    // to be reused by the wrong-move, correct-tap and hint code below.
                    for (int i = 0; i < explodingbox.Count; i++)
                    {
                        if (explodingbox[i].active)
                        {
                            explodingbox[i].scalez(DeltaTime);
                            explodingbox[i].UpdateColours(DeltaTime, explodingboxfadeoutspeed);
                        }
                    }

                    // Numbers that are still spawning advance at 100 times the frame step, but
                    // only while NumberOfRoundsRemaining is not negative. Every number updates its
                    // childof4 scale, spawning or not.
                    foreach (NumberClass nc in Numbers)
                    {
                        if(nc.spawning)
                        {
                            if (NumberOfRoundsRemaining >= 0)
                            {
                                nc.Spawn(DeltaTime * 100);
                            }
                        }
                        nc.updateChildOf4Scale(DeltaTime);
                    }



                    // Between rounds, the next round starts only once no number is both inactive
                    // and still marked inplay; until then this block changes nothing.
                    if(gamepaused)
                    {
                        bool linescompleted = false;
                        foreach (NumberClass nc in Numbers)
                        {
                            if (!nc.active)
                            {
                                if (!nc.active && nc.inplay)
                                {
                                    linescompleted = true;
                                }
                            }
                            else
                            {
                                if (nc.inplay)
                                {
                                    nc.inplay = true;
                                }
                            }
                        }

                        if (!linescompleted)
                        {

                            // Active numbers get a white target colour. When invert mode is on and
                            // the board is inverted, they are also set to all zeros with
                            // SetAllColours.
                            foreach (NumberClass nc in Numbers)
                            {
                                if (nc.active)
                                {
                                    nc.SetTargetColours(255, 255, 255 );
                                    if ( invertmode && inverted)
                                    {
                                        nc.SetAllColours(0, 0, 0, 0, 0, 0);    
                                    }
                                }
                            }
                            // Leaves the gap between rounds, so the timers and the tap checks
                            // resume on the next frame. A white flash marks the start of the
                            // round.
                            gamepaused = false; 
                            TimeRemainingScaleOld = Vector2.Zero;
                            DoWhiteFlash();

                            // The first round of a time-attack rush applies the survival colours.
                            if (TimeAttack && levelscomplete == 0 && ObbenexRush)
                            {
                                SetSurvivalColours();
                            }


                            // In survival mode one more level effect is switched on per round: the
                            // first inactive one whose roundnumberwhenactive is not 1000.
                            // FinishedOne stops the search after that one. The single & gives the
                            // same result as && on these bools.
                            if (survivalmode)
                            {
                                bool FinishedOne = true;
                                foreach (Leveleffects le in leveleffects)
                                {
                                    if (le.active == false & FinishedOne && le.roundnumberwhenactive != 1000)
                                    {                               
                                        FinishedOne = false;
                                        le.active = true;
                                    }
                                }

                                // Survival colours are reapplied when levelscomplete is 1 or a
                                // multiple of 5, such as 0, 5 or 10.
                                if (levelscomplete % 5 == 0 || levelscomplete == 1)
                                {
                                    SetSurvivalColours();

                                }
                            }





                            linesborn = false;

                            // No linking lines are made for a round in which any tier6 number is
                            // in play; linesborn records whether they were made.
                            bool IgnoreTier6 = false;
                            foreach (NumberClass nc in Numbers)
                            {
                                if (nc.tier6)
                                {
                                    if (nc.inplay)
                                    {
                                        IgnoreTier6 = true;
                                    }
                                }
                            }

                            if (!IgnoreTier6)
                            {
                                linesborn = true; 
                                // Horizontal pass: each in-play number links to the nearest
                                // in-play number on its right with exactly the same Y, found as
                                // the smallest X greater than its own. The line is taken from the
                                // first inactive entry of linkinglines, and if none is free that
                                // link is skipped. Because links only go rightward, each pair of
                                // numbers gets a single line.
                                foreach (NumberClass nc in Numbers)
                                {
                                    if (nc.inplay)
                                    {
                                        bool wayclose = false;
                                        float wayclosevalue = 10000;
                                        int attachvalue = 0; 
                                        foreach (NumberClass nc2 in Numbers)
                                        {
                                            if (nc2.inplay)
                                            {
                                                if (nc.location.X < nc2.location.X)
                                                {
                                                    if (nc.location.Y == nc2.location.Y)
                                                    {
                                                        wayclose = true; 
                                                        if (nc2.location.X < wayclosevalue)
                                                        {
                                                            wayclosevalue = nc2.location.X;
                                                            attachvalue = nc2.value;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (wayclose)
                                        {
                                            bool Lineborn = false;
                                            foreach (LinkingLines ll in linkinglines)
                                            {
                                                if (!Lineborn)
                                                {
                                                    if (!ll.active)
                                                    {
                                                        // Offsets depend on reverse. Example without
                                                        // reverse, with the number at X 100 and its
                                                        // neighbour at X 180: the line starts at X 176 and
                                                        // is 180 - 100 + 4 - 75 - 1 = 8 wide and 1 high.
                                                        // With reverse it starts at X 178 and is 4 wide.
                                                        int locationjitterx;
                                                        int locationjittery;
                                                        if (nc.reverse)
                                                        {
                                                            locationjitterx = 78;
                                                            locationjittery = 79;
                                                        }
                                                        else
                                                        {
                                                            locationjitterx = 76;
                                                            locationjittery = 75;
                                                        }

                                                        ll.active = true;
                                                        ll.position.X = nc.location.X + locationjitterx;
                                                        ll.position.Y = nc.location.Y + 40;
                                                        Lineborn = true;
                                                        ll.end = new Vector2(wayclosevalue - nc.location.X + 4 - locationjittery - 1, 1);
                                                        ll.SetAllColours(100, 100, 100, 100, 100, 100);
                                                        // Both numbers' values are stored, so a correct tap
                                                        // on either one fades this line out.
                                                        ll.attachedto = attachvalue;
                                                        ll.alsoattachedto = nc.value;
                                                        ll.scale = Vector2.One;
                                                        ll.PreparingToDie = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }


                                // Vertical pass: the same search down a column, linking to the
                                // nearest in-play number with the same X and a larger Y.
                                foreach (NumberClass nc in Numbers)
                                {
                                    if (nc.inplay)
                                    {
                                        bool wayclose = false;
                                        float wayclosevalue = 10000;
                                        int attachvalue = 0;
                                        foreach (NumberClass nc2 in Numbers)
                                        {
                                            if (nc2.inplay)
                                            {
                                                if (nc.location.Y < nc2.location.Y)
                                                {
                                                    if (nc.location.X == nc2.location.X)
                                                    {
                                                        wayclose = true;
                                                        if (nc2.location.Y < wayclosevalue)
                                                        {
                                                            wayclosevalue = nc2.location.Y;
                                                            attachvalue = nc2.value;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (wayclose)
                                        {
                                            bool Lineborn = false;
                                            foreach (LinkingLines ll in linkinglines)
                                            {
                                                if (!Lineborn)
                                                {
                                                    if (!ll.active)
                                                    {
                                                        int locationjitterx;
                                                        int locationjittery;
                                                        if (nc.reverse)
                                                        {
                                                            locationjitterx = 78;
                                                            locationjittery = 79;
                                                        }
                                                        else
                                                        {
                                                            locationjitterx = 76;
                                                            locationjittery = 75;
                                                        }


                                                        ll.active = true;

                                                        // Here the first offset moves the start down and the
                                                        // length has no extra -1. Example without reverse, a
                                                        // number at Y 100 above one at Y 180: the line
                                                        // starts at Y 176, 40 right of the number's X, and
                                                        // is 180 - 100 + 4 - 75 = 9 high.
                                                        ll.position.Y = nc.location.Y + locationjitterx;
                                                        ll.position.X = nc.location.X + 40;
                                                        Lineborn = true;
                                                        ll.end = new Vector2(1, wayclosevalue - nc.location.Y + 4 - locationjittery);
                                                        ll.SetAllColours(100, 100, 100, 100, 100, 100);
                                                        ll.attachedto = attachvalue;
                                                        ll.alsoattachedto = nc.value;
                                                        ll.scale = Vector2.One;
                                                        ll.PreparingToDie = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }









                    // Chain icons update with the current inverted flag so their colours follow
                    // the board.
                    foreach (ChainIcons cc in chainicons)
                    {
                        cc.Update(DeltaTime, inverted);
                    }










                    // The in-game balls' arrival is checked before the score display updates, and
                    // DNAScore is given CurrentScore truncated to an int.
                    TestArrivalForinGameBalls();
                    foreach (DNAScore dn in dnascore)
                    {
                        dn.UpdateDNA((int)CurrentScore, levelstats, ActiveLevel, DeltaTime);


                    }
                    foreach (DNAScore_Flash dnf in dnascoreflash)
                    {
                        dnf.Update(DeltaTime); 
                    }


                    // The timer fade-outs follow the inverted flag, and their colours fade at
                    // timerfadeoutspeed.
                    foreach (TimerFadeout tf in timerfadeout)
                    {
                        tf.updatetimers(DeltaTime,inverted);
                        tf.UpdateColours(DeltaTime, timerfadeoutspeed);
                    }
                    // WrongMove lasts WrongMoveTime seconds from the last wrong tap.
                    if (WrongMove)
                    {

                        WrongMoveTimer -= DeltaTime;
                        if (WrongMoveTimer < 0)
                        {
                            WrongMove = false;
                        }
                    }
                    // While the round-complete flag is set, UpdateLevelComplete runs every frame.
                    // Survival mode is turned on only in a rush in world 0 and is turned off
                    // otherwise.
                    if (levelcomplete)
                    {
                        if(ObbenexRush && CurrentWorld == 0)
                        {
                            survivalmode = true;
                        }
                        else
                        {
                            survivalmode = false; 
                        }
                


                        UpdateLevelComplete();
                    }
                    if (LevelActiveWonOrFailed == Gamestates.NoLevelActive)
                    {

                        if (gamepaused == false)
                        {

                            // Tap hit-testing runs only in a live round outside the gap between
                            // rounds, before the tap loop below reads each number's clicked flags.
                            CreateArrays_TestForTapDistances_AndRemovetooFar();
                            FindClosestToTapPoints();
                            // Net effect: CanMouseClick ends true exactly when the left button is
                            // released this frame.
                            CanMouseClick = false; 
                            if (CanMouseClick == false)
                            {
                                if (gamepaused == false)
                                {
                                    if (Mse.LeftButton == ButtonState.Released)
                                    {
                                        CanMouseClick = true;
                                    }
                                }
                            }
                        }
                    }



                    // Allows the final-round cascade below to spawn at most once per call.
                    bool PlayOnce = false;
                    if (LevelActiveWonOrFailed == Gamestates.NoLevelActive)
                    {

                        // Each touch slot ii is checked against every number. clicked is indexed
                        // by slot, so each number needs an entry for every slot of
                        // MultiTouchLocationArray.
                        for (int ii = 0; ii < MultiTouchLocationArray.Count(); ii++)
                        {
                            foreach (NumberClass nc in Numbers)
                            {
                                if (nc.active)
                                {
                                    if (!gamepaused)
                                    {
                                        if (!nc.childof4)
                                        {
                                            // The tapped number is cleared first, then put back if
                                            // another active, non-child number of the same reverse
                                            // kind should come before it. The order is ascending
                                            // when inverted and reverse are both false or both
                                            // true, and descending otherwise. Example in ascending
                                            // order with active values 3, 5 and 7: tapping 5 finds
                                            // 3 still active and fails, while tapping 3 succeeds.
                                            // The tapped number never blocks itself because it is
                                            // already inactive.
                                            if (nc.clicked[ii])
                                            {
                                                nc.clicked[ii] = false;
                                                nc.active = false;
                                                foreach (NumberClass nc2 in Numbers)
                                                {
                                                    if (!nc2.childof4)
                                                    {
                                                        bool bl = false;
                                                        if (!inverted && !nc.reverse || inverted && nc.reverse)
                                                        {
                                                            if (nc.value > nc2.value)
                                                            {
                                                                bl = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (nc.value < nc2.value)
                                                            {
                                                                bl = true;
                                                            }
                                                        }


                                                        if (bl)
                                                        {
                                                            if (nc2.reverse == nc.reverse)
                                                            {
                                                                if (nc2.active)
                                                                {
                                                                    nc.active = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Wrong move: a red flash, a red tint on the number
                                                // and a red timer fade, and HintTimer loses one.
                                                // Outside debug mode the remaining time also takes
                                                // TimePenalty, and the chain is reset.
                                                if (nc.active)
                                                {
                                                    DoRedFlash();
                                                    WrongMove = true;
                                                    nc.green = 0;
                                                    nc.blue = 0;
                                                    WrongMoveTimer = WrongMoveTime;
                                                    foreach (TimerFadeout tf in timerfadeout)
                                                    {
                                                        tf.SetNew(TimeRemainingScale, 255, 0, 0);
                                                    }
                                                    HintTimer--;
                                                    if (!DebugMode)
                                                    {
                                                        TimeRemainingScale.X -= TimePenalty;
                                                        ChainCounter = 0; 
                                                        ChainTimer = chainTimerDefault;
                                                    }


                                                    PlayWrongButtonSound(); 


                                                    // Up to two red boxes are taken from the free pool
                                                    // as kinds 0 and 1, circle or square frame depending
                                                    // on the number's reverse flag. Fewer spawn if the
                                                    // pool runs short.
                                                    int spawnednumber = 0;
                                                    for (int i = 0; i < explodingbox.Count; i++)
                                                    {
                                                        if (spawnednumber < 2)
                                                        {
                                                            if (!explodingbox[i].active)
                                                            {
                                                                explodingbox[i].gmobj.SetColours(false, 1, 1, 0, 0, 1, 0, 0);
                                                                explodingbox[i].gmobj.SetAlpha(false, 0.6f, 1, 0);

                                                                explodingbox[i].colour = Color.White;
                                                                explodingbox[i].red = 255;
                                                                explodingbox[i].green = 0;
                                                                explodingbox[i].blue = 0;
                                                                explodingbox[i].active = true;
                                                                explodingbox[i].kind = spawnednumber;
                                                                spawnednumber++;
                                                                if (nc.reverse)
                                                                {
                                                                    explodingbox[i].DrawRect = CircleRect;
                                                                }
                                                                else
                                                                {
                                                                    explodingbox[i].DrawRect = SquareFrameDrawRect;
                                                                }
                                                                explodingbox[i].SetScale(nc.reverse, nc.tier6, nc.location);
                                                            }
                                                        }
                                                    }
                                                    if (spawnednumber < 2) // in case all are active
                                                    {
                                                        spawnednumber = 1000;
                                                    }



                                                }
                                                else
                                                {
                                                    // Correct tap. A tier6 number releases the childof4
                                                    // numbers at its own spot and 80 to the right,
                                                    // diagonally down-right and straight down, forming a
                                                    // 2 by 2 block. Their Spawntimer values are 0, 15,
                                                    // 30 and 45 in that clockwise order. The sound plays
                                                    // once however many are released.
                                                    float ChildOf4HowFarDownBoxIs = 4;
                                                    if (nc.tier6)
                                                    {
                                                        bool AlreadySpawned = false; 
                                                        foreach (NumberClass nc2 in Numbers)
                                                        {
                                                            if (nc2.childof4)
                                                            {
                                                                bool ActivateOne = false; 

                                                                if (nc2.location == nc.location)
                                                                {
                                                                    nc2.Spawntimer = 0 ;
                                                                    ActivateOne = true; 
                                                                }
                                                                if (nc2.location.X == nc.location.X + 80 && nc2.location.Y == nc.location.Y)
                                                                {
                                                                    nc2.Spawntimer = 15;
                                                                    ActivateOne = true;
                                                                }
                                                                if (nc2.location.X == nc.location.X + 80 && nc2.location.Y == nc.location.Y + 80)
                                                                {
                                                                    nc2.Spawntimer = 30;
                                                                    ActivateOne = true;

                                                                }
                                                                if (nc2.location.X == nc.location.X && nc2.location.Y == nc.location.Y + 80)
                                                                {
                                                                    nc2.Spawntimer = 45;
                                                                    ActivateOne = true;
                                                                }
                                                                if (ActivateOne)
                                                                {
                                                                    // The last three colour values are 255 when
                                                                    // ColourInversion is 0 and 0 when it is 1, because
                                                                    // the int cast applies before the multiply.
                                                                    nc2.SetAllColours(50, 50, 50, 255 * (int)(1 - ColourInversion), 255 * (int)(1 - ColourInversion), 255 * (int)(1 - ColourInversion));
                                                                    nc2.childof4 = false;
                                                                    nc2.Test(mouseposition, MultiTouchLocationArray, true);
                                                                    nc2.ChildOf4BoxSpawnScale = ChildOf4HowFarDownBoxIs;
                                                                    if(AlreadySpawned == false)
                                                                    {
                                                                        AlreadySpawned = true;
                                                                        PlaySoundEffect(SFX_ChildOf4, 0.7f); 
                                                                    }
                                                                }
                                                            }
                                                        }

                                                    }


                                                    // Each correct tap adds 10 to the score.
                                                    CurrentScore += 10;
                                            
                                                    // Hint delay after a correct tap. In a rush with up
                                                    // to 11 levels done it is set to 0, so a hint shows
                                                    // at this frame's hint check further down. Outside a
                                                    // rush, except on level 0, it restarts at
                                                    // StaticHintTimer. Every other case keeps the
                                                    // current count.
                                                    if(ActiveLevel != 0 || ObbenexRush)
                                                    {
                                                        if (ObbenexRush && levelscomplete <= 11)
                                                        {
                                                            HintTimer = 0; 
                                                        }
                                                        else if (!ObbenexRush)
                                                        {
                                                            HintTimer = StaticHintTimer;
                                                        }

                                                    }
                                            
                                                    PlayButtonSound(0, false, false);
                                                    obbenexplayer.inputmap.DoRumbleForPressingCorrectButton(); 


                                                    foreach (DNAScore_Flash dna in dnascoreflash)
                                                    {
                                                        dna.Spawn();
                                                    }
                                                    // Chain progress is given the number's tier and an
                                                    // 80 by 80 box at its location.
                                                    UpdateChainSpawn(nc.Tiervalue, nc.location, new Vector2(80, 80)); 



                                                    {
                                                        // One score number is spawned from the pool: after
                                                        // the first Spawn that returns true, no others are
                                                        // tried. It starts at the number's centre less 7 on
                                                        // each axis and is given DNABallsPos.
                                                        bool BornALivingWeight = false;
                                                        foreach (ScoreNumbers sn in scorenumbers)
                                                        {
                                                            if (!BornALivingWeight)
                                                            {
                                                                BornALivingWeight = sn.Spawn(1, new Vector2(nc.location.X + NumberWidth * 0.5f - 7,
                                                                                    (nc.location.Y + NumberWidth * 0.5f - 7)), DNABallsPos);
                                                            }
                                                        }
                                                        // Any active line attached to the tapped number
                                                        // fades to black and is flagged as preparing to die.
                                                        foreach (LinkingLines ll in linkinglines)
                                                        {
                                                            if (ll.active)
                                                            {
                                                                if (ll.attachedto == nc.value || ll.alsoattachedto == nc.value)
                                                                {
                                                                    ll.SetTargetColours(0, 0, 0);
                                                                    ll.PreparingToDie = true;
                                                                }
                                                            }
                                                        }



                                                    }
                                                }
                                                // The round is provisionally marked complete and up
                                                // to two white boxes (kinds 2 and 3) spawn. The flag
                                                // is then cleared again if any number is still
                                                // active.
                                                if (!nc.active)
                                                {
                                                    levelcomplete = true;

                                                    int spawnednumberer = 2;
                                                    for (int i = 0; i < explodingbox.Count; i++)
                                                    {

                                                        if (spawnednumberer < 4)
                                                        {
                                                            if (!explodingbox[i].active)
                                                            {
                            

                                                                // The colour arguments use 1 - ColourInversion, so
                                                                // the boxes take the board's current inversion.
                                                                explodingbox[i].gmobj.SetColours(false, 0, 1 - ColourInversion, 1 - ColourInversion, 1 - ColourInversion, 1 - ColourInversion, 1 - ColourInversion, 1 - ColourInversion);
                                                                explodingbox[i].gmobj.SetAlpha(false, 0.6f, 1, 0);

                                                                explodingbox[i].colour = Color.White;
                                                                explodingbox[i].red = 255;
                                                                explodingbox[i].green = 255;
                                                                explodingbox[i].blue = 255;
                                                                explodingbox[i].active = true;
                                                                explodingbox[i].kind = spawnednumberer;
                                                                spawnednumberer++;
                                                                if (nc.reverse)
                                                                {
                                                                    explodingbox[i].DrawRect = CircleRect;
                                                                }
                                                                else
                                                                {
                                                                    explodingbox[i].DrawRect = SquareFrameDrawRect;
                                                                }
                                                                explodingbox[i].SetScale(nc.reverse, nc.tier6, nc.location);

                                                            }
                                                        }



                                                    }

                                                    foreach (NumberClass nc3 in Numbers)
                                                    {
                                                        if (nc3.active)
                                                        {
                                                            levelcomplete = false;
                                                        }
                                                    }






                                                    // Round cleared: the gap between rounds begins,
                                                    // invert mode flips the board colours, and every
                                                    // level effect gets its round-complete update.
                                                    if (levelcomplete)
                                                    {
                                                        gamepaused = true;


                                                        if (invertmode)
                                                        {
                                                            inverted = !inverted;
                                                            FlipColoursForInvert();
                                                        }
                                                        foreach (Leveleffects le in leveleffects)
                                                        {
                                                            le.UpdateonRoundComplete();
                                                        }


                                                        // Last round: invert is switched off and the colours
                                                        // are restored. Cascades then launch from the last
                                                        // tapped number's location, draw rectangle, sprite
                                                        // width and scale, with inactive ones given a rising
                                                        // index starting from 1.
                                                        if (NumberOfRoundsRemaining <= 0)
                                                        {
                                                            if (LevelActiveWonOrFailed == Gamestates.NoLevelActive)
                                                            {

                                                                if (!PlayOnce)
                                                                {
                                                                    invertmode = false;
                                                                    inverted = false;
                                                                    FlipColoursForInvert();


                                                                    int spawnednew = 0;
                                                                    foreach (Cascade cc in cascade)
                                                                    {

                                                                        if (!cc.active)
                                                                        {
                                                                            if (spawnednew == 0)
                                                                            {
                                                                                spawnednew = 1;
                                                                                cc.ActivateCascade(nc.location, spawnednew, nc.reverse, nc.DrawRect, nc.SpriteWidth, KanjiModeActive, nc.scale);
                                                                            }
                                                                        }

                                                                        if (!cc.active)
                                                                        {
                                                                            if (spawnednew > 0)
                                                                            {
                                                                                spawnednew++;

                                                                                cc.ActivateCascade(nc.location, spawnednew, nc.reverse, nc.DrawRect, nc.SpriteWidth, KanjiModeActive, nc.scale);

                                                                            }

                                                                        }


                                                                    }
                                                                    PlayOnce = true;
                                                                }

                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }   
                    // Hint: every number that is active, not childof4 and next in its sequence
                    // gets up to two green boxes of kind 4 from the free pool, using the same
                    // order rule as the tap check. This check is not gated on the gap between
                    // rounds, but HintTimer only counts down outside it. The timer restarts at
                    // 0.4.
                    if(HintTimer <= 0)
                    {
                        HintTimer = 0.4f;
                        foreach (NumberClass nc in Numbers)
                        {
                            bool HintGiven = true;
                            if (!nc.active || nc.childof4)
                            {
                                HintGiven = false; 
                            }
                            foreach (NumberClass nc2 in Numbers)
                            {
                                if (!nc2.childof4)
                                {
                                    bool bl = false;
                                    if (!nc.reverse && !inverted || nc.reverse && inverted)
                                    {
                                        if (nc.value > nc2.value)
                                        {
                                            bl = true;
                                        }
                                    }
                                    else
                                    {
                                        if (nc.value < nc2.value)
                                        {
                                            bl = true;
                                        }
                                    }

                                    if (bl)
                                    {
                                        if (nc2.reverse == nc.reverse)
                                        {
                                            if (nc2.active)
                                            {
                                                HintGiven = false;
                                            }
                                        }
                                    }
                                }
                            }

                            if (HintGiven)
                            {
                                int spawnednumber = 0;
                                foreach (ExplodingBox eb in explodingbox)
                                {
                                    if (spawnednumber < 2)
                                    {
                                        if (!eb.active)
                                        {
                                            eb.gmobj.SetColours(false, 0, 0.4f, 1, 0.4f, 0.4f, 1, 0.4f);
                                            eb.gmobj.SetAlpha(false, 0.6f, 1, 0);

                                            eb.colour = Color.White;
                                            eb.red = 100;
                                            eb.green = 255;
                                            eb.blue = 100;
                                            eb.active = true;
                                            eb.kind = 4;
                                            spawnednumber++;
                                            if (nc.reverse)
                                            {
                                                eb.DrawRect = CircleRect;
                                            }
                                            else
                                            {
                                                eb.DrawRect = SquareFrameDrawRect;
                                            }

                                            eb.SetScale(nc.reverse, nc.tier6, nc.location);

                                        }
                                    }
                                }
                            }
                        }
                    }

          








                    if (LevelActiveWonOrFailed > 0) // If the level has been won or lost, run this code.
                    {
                        // Once won or lost, tutorial text fades to black while the end-of-level
                        // texts and cascades animate.
                        foreach (TutorialText tt in tutorialtext)
                        {
                            tt.SetTargetColours(0, 0, 0);
                        }
                        foreach (LevelCompleteFontText lcft in levelcompletefonttext)
                        {
                            lcft.Update(DeltaTime, TapLocation, obbenexplayer); 
                        }
                        foreach (Cascade cc in cascade)
                        {
                            cc.UpdateCascade(DeltaTime);
                        }

                        // On a win, a button sound with a rising index plays every
                        // CascdeTimerStatic seconds, eight in all (indexes 0 to 7).
                        if (LevelActiveWonOrFailed == Gamestates.LevelWon)
                        {
                            CascadeTimer -= DeltaTime;
                            if (CascadeTimer < 0)
                            {
                                if (CascadeSFXCounter < 8)
                                {
                                    PlayButtonSound(CascadeSFXCounter,true);
                                    CascadeSFXCounter++;
                                }
                                CascadeTimer = CascdeTimerStatic;
                            }
                        }

                        // GoOn is always false here, so this block always runs: every DNA score is
                        // told to fade to black at speed 200. GoOn then becomes true while any DNA
                        // score, exploding box or end-of-level text is still active.
                        bool GoOn = false;
                        if (!GoOn)
                        {
                            foreach (DNAScore dn in dnascore)
                            {
                                dn.SetTargetColours(0, 0, 0);
                                dn.speed = 200;
                                dn.CurrentColour = 5;
                                dn.PreparingToDie = true;

                                if (dn.active)
                                {
                                    GoOn = true;
                                }

                            }
                        }

                        for (int i = 0; i < explodingbox.Count; i++)
                        {
                            if (explodingbox[i].active)
                            {
                                GoOn = true;
                            }

                        }

                        foreach (LevelCompleteFontText lcft in levelcompletefonttext)
                        {
                            if (lcft.active)
                            {
                                GoOn = true;
                            }
                        }

                        // The results screen is set up only when every end effect has finished.
                        // Setting musicstart then keeps the play branch from running on later
                        // frames, unless a custom soundtrack is in use.
                        if (GoOn == false)
                        {
                            musicstart = true;
                            mode = 0;
                            SetUpNewMissionResultsScreen();
                        }
                    }
                    // While mode is 2, each results text gets resultsfail01 when its Value is 0
                    // and resultsfail02 otherwise, then all results texts are set to zero colours.
                    // This repeats every frame that mode stays 2. ContentManager returns its
                    // cached asset after the first load.
                    if(mode == 2)
                    {
                        foreach (ResultsScreenText rs in resultsscreentext)
                        {
                            if(rs.Value == 0)
                            {
                                rs.setup(Content.Load<Texture2D>("resultsfail01"));
                            }
                            else
                            {
                                rs.setup(Content.Load<Texture2D>("resultsfail02")); 
                            }
                            foreach (ResultsScreenText rs2 in resultsscreentext)
                            {
                                rs2.SetAllColours(0, 0, 0, 0, 0, 0);
                            }
                        }
                        // After a time-out loss, the level names are also set to zero colours.
                        if(LevelActiveWonOrFailed == Gamestates.LevelLostVictory)
                        {
                            foreach (LevelNames ln in levelnames)
                            {
                                ln.SetAllColours(0, 0, 0, 0, 0, 0);
                            }
                        }
                        // Accuracy displays are set up on each of these frames.
                        foreach(ResultsAccuracy ra in resultsaccuracy)
                        {
                            ra.setup(); 
                        }

                        foreach(LevelNames ln in levelnames) // just stop them fading out, and fade in faster
                        {
                            ln.active = false; 
                            ln.SetAllColours(0, 0, 0, 0, 0, 0); 
                        }

                    }
                }
            }
            else
            {
                // Pause menu open. A Start/Pause activation selects state 3, which only closes the
                // menu.
                bool ContinueClick = obbenexplayer.inputmap.CheckActivate(true, Player_Dir.GamePadButtonType.Start_Pause);
                if (ContinueClick)
                {
                    Pausemenustate = 3; 
                }

                bool Clicked = false;
                // Clicked is true on any frame the left button is not held. UpdateForPauseMenu can
                // change both Clicked and the menu state through its ref parameters.
                Clicked = Mse.LeftButton == ButtonState.Released;

                controllermatrix.UpdateForPauseMenu(obbenexplayer, DeltaTime, ref Pausemenustate,
                ref Clicked, mouseposition, mode, LevelActiveWonOrFailed, FreezeZoom);


                if (Clicked || ContinueClick)
                {

                    // Any nonzero state closes the menu and resets the state to 0. State 3 simply
                    // resumes play. State 4 calls GetLevelReadyToStart.
                    if (Pausemenustate != 0)
                    {
                        if (Pausemenustate == 1)
                        {
                            // State 1 leaves play. An inverted board is reset first, so the menu
                            // does not open with inverted colours.
                            if (inverted == true)
                            {
                                inverted = false;
                                ResetToBlackOnTimeUp(); 

                            }

                            // Mode 0 with modestart and musicstart set restarts the menu and its
                            // music. The menu origin, alpha, DNA growth and sound buttons are put
                            // back to their entry values.
                            mode = 0;
                            modestart = true;
                            musicstart = true;
                            MenuScrollUp = false;
                            StartWorld_Chain_Zoom = 1;
                            ExitToDNABalls();
                            MenuTargetOrigin.SetMenuTargetOriginX(ReturnFromPerksMenuX); 

                            MenuTargetAlpha = 1;
                            MenuAlpha = 0;
                            DNAGrowth.Y = 0;
                            SetUpSoundMenuButtonEffects(true); 
                        }
                        if (Pausemenustate == 4)
                        {

                            GetLevelReadyToStart();

                        }
                        Pausemenustate = 0;
                        pausemenuactive = false;
                    }
                }

                // Tap zones are tested after the action block above. A state chosen here is
                // therefore acted on in a later frame, when Clicked or ContinueClick holds and the
                // state is still nonzero. Positions are read from mouseposition.
                if (TapLocation.X >= 0 || BackButtonPressed)
                {
                    // There are three zones on the row from Y 300 - 20 to Y 300 + NumberWidth +
                    // 20, each reaching NumberWidth / 2 + 20 either side of its centre. X 133 sets
                    // state 1, 667 sets state 3 and 400 sets state 4. With NumberWidth 80, the
                    // left zone spans X 73 to 193 and Y 280 to 400.
                    int LeniancyInt = 20;
                    // A back press skips the row test and selects state 4, unless the pointer lies
                    // in the left or right zone, which are checked first. Any other position sets
                    // state 0.
                    if (BackButtonPressed || mouseposition.Y > (300 - LeniancyInt) && mouseposition.Y < (300 + NumberWidth + LeniancyInt))
                    {
                        if (mouseposition.X > (133 - (NumberWidth / 2) - LeniancyInt) && mouseposition.X < (133 + (NumberWidth / 2) + LeniancyInt))
                        {
                            Pausemenustate = 1;
                            PlaySoundEffect(SFXBackButton, 1f * SFXVolume);
                        }
                        else if (mouseposition.X > (667 - (NumberWidth / 2) - LeniancyInt) && mouseposition.X < (667 + (NumberWidth / 2) + LeniancyInt))
                        {
                            Pausemenustate = 3;
                            PlaySoundEffect(SFXBackButton, 1f * SFXVolume);
                        }
                        else if (BackButtonPressed || mouseposition.X > (400 - ((NumberWidth / 2) + LeniancyInt)) && mouseposition.X < (400 + (NumberWidth / 2) + LeniancyInt))
                        {
                            Pausemenustate = 4;
                            PlaySoundEffect(SFXBackButton, 1f * SFXVolume);
                        }
                        else
                        {
                            Pausemenustate = 0;
                        }
                    }
                    else
                    {
                        Pausemenustate = 0;
                    }
                }
            }
        }//void updategameloop

    }
}
