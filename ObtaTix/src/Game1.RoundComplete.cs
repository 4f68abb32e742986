/*
 * Runs the step between rounds of a level, and the splash screen that comes before the menus, as
 * part of Game1. UpdateLevelComplete drives a round change. It scores the leftover time through
 * UpdteRoundCompleteScore and tops up the time bar. It then lays out the next round's numbers on a
 * grid, marks them in or out of play, groups four numbers around each chosen tier-6 anchor, and
 * re-rolls positions until none collide. The sound and music setup share one level slot taken
 * modulo 5, so a level's button sounds and track come from the same slot. UpdateSplash,
 * UpdateSpringSplashScreen and UpdateBlackScreen animate the intro and hand over to mode 5 once
 * the screen has faded fully to black.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using ObtaTix.Audio;



namespace ObtaTix
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Adds the time left on the bar to CurrentScore, less BaseTimeUnlockedBonusValue and, when
        /// NumberOfRoundsRemaining is below NumberOfRounds, less TimeBonusUnlockedBonusValue as
        /// well, then scales it by a whole-number chain multiplier. Example: bar at 300, base 100,
        /// bonus allowance 50, chain 6 gives (300 − 100 − 50) × 2 = 300 points.
        /// </summary>
        public void UpdteRoundCompleteScore()
        {
            float Temp = TimeRemainingScale.X - BaseTimeUnlockedBonusValue;
            if (Temp < 0)
            {
                // When the bar is below the base, lowering the base by the deficit leaves it equal
                // to the bar's X value, and this round scores nothing.
                BaseTimeUnlockedBonusValue += Temp;
               Temp = 0;
            }
            if (NumberOfRoundsRemaining < NumberOfRounds)
            {
                if (Temp > 0)
                {
                    Temp -= TimeBonusUnlockedBonusValue;
                    // The second deduction can't push the scored time below 0.
                    Temp = MathHelper.Max(Temp, 0);
                }
            }
            float Multiplier =1;
            if (ChainCounter > 1)
            {
                // The multiplier is 1 + 0.25 × the chain, with the chain capped at 24, and it is
                // cut to an int before use. So chains of 2 and 3 give ×1, 4 to 7 give ×2, 8 gives
                // ×3, and 24 or more give ×7.
                Multiplier = MathHelper.Min(ChainCounter, 24);
                Multiplier *=0.25f;
                Multiplier++;

            }
            CurrentScore += Temp * (int)Multiplier;
        }
        /// <summary>
        /// Ends the current round and builds the next layout. Every number first gets a random grid
        /// cell and Spawntimer −10, which the later loops read as "not yet chosen". Choosing a
        /// number sets Spawntimer to 0, so it drops out of later draws. Tier-6 anchors are drawn
        /// first, then ordinary numbers by one of three rules, then four free numbers are snapped
        /// around each anchor. Finally positions are re-rolled until no two ordinary numbers share
        /// a cell, and spawn delays are staggered. The layout runs even after SetUpLevelSuccess has
        /// been called for a finished level.
        /// </summary>
        public void UpdateLevelComplete()
        {
            int Counter2;
            bool lop;
            int rndlop;
            int Counter32;
            int Counter22;

            // On levels with ReverseType 4, every number's reverse flag takes the value reversing
            // had before the toggle below, so the direction alternates from one round to the next.
            foreach (LevelStats Stat in levelstats)
            {
                if (Stat.Level == ActiveLevel && Stat.World == CurrentWorld)
                {
                    foreach (NumberClass N in Numbers)
                    {
                        if (Stat.ReverseType == 4)
                        {
                            if (reversing == true)
                            {
                                N.reverse = true;
                            }
                            else
                            {
                                N.reverse = false;
                            }
                        }
                    }
                }
            }
            reversing = !reversing;
            // The count may go below 0 here, and a negative count is what marks the level as won
            // just below.
            NumberOfRoundsRemaining--;


            
            SetUpLevelsCompleteForInGameBalls();
            if (NumberOfRoundsRemaining < 0)
            {
                SetUpLevelSuccess();
            }
            else
            {
                AlarmPlayed = 1000;
                NearDeathRandom = 0;
                if (survivalmode == true)
                {
                    SetupSurvivalMode();
                }

                // Scoring runs before TimeBonus is added, so the bonus itself is never scored, and
                // the bar's value from before the bonus is kept in TimeRemainingScaleOld.
                if (TimeRemainingScale.X < TimeRemaining.X)
                {
                    UpdteRoundCompleteScore();
                    TimeRemainingScaleOld = TimeRemainingScale;
                    TimeRemainingScale.X += TimeBonus;
                    if (TimeRemainingScale.X > TimeRemaining.X)
                    {
                        // Overflow past a full bar becomes floating score numbers, one per 10
                        // units and at least one. Example: bar 280 + bonus 50 = 330 against a full
                        // 300 is 30 over, so three spawn. The count handed to Spawn drops 3, 2, 1
                        // as each spawn succeeds.
                        int Counter4=((int)TimeRemainingScale.X - (int)TimeRemaining.X)/10;
                        if (Counter4 < 1)
                        {
                            Counter4 = 1;
                        }
                        foreach (var N in scorenumbers)
                        {
                            if (Counter4 > 0)
                            {
                                if (N.Spawn(Counter4, new Vector2(TimeRemaining.X + 10, Rnd.Next(13, 30)), DNABallsPos) == true)
                                {
                                    Counter4--;
                                }
                            }
                        }

                        // The bar is clamped only after the overflow has been measured.
                        TimeRemainingScale.X = TimeRemaining.X;
                    }
                }
            }

            Counter32 = 0;

            foreach (NumberClass N in Numbers)
            {
                Counter32++;
                N.spawning = true;
                N.childof4 = false;
                // Ordinary numbers take a cell in a 9 by 5 grid (columns 0–8, rows 0–4) with a 40
                // px margin and SpriteWidth spacing. Only rows 2–4 are used in the level-0
                // tutorial, and in Rush world 0 until ObbenexRushDisableTutorialValue levels are
                // complete.
                if (N.Tiervalue != 6)
                {
                    rnd = Rnd.Next(0, 9);
                    rnd2 = Rnd.Next(0, 5);
                    if ((ObbenexRush == false && ActiveLevel == 0) || (ObbenexRush == true && CurrentWorld == 0 && levelscomplete < ObbenexRushDisableTutorialValue))
                    {
                        rnd2 = Rnd.Next(0, 3);
                        rnd2 += 2;
                    }
                }
                // Tier-6 anchors use columns 0–7 and rows 0–3 (level 25: columns 2–4, rows 1–3),
                // one short of the grid on each axis. The 2 by 2 block built around an anchor
                // below reaches one cell right and one cell down, so it stays inside the 9 by 5
                // grid.
                if (N.tier6 == true)
                {
                    if (ActiveLevel != 25)
                    {
                        rnd = Rnd.Next(0, 8);
                        rnd2 = Rnd.Next(0, 4);
                    }
                    else
                    {
                        rnd = Rnd.Next(2, 5);
                        rnd2 = Rnd.Next(1, 4);
                    }
                }

                N.location = new Vector2((rnd * N.SpriteWidth) + 40, (rnd2 * N.SpriteWidth) + 40);
                // −10 marks the number as not yet chosen this round, and every selection loop
                // below only considers numbers with this value.
                N.Spawntimer = -10;
                N.active = false;
            }

            tier1active = false;
            tier2active = false;
            tier3active = false;
            tier4active = false;
            tier5active = false;
            numberofquads = 0;
            NumbersInCorrectTierThatWillBeChecked = 0;


            // Reads the round's setup from the stats entry for this level and world.
            foreach (LevelStats Stat in levelstats)
            {
                if (Stat.Level == ActiveLevel && Stat.World == CurrentWorld)
                {
                    if (Stat.IsNumberofNumbersRandom == false && survivalmode == false)
                    {
                        counter2 = Stat.NumberOfNumbers;
                        numberofquads = Stat.NumberofFours;

                        tier1active = Stat.tier1active;
                        tier2active = Stat.tier2active;
                        tier3active = Stat.tier3active;
                        tier4active = Stat.tier4active;
                        tier5active = Stat.tier5active;
                        // Each active tier adds 10 to the number of draws the selection loop
                        // makes, so tiers 1 and 3 active give 20 draws.
                        if (tier1active == true)
                        {
                            NumbersInCorrectTierThatWillBeChecked += 10;
                        }
                        if (tier2active == true)
                        {
                            NumbersInCorrectTierThatWillBeChecked += 10;
                        }
                        if (tier3active == true)
                        {
                            NumbersInCorrectTierThatWillBeChecked += 10;
                        }
                        if (tier4active == true)
                        {
                            NumbersInCorrectTierThatWillBeChecked += 10;
                        }
                        if (tier5active == true)
                        {
                            NumbersInCorrectTierThatWillBeChecked += 10;
                        }
                    }
                    else if (Stat.IsNumberofNumbersRandom == true && survivalmode == false)
                    {
                        // Rnd.Next excludes its upper bound, so NumberOfNumbers 4 and
                        // NumberOfNumbersIncrease 7 give 4, 5 or 6.
                        counter2 = Rnd.Next(Stat.NumberOfNumbers, Stat.NumberOfNumbersIncrease);
                    }

                    else
                    {
                        GetNumberOfNumbersForSurvival();
                    }
                }
            }


            // Every number starts out of play, and only the draws below bring numbers back.
            foreach (NumberClass N in Numbers)
            {
                N.inplay = false;
            }

            if (numberofquads > 0)
            {
              
                int rndrem = numberofquads;
                for (int i = 0; i < numberofquads; i++)
                {
                     // Pass i draws a position from 0 to 8 − i among the tier-6 numbers still at
                     // −10 and takes the number at that position. The taken number gets Spawntimer
                     // 0, so the next pass counts one fewer. If the draw lands past the last
                     // unchosen tier-6 number, that pass takes none.
                     rnd = Rnd.Next(0, 9 -i);
                    rndlop = rnd;
                    foreach (NumberClass N in Numbers)
                    {
                        if (N.Spawntimer == -10)
                        {
                            if (N.tier6 == true)
                            {
                                if (rndlop == 0)
                                {
                                    rndrem--;
                                    N.Spawntimer = 0;
                                    N.inplay = true;
                                    if (rndrem < 0)
                                    {
                                        N.inplay = false;
                                        N.Spawntimer = -10;
                                    }
                                }

                                rndlop--;
                            }

                            else if (N.Spawntimer == -10)
                            {
                                N.inplay = false;
                            }
                        }
                    }
                }
            }

            
            // Re-rolls in-play anchors until no two with different values lie within 81 px on both
            // axes. Because anchors one 80 px cell apart still count as clashing, anchors end at
            // least two cells apart on some axis, and their 2 by 2 blocks share no cell. The first
            // sweep moves a number whenever it clashes, the second sweep only checks, and the loop
            // repeats while the check finds a clash.
            lop = true;
            while (lop == true)
            {
                foreach (NumberClass N in Numbers)
                {
                    foreach (NumberClass A in Numbers)
                    {
                        if (N.tier6 == true)
                        {
                            if (A.tier6 == true)
                            {
                                if (A.value != N.value)
                                {
                                    if (A.inplay == true)
                                    {
                                        if (N.inplay == true)
                                        {

                                            bool testoverlap = false;
                                            if (N.location.X - 81f < A.location.X)
                                            {
                                                if (N.location.X + 81f > A.location.X)
                                                {
                                                    if (N.location.Y - 81f < A.location.Y)
                                                    {
                                                        if (N.location.Y + 81f > A.location.Y)
                                                        {
                                                            testoverlap = true;
                                                        }
                                                    }
                                                }
                                            }
                                            if (testoverlap == true)
                                            {
                                                if (ActiveLevel != 25)
                                                {
                                                    rnd = Rnd.Next(0, 8);
                                                    rnd2 = Rnd.Next(0, 4);
                                                }
                                                else
                                                {
                                                    rnd = Rnd.Next(2, 5);
                                                    rnd2 = Rnd.Next(1, 4);
                                                }
                                                // Uses the same column and row ranges as the first
                                                // anchor placement, stepping a fixed 80 px per cell.
                                                N.location = new Vector2((rnd * 80) + 40, (rnd2 * 80) + 40);
                                            }
                                        }
                                    }
                                }
                            }
                        }




                    }
                }

                lop = false;
                foreach (NumberClass N in Numbers)
                {
                    foreach (NumberClass A in Numbers)
                    {
                        if (N.tier6 == true)
                        {
                            if (A.tier6 == true)
                            {
                                if (A.value != N.value)
                                {
                                    if (A.inplay == true)
                                    {
                                        if (N.inplay == true)
                                        {
                                            bool testoverlap = false;
                                            if (N.location.X - 81f < A.location.X)
                                            {
                                                if (N.location.X + 81f > A.location.X)
                                                {
                                                    if (N.location.Y - 81f < A.location.Y)
                                                    {
                                                        if (N.location.Y + 81f > A.location.Y)
                                                        {
                                                            testoverlap = true;
                                                        }
                                                    }
                                                }
                                            }
                                            if (testoverlap == true)
                                            {
                                                lop = true;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // From here Counter2 counts the numbers put in play, for the world-3 and world-5
            // reverse pattern below.
            Counter2 = 1;



            // Three ways to fill the round. The first is random draws from the active tiers, when
            // SpecificNumbers is off and either the world is past 0, fewer than one round remains,
            // or survival is on. The second is a single number in non-survival world 0. The third,
            // reached only when SpecificNumbers is set, is just the values 0 and 1.
            if (SpecificNumbers == false && (CurrentWorld > 0 || NumberOfRoundsRemaining < 1 || survivalmode == true))
            {
                // The per-round increase is skipped on the first round change, where
                // NumberOfRounds equals the remaining count plus one, and is replaced by
                // FinalNumberofNumbersIncrease once no rounds remain. The int cast drops
                // fractions, so an accumulated 1.5 adds only 1 to counter2.
                if ((NumberOfRounds != (NumberOfRoundsRemaining + 1)))
                {

                    NumberOfNumbersIncreaseCounter += NumberOfNumbersIncreaseperround;
                }
                if (NumberOfRoundsRemaining <= 0)
                {
                    NumberOfNumbersIncreaseCounter = FinalNumberofNumbersIncrease;
                }
                counter2 += (int)NumberOfNumbersIncreaseCounter;

                // The draw range starts at the draw count and shrinks by one with each number
                // taken.
                int Really_test_that_there_are_enough_numbers_in_the_tier = NumbersInCorrectTierThatWillBeChecked;
                for (int i = 0; i < NumbersInCorrectTierThatWillBeChecked; i++)
                {
                    // The upper bound is exclusive, so with k eligible tiles left this picks from
                    // 0 to k-1, and every eligible tile can be picked.
                    // When k is 0 the range is empty and the pick is 0.
                    rnd = Rnd.Next(0, Really_test_that_there_are_enough_numbers_in_the_tier);
                    rndlop = rnd;
                    foreach (NumberClass N in Numbers)
                    {
                        if (N.Spawntimer == -10)
                        {
                            // Eligible numbers are the unchosen ones in an active tier, and tier-5
                            // numbers that are also tier 6 are excluded, so anchors are not drawn
                            // through tier 5.
                            if ((tier1active == true && N.tier1 == true)
                                || (tier2active == true && N.tier2 == true)
                                || (tier3active == true && N.tier3 == true)
                                || (tier4active == true && N.tier4 == true)
                                || (tier5active == true && N.tier5 == true && N.tier6 == false))
                            {
                                // Every hit lowers counter2 and is taken (Spawntimer 0), but once
                                // counter2 drops below 0 the taken number stays out of play.
                                // Example: counter2 3 with 20 hits puts the first three in play
                                // and takes the other 17 out.
                                if (rndlop == 0)
                                {
                                    Really_test_that_there_are_enough_numbers_in_the_tier--;
                                    counter2--;
                                    N.Spawntimer = 0;
                                    N.inplay = true;
                                    if (counter2 < 0)
                                    {
                                        N.inplay = false;
                                    }

                                    // On level 0 of worlds 3 and 5, the first three numbers put in
                                    // play run reversed and the rest run forwards.
                                    if (N.inplay == true && ActiveLevel == 0)
                                    {
                                        if (CurrentWorld == 3 || CurrentWorld == 5)
                                        {
                                            if (Counter2 < 4)
                                            {
                                                N.reverse = true;
                                            }
                                            else
                                            {
                                                N.reverse = false;
                                            }
                                            Counter2++;
                                        }
                                    }
                                }

                                rndlop--;
                            }

                            else
                            {
                                // Unchosen numbers outside the active tiers stay out of play.
                                N.inplay = false;
                            }


                        }

                    }


                }
            }

            else if (CurrentWorld == 0 && survivalmode == false)
            {
                // The value and direction come from this level's stats and the round count. Only
                // the tier-1 number with that value is put in play, and only on levels without
                // fours. Anchors drawn above keep their state because they are no longer at −10.
                int Value;
                bool SmallNumbers;
                int Florwards_Backwards_Random;
                GetActiveLevelToNumber(out Value, out SmallNumbers, out Florwards_Backwards_Random);
                foreach (NumberClass N in Numbers)
                {
                    if (N.value == Value && N.tier1 == true && SmallNumbers == true)
                    {
                        N.inplay = true;
                        N.Spawntimer = 0;
                        if (Florwards_Backwards_Random == 0)
                        {
                            N.reverse = false;
                        }
                        else
                        {
                            N.reverse = true;
                        }
                    }
                    else if (N.Spawntimer == -10)
                    {
                        N.inplay = false;
                    }
                }
                counter2 = -1;
            }
            else
            {
                // Only the values 0 and 1 with a Tiervalue other than 6 are put in play, and every
                // other number, anchors drawn above included, is taken out.
                foreach (NumberClass N in Numbers)
                {
                    if (N.value == 0 || N.value == 1)
                    {
                        if (N.Tiervalue != 6)
                        {
                            N.Spawntimer = 0;
                            N.inplay = true;
                        }
                        else
                        {
                            N.inplay = false;
                        }
                    }
                    else
                    {
                        N.inplay = false;
                    }
                }

               
                // Clearing SpecificNumbers here sends the next round change, with no rounds left,
                // into the first branch.
                if (NumberOfRoundsRemaining == 1)
                {
                    SpecificNumbers = false;
                }

            }
            Counter22 = 0;
            Counter32 = 0;
            // Counter32 counts the ordinary numbers in play, which form the pool anchors take
            // their children from, and clearing childof4 makes all of them free.
            foreach (NumberClass N in Numbers)
            {
                if (N.tier6 == false)
                {
                    if (N.inplay == true)
                    {
                        Counter32++;
                        N.childof4 = false;
                    }
                }
            }
            foreach (NumberClass N in Numbers)
            {
                if (N.tier6 == true)
                {
                    if (N.inplay == true)
                    {
                        // Each in-play anchor takes four free ordinary numbers. Counter22 counts
                        // the children taken so far across all anchors, so each draw ranges over
                        // the free numbers left, from 0 to Counter32 − Counter22 − 1.
                        int Counter = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            rnd = Rnd.Next(0, Counter32 - Counter22);
                            rndlop = rnd;
                            foreach (NumberClass Number1 in Numbers)
                            {
                                if (Number1.tier6 == false)
                                {
                                    if (Number1.inplay == true)
                                    {
                                        if (Number1.childof4 == false)
                                        {
                                            if (rndlop == 0)
                                            {
                                                // The slots are tested from 3 down to 0 because each
                                                // hit raises Counter. Tested upward, one number
                                                // would fall through every later slot in the same
                                                // step. Slot 0 sits on the anchor, slot 1 one cell
                                                // right, slot 2 right and down, and slot 3 one cell
                                                // down.
                                                if (Counter == 3)
                                                {
                                                    Counter22++;
                                                    Counter++;
                                                    Number1.location.Y = N.location.Y + 80;
                                                    Number1.location.X = N.location.X;
                                                    Number1.childof4 = true;
                                                }
                                                if (Counter == 2)
                                                {
                                                    Counter22++;
                                                    Counter++;
                                                    Number1.location.Y = N.location.Y + 80;
                                                    Number1.location.X = N.location.X + 80;
                                                    Number1.childof4 = true;
                                                }
                                                if (Counter == 1)
                                                {
                                                    Counter22++;
                                                    Counter++;
                                                    Number1.location.Y = N.location.Y;
                                                    Number1.location.X = N.location.X + 80;
                                                    Number1.childof4 = true;
                                                }
                                                if (Counter == 0)
                                                {
                                                    Counter22++;
                                                    Counter++;
                                                    Number1.location = N.location;
                                                    Number1.childof4 = true;
                                                }
                                            }

                                            // rndlop keeps falling after the hit, so no later
                                            // number matches in the same draw.
                                            rndlop--;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // Re-rolls ordinary numbers until no two in play sit at exactly the same location. A
            // pair that matches in both Tiervalue and value is skipped, which keeps a number from
            // clashing with itself. Children are never moved, so when a free number lands on a
            // quad block, the free number is the one that moves.
            overlap = true;
            while (overlap == true)
            {
                foreach (NumberClass N in Numbers)
                {
                    // Every number's colours are reset at the start of each sweep, whether in play
                    // or not.
                    N.SetAllColours(50, 40, 40, 50, 40, 40);

                    foreach (NumberClass A in Numbers)
                    {
                        if (A.inplay == true)
                        {
                            if (N.inplay == true)
                            {
                                if (A.location == N.location)
                                {
                                    if (A.Tiervalue != N.Tiervalue || A.value != N.value)
                                    {
                                        if (N.tier6 == false && A.tier6 == false)
                                        {
                                            // Uses the same 9 by 5 grid and tutorial rows 2–4 as
                                            // the first placement.
                                            rnd = Rnd.Next(0, 9);
                                            if ((ObbenexRush == false && ActiveLevel == 0) || (ObbenexRush == true && CurrentWorld == 0 && levelscomplete < ObbenexRushDisableTutorialValue))
                                            {
                                                rnd2 = Rnd.Next(0,3) ;
                                                rnd2 += 2;
                                            }
                                            else
                                            {
                                                rnd2 = Rnd.Next(0, 5);
                                            }
                                            if (N.tier6 == false && N.childof4 == false)
                                            {
                                                N.location = new Vector2((rnd * N.SpriteWidth) + 40, (rnd2 * N.SpriteWidth) + 40);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                // This sweep only checks; overlap stays true, and the re-roll sweep repeats while
                // any clash is left.
                Overlaptest = false;
                foreach (NumberClass N in Numbers)
                {
                    foreach (NumberClass A in Numbers)
                    {
                        if (A.inplay == true)
                        {
                            if (N.inplay == true)
                            {
                                if (A.location == N.location)
                                {
                                    if (A.Tiervalue != N.Tiervalue || A.value != N.value)
                                    {
                                        if (N.tier6 == false && A.tier6 == false)
                                        {
                                            Overlaptest = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (Overlaptest == false)
                {
                    overlap = false;
                }
            }

            // In-play numbers that are not children get Spawntimer 15, 30, 45 and so on in list
            // order, while children keep the 0 set when they were drawn. On the first round change
            // of a non-survival world-0 level, they all use 45 instead.
            Counter2 = 1;
            foreach (NumberClass N in Numbers)
            {
                if (N.inplay == true)
                {
                    if (N.childof4 == false)
                    {
                        N.Spawntimer = Counter2 * 15;
                        Counter2++;
                        if (CurrentWorld == 0 && survivalmode == false)
                        {
                            if (NumberOfRoundsRemaining + 1== NumberOfRounds)
                            {
                                N.Spawntimer =45;
                            }
                        }
                    }
                }
            }

            levelcomplete = false;
            overlap = true;
        }
        /// <summary>
        /// Chooses the single value for a world-0 round and its direction from this level's stats.
        /// SmallNumbers turns false when the level has fours. ReverseType 1 forces backwards (1), 2
        /// picks either with even odds, and any other type stays forwards (0).
        /// </summary>
        public void GetActiveLevelToNumber(out int Value, out bool SmallNumbers, out int Florwards_Backwards_Random)
        {
            Florwards_Backwards_Random = 0;

            SmallNumbers = true;
            foreach (LevelStats Stat in levelstats)
            {
                if (Stat.Level == ActiveLevel && Stat.World == CurrentWorld)
                {
                    if (Stat.NumberofFours > 0)
                    {
                        SmallNumbers = false;
                    }
                    if (Stat.ReverseType == 1)
                    {
                        Florwards_Backwards_Random = 1;
                    }
                    if (Stat.ReverseType == 2)
                    {
                        if (Rnd.Next(0, 2) == 0)
                        {
                            Florwards_Backwards_Random = 0;
                        }
                        else
                        {
                            Florwards_Backwards_Random = 1;
                        }
                    }
                }
            }

            // Backwards uses the remaining count modulo 10. Forwards uses the rounds already
            // played, NumberOfRounds − NumberOfRoundsRemaining, modulo 10, or 0 if none. Example:
            // 10 rounds with 7 left gives 3 forwards or 7 backwards.
            Value = NumberOfRoundsRemaining % 10;

            if (Florwards_Backwards_Random == 0)
            {
                if (NumberOfRounds - NumberOfRoundsRemaining > 0)
                {
                    Value = (NumberOfRounds - NumberOfRoundsRemaining) % 10;
                }
                else
                {
                    Value = 0;
                }
            }
        }
        /// <summary>
        /// Picks button sounds from five sets by a level slot: ActiveLevel + CurrentWorld plus the
        /// level counts of every earlier world, modulo 5. Example: world 2, level 3, with 10 levels
        /// in each earlier world gives 3 + 2 + 20 = 25, which is slot 0. Slots 0 and 1 load the
        /// same files.
        /// </summary>
        public void SetUpSoundMenuButtonEffects(bool LoadMenuStuff)
        {
            ClearSoundEffects();

            int Counter = ActiveLevel + CurrentWorld;
            if (CurrentWorld > 0)
            {
                for (int i = 0; i < CurrentWorld; i++)
                {
                    Counter += NumberofLevelsPerworld[i];
                }
            }

            Counter %= 5;


            // The menu set loads ten buttons and the explosion through SFXMngr, and loads back and
            // confirm through Content.
            if (LoadMenuStuff == true)
            {
                SFXMngr.Unload();
                SFXButton01 = SFXMngr.Load<SoundEffect>("Sound/MB01");
                SFXButton02 = SFXMngr.Load<SoundEffect>("Sound/MB02");
                SFXButton03 = SFXMngr.Load<SoundEffect>("Sound/MB03");
                SFXButton04 = SFXMngr.Load<SoundEffect>("Sound/MB04");
                SFXButton05 = SFXMngr.Load<SoundEffect>("Sound/MB05");
                SFXButton06 = SFXMngr.Load<SoundEffect>("Sound/MB06");
                SFXButton07 = SFXMngr.Load<SoundEffect>("Sound/MB07");
                SFXButton08 = SFXMngr.Load<SoundEffect>("Sound/MB08");
                SFXButton09 = SFXMngr.Load<SoundEffect>("Sound/MB09");
                SFXButton10 = SFXMngr.Load<SoundEffect>("Sound/MB10");
                SFXBackButton = Content.Load<SoundEffect>("Sound/MBBack");
                SFXConfirm = Content.Load<SoundEffect>("Sound/MBForwards");
                SFXConfirm2 = Content.Load<SoundEffect>("Sound/MBForwards2");
                SFXExplosion = SFXMngr.Load<SoundEffect>("Sound/FireWork");
            }
            else if (Counter == 0)
            {
                SFXMngr.Unload();
                SFXButton01 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn08");
                SFXButton02 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn07");
                SFXButton03 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn06");
                SFXButton04 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn01");
                SFXButton05 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn02");
                SFXButton06 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn03");
                SFXButton07 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn04");
                SFXButton08 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn05");
            }
            else if (Counter == 1)
            {
                SFXMngr.Unload();
                SFXButton01 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn08");
                SFXButton02 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn07");
                SFXButton03 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn06");
                SFXButton04 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn01");
                SFXButton05 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn02");
                SFXButton06 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn03");
                SFXButton07 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn04");
                SFXButton08 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn05");
            }
            else if (Counter == 2)
            {
                SFXMngr.Unload();
                SFXButton01 = SFXMngr.Load<SoundEffect>("Sound/SFX03_Btn05");
                SFXButton02 = SFXMngr.Load<SoundEffect>("Sound/SFX03_Btn07");
                SFXButton03 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn07");
                SFXButton04 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn06");
                SFXButton05 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn01");
                SFXButton06 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn02");
                SFXButton07 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn03");
                SFXButton08 = SFXMngr.Load<SoundEffect>("Sound/SFX03_Btn04");
            }
            else if (Counter == 3)
            {
                SFXMngr.Unload();
                SFXButton01 = SFXMngr.Load<SoundEffect>("Sound/SFX04_Btn06");
                SFXButton02 = SFXMngr.Load<SoundEffect>("Sound/SFX03_Btn07");
                SFXButton03 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn07");
                SFXButton04 = SFXMngr.Load<SoundEffect>("Sound/SFX04_Btn01");
                SFXButton05 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn01");
                SFXButton06 = SFXMngr.Load<SoundEffect>("Sound/SFX04_Btn03");
                SFXButton07 = SFXMngr.Load<SoundEffect>("Sound/SFX03_Btn04");
                SFXButton08 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn04");
            }
            else if (Counter == 4)
            {
                SFXMngr.Unload();
                SFXButton01 = SFXMngr.Load<SoundEffect>("Sound/SFX03_Btn05");
                SFXButton02 = SFXMngr.Load<SoundEffect>("Sound/SFX03_Btn07");
                SFXButton03 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn07");
                SFXButton04 = SFXMngr.Load<SoundEffect>("Sound/SFX04_Btn01");
                SFXButton05 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn01");
                SFXButton06 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn02");
                SFXButton07 = SFXMngr.Load<SoundEffect>("Sound/SFX03_Btn04");
                SFXButton08 = SFXMngr.Load<SoundEffect>("Sound/SFX012_Btn04");
            }
            // In-game calls also load the child-of-four and wrong-press sounds. Because this comes
            // after the Unload in the branch above, that Unload does not touch them.
            if (LoadMenuStuff == false)
            {
                SFX_ChildOf4 = SFXMngr.Load<SoundEffect>("Sound/childof4");
                SFXWButton04 = SFXMngr.Load<SoundEffect>("Sound/wrong_04");
                SFXWButton06 = SFXMngr.Load<SoundEffect>("Sound/wrong_06");
                SFXWButton07 = SFXMngr.Load<SoundEffect>("Sound/wrong_07");
                SFXWButton08 = SFXMngr.Load<SoundEffect>("Sound/wrong_08");
                SFXWButton09 = SFXMngr.Load<SoundEffect>("Sound/wrong_09");
            }
        }

        /// <summary>
        /// Returns the song for the current screen without starting it, and returns SongName.Count
        /// when a custom soundtrack is on. Menus (mode 0 or 7) take priority, then the results
        /// track, then mode 8, then one of five level tracks. The level track uses the same slot
        /// formula as SetUpSoundMenuButtonEffects, so a level's music and button sounds share a
        /// slot.
        /// </summary>
        public SongName SetUpSoundMusic()
        {
            SongName ReturnName = SongName.Count;
            int Counter = ActiveLevel + CurrentWorld;
            if(CustomSoundtrack == false)
            {
                // Repeat is switched on only for the built-in tracks.
                MediaPlayer.IsRepeating = true;
            }
            if (CurrentWorld > 0)
            {
                for (int i = 0; i < CurrentWorld; i++)
                {
                    Counter += NumberofLevelsPerworld[i];
                }
            }

            Counter %= 5;
            if (CustomSoundtrack == false)
            {
                if (mode == 0 || mode == 7)
                {
                    ReturnName = SongName.Music_Menu;
                }
                else if (ResultsMusicToPlay == true)
                {
                    ReturnName = SongName.Music_jellyfish;
                }
                else if (mode == 8)
                {
                    ReturnName = SongName.ObbenexNoteCut;
                }
                else if (Counter == 0)
                {
                    ReturnName = SongName.Music_01;
                }

                else if (Counter == 1)
                {
                    ReturnName = SongName.Music_02;
                }
                else if (Counter == 2)
                {
                    ReturnName = SongName.Music_03;
                }
                else if (Counter == 3)
                {
                    ReturnName = SongName.Music_04;
                }
                else if (Counter == 4)
                {
                    ReturnName = SongName.Music_05;
                }
            }
            return ReturnName;

        }
        /// <summary>
        /// Moves BlackScreenAlpha toward BlackScreenTargetAlpha at 2 per unit of DeltaTime when
        /// darkening and 4 when clearing, so 0 to 1 takes 0.5 units and back takes 0.25. Clamping
        /// lands the alpha on the target exactly, which UpdateSplash needs because it compares the
        /// alpha to 1 with ==. Mouse clicks are blocked on every frame of a fade.
        /// </summary>
        public void UpdateBlackScreen()
        {
            if (BlackScreenAlpha != BlackScreenTargetAlpha)
            {
              CanMouseClick = false;
                if (BlackScreenAlpha < BlackScreenTargetAlpha)
                {
                    BlackScreenAlpha += DeltaTime * 2;
                    BlackScreenAlpha = MathHelper.Min(BlackScreenAlpha, BlackScreenTargetAlpha);
                }
                else
                {
                    BlackScreenAlpha -= DeltaTime * 4;
                    BlackScreenAlpha = MathHelper.Max(BlackScreenAlpha, BlackScreenTargetAlpha);
                }
            }
        }
        /// <summary>
        /// Runs the splash screen once per frame. The first call does the one-time loading: splash
        /// and menu assets, resolution, mission data and, unless saving is disabled, scores and
        /// data. A click or confirm press starts the fade to black, but only once the intro sound
        /// has played, and the fade also starts by itself when introtimeout runs out.
        /// </summary>
        public void UpdateSplash(MouseState Mse)
        {
            if (GetScreenRes)
            {
                LoadSplashScreenAssets();
                GetScreenResolution();
                GetScreenRes = false;

                CustomSoundtrack = false;

                SetupMissionData();
                if (ObbenexRush)
                {
                    LoadObbenexRushMenuAssets();
                    GetHighestavailablelevelfromevolution(EvolutionLevel, true);
                }
                else
                {
                    LoadMenuAssets();
                }
                if (FlagSettings.DisableSave == false)
                {
                    
                    LoadScores();
                    LoadData();
                }


            }

            if (modestart == true)
            {
                // introtimeout is lowered twice per call below, so from 9 the colours head to
                // black after 4 units of DeltaTime and the fade starts after 4.5.
                introtimeout = 9;
                modestart = false;
            }

            if (Mse.LeftButton == ButtonState.Pressed || obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)Player_Dir.GamePadButtonType.Confirm])
            {
                if (CanMouseClick == true && SFXPlayed == true)
                {
                    obbenexplayer.inputmap.CheckActivate(true, Player_Dir.GamePadButtonType.Confirm);
                    BlackScreenTargetAlpha = 1;
                }
            }
            if (Mse.LeftButton != ButtonState.Released && CanMouseClick == false)
            {
                CanMouseClick = true;
            }

            UpdateSpringSplashScreen();
            foreach (var c in coloursclass)
            {
                c.UpdateColours(DeltaTime, 30);
            }
            introtimeout -= DeltaTime;
            if (introtimeout <= 1)
            {
                foreach (var c in coloursclass)
                {
                    c.SetTargetColours(0, 0, 0);
                }
            }
            backgroundcolour = Color.Black;
            introtimeout -= DeltaTime;
            if (introtimeout < 0)
            {
                BlackScreenTargetAlpha = 1;
                modestart = true;
                GetScreenResolution();
            }
            // Once the fade has finished, the game switches to mode 5, clears the fade and unloads
            // the splash content. Testing mode != 5 keeps this from running again.
            if (BlackScreenTargetAlpha == 1 && BlackScreenAlpha == 1 && mode != 5)
            {
                GetScreenResolution();
                CanMouseClick = false;
                modestart = true;
                mode = 5;
                BlackScreenAlpha = 0;
                BlackScreenTargetAlpha = 0;
                CanMouseClick = false;
                if (mode == 5)
                {
                    SplashMngr.Unload();
                }

            }
            // This also runs on the same call that has just switched to mode 5.
            if (mode == 5 || mode == 99)
            {
                GetScreenResolution();
                Advert_SetPosition();
                if (ObbenexRush)
                {
                    SetObbenexRushBGCLRForIntro();
                }
                else
                {
                    foreach (var c in coloursclass)
                    {
                        c.SetAllColours(0, 0, 0, 0, 0, 0);
                    }
                }
                // levelsunlocked is 1 plus one for each stats entry with a level other than 0 and
                // a high score above 0, capped at 30. Example: high scores on levels 0, 2 and 5
                // give 3.
                levelsunlocked = 1;
                foreach (var Stat in levelstats)
                {
                    if (Stat.hiscore > 0 && Stat.Level != 0)
                    {
                        levelsunlocked++;
                        if (levelsunlocked > 30)
                        {
                            levelsunlocked = 30;
                        }
                    }
                }
            }
            
        }
        /// <summary>
        /// Loads the splash art. The overlay comes from SplashMngr, which UpdateSplash unloads on
        /// leaving the splash, while the tile sheet and intro sound come from Content. When
        /// PlatformIsSwitch is set, a separate sheet is used and XOffset starts at (505, 430).
        /// </summary>
        public void LoadSplashScreenAssets()
        {
            SplashOverlay = SplashMngr.Load<Texture2D>("SL2SplashOverLay");
            if(FlagSettings.PlatformIsSwitch == true)
            {
                SplashTileSet = Content.Load<Texture2D>("SL2SplashTileSheetSwitch");
                XOffset = new Vector2(505, 430);
            }
            else
            {
                SplashTileSet = Content.Load<Texture2D>("SL2SplashTileSheet");
            }
            SFXGB = Content.Load<SoundEffect>("Sound/GBIntro");
            MusicManager.LoadMusicDuringSplach();

        }
        /// <summary>
        /// Once SplashTimer passes 1.3, XOffset.X advances 300 per unit of DeltaTime, and past 900
        /// Yscale shrinks 1.4 per unit down to 0. From the (505, 430) start, X reaches 900 about
        /// 1.32 units after the timer passes 1.3.
        /// </summary>
        void UpdateSpringSplashScreen()//displays spring splash screen
        {
            RenderScale = 1;

            ScreenBahaviour(DeltaTime, 7);
            if (SplashTimer > 1.3f)
            {
                // The intro sound plays once, on the first frame that finds X at 900 or more.
                // SFXPlayed then lets UpdateSplash accept a click.
                if (SFXPlayed == false && XOffset.X >= 900)
                {
                    SFXPlayed = true;
                    PlaySoundEffect(SFXGB, SFXVolume, 0);
                    SetUpGameCenter();

                }

                if (SplashTimer >= 1f)
                {
                    XOffset.X += DeltaTime * 300;
                    if (XOffset.X > 900)
                    {
                        Yscale -= DeltaTime * 1.4f;
                        Yscale = Math.Max(Yscale, 0);
                    }
                }
            }
        }
    }
}
