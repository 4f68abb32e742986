/*
 * Builds the tuning values for one level from an absolute level index. The constructor first turns
 * that index into a position inside its world. It then walks that world's chain of level checks,
 * each of which assigns the same public fields: how many numbers and fours appear, starting time,
 * time bonus and penalty, round count, reversal type, target score and six tier flags. Worlds 0 to
 * 5 form one if/else-if chain, and world 10 is tested separately after it. Some worlds then
 * replace or scale the time values through a class-wide switch, and in-world index 39 of worlds 0
 * to 4 raises the caller's world number through the ref parameter.
 */
using SEngine;

using Android.App;
namespace ObtaTix
{
	/// <summary>
	/// This class contains all of the level variables for each level
	/// </summary>
	class LevelStats
	{
		/// <summary>
		/// Level holds the in-world index left after the constructor subtracts 40 per world, and
		/// World holds the world number as it was passed in. World is captured before the index-39
		/// step raises the caller's variable. So for in-world level 39, World still names the old
		/// world while the caller's WorldNumber already names the next one.
		/// </summary>
		public int Level, World;
		/// <summary>
		/// How many words are on screen on each level
		/// </summary>
		public int NumberOfNumbers;
		/// <summary>
		/// How many words increase in number on successful question
		/// </summary>
		public int NumberOfNumbersIncrease;
		/// <summary>
		/// How many obbenex four's show up on the level
		/// </summary>
		public int NumberofFours;
		/// <summary>
		/// Is the amount of words on the screen random?
		/// </summary>
		public bool IsNumberofNumbersRandom;
		/// <summary>
		/// The amount of time available to the player to complete the level
		/// </summary>
		public float timeremaining;
		/// <summary>
		/// The amount of time gained for successful questions
		/// </summary>
		public float timebonus;
		/// <summary>
		/// Most level blocks assign this, but not all. Where a block leaves it out, as world 0
		/// level 0 and world 10 levels 0 and 1 do, it keeps the float default of 0, because each
		/// LevelStats is a new object. ObbenexRush mode and world 4 set it to 2 outside their
		/// per-level blocks, so in those cases it holds 2 even when no level block matches.
		/// </summary>
		public float TimePenalty;
		/// <summary>
		/// The number of questions to be completed in order to complete this level
		/// </summary>
		public int NumberOfRounds;
		/// <summary>
		/// What kind of reversals are in this level
		/// </summary>
		public int ReverseType;
		/// <summary>
		/// The highest score possible in this level
		/// </summary>
		public int perfectscore;
		/// <summary>
		/// Deprecated
		/// </summary>
		public int hiscore;
		/// <summary>
		/// Class-wide switch read by many level blocks in worlds 1, 2 and 3, always after their
		/// base time values are assigned. It is private and static, and nothing in this class
		/// writes it after its initializer, so those checks always run and always replace or scale
		/// timeremaining and timebonus. With it false, the base values written just above each
		/// check would stand.
		/// </summary>
		static bool AdjustedDifficulty = true;
		/// <summary>
		/// Six flags that every matched level block assigns, all six each time. Most levels enable
		/// a run of tiers starting at tier1, but some switch tier6 on with gaps; world 2 level 4,
		/// for example, enables only tier1 and tier6. When no block matches, all six stay false.
		/// </summary>
		public bool tier1active, tier2active, tier3active, tier4active, tier5active, tier6active;
		/// <summary>
		/// Multiplier to get the 3rd star Earned
		/// </summary>
		private float Rank3Multiplier = .85f;
		/// <summary>
		/// Bonus for increased Time difficulty
		/// </summary>
		private float basemultiplier = 1.2f;
		/// <summary>
		/// This puts the level attributes together depending on the entered world and level number
		/// </summary>
		/// <param name="WorldNumber">World number.</param>
		/// <param name="LevelNumber">Level number.</param>
		public LevelStats(ref int WorldNumber, int LevelNumber)
		{
			// Turns the absolute index into a position inside the world, with 40 slots per world.
			// For WorldNumber 2 and LevelNumber 85 this gives 85 - 80 = 5, so world 2's level 5
			// block runs. Every later test compares against this local value. An index below 40 *
			// WorldNumber yields a negative number that matches no block, so every stat keeps its
			// default of zero or false.
			LevelNumber -= 40 * WorldNumber;
            Level = LevelNumber;
            World = WorldNumber;

			// World 0 (ClassicLevels) defines in-world levels 0 to 10 as separate ifs rather than
			// else-if. This works the same here because LevelNumber does not change inside the
			// branch, so at most one block matches. None of these blocks reads AdjustedDifficulty,
			// so the times written are final.
			if (WorldNumber == 0) 
			{

				#region ClassicLevels
				// The first classic level starts at one number and adds one, with timeremaining
				// and timebonus both 30. TimePenalty is not assigned, so it stays 0. perfectscore
				// is 0.85 times 717, which is 609.45; the int cast truncates it to 609. Because
				// 0.85f is stored slightly above 0.85, each product here is at or just above its
				// exact value, so truncation never drops below the exact integer part.
				if (LevelNumber == 0) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 30f;
					timebonus = 30f;
					NumberOfRounds = 10;
					// IsNumberofNumbersRandom is set to false in every level block of the
					// constructor, so no configured level turns it on.
					IsNumberofNumbersRandom = false;
					// Across the constructor ReverseType takes the values 0 to 4. Within the
					// classic set it is 0, 1 or 2, and it differs from level to level even when
					// the other fields are alike.
					ReverseType = 0;
					perfectscore = (int)(Rank3Multiplier * 717);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 1 is the first block to assign TimePenalty, set to 5 here, and it switches
				// ReverseType to 1. Its target is (int)(0.85 * 1449) = (int)1231.65 = 1231: the
				// cast truncates rather than rounds.
				if (LevelNumber == 1) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 28f;
					timebonus = 20f;
					TimePenalty = 5f;
					NumberOfRounds = 15;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 1449);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 2 keeps the one-number pattern but runs 25 rounds with ReverseType 2. Its
				// target is (int)(0.85 * 2351) = (int)1998.35 = 1998.
				if (LevelNumber == 2) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 20f;
					timebonus = 20f;
					TimePenalty = 5f;
					NumberOfRounds = 25;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 2351);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 3 sets NumberOfNumbers and its increase to 0 and NumberofFours to 1, so
				// fours take the place of numbers. It pairs timeremaining 100 with timebonus 0,
				// and its target is (int)(0.85 * 1400) = 1190.
				if (LevelNumber == 3) 
				{
					NumberOfNumbers = 0;
					NumberOfNumbersIncrease = 0;
					NumberofFours = 1;
					timeremaining = 100f;
					timebonus = 0f;
					TimePenalty = 5f;
					NumberOfRounds = 15;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 1400);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 4 uses 10 for both timeremaining and timebonus over 10 rounds. Its target
				// is (int)(0.85 * 321) = (int)272.85 = 272.
				if (LevelNumber == 4) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 10f;
					timebonus = 10f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 321);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 5 has the fewest rounds in the classic set, 3, and goes back to
				// ReverseType 0. Its target works out to (int)(0.85 * 49) = (int)41.65 = 41.
				if (LevelNumber == 5) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 6f;
					timebonus = 6f;
					TimePenalty = 5f;
					NumberOfRounds = 3;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 49);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 6 is the second classic level with one four and no numbers. Its
				// TimePenalty of 15 is larger than its timebonus of 8. Target: (int)(0.85 * 584) =
				// (int)496.4 = 496.
				if (LevelNumber == 6) 
				{
					NumberOfNumbers = 0;
					NumberOfNumbersIncrease = 0;
					NumberofFours = 1;
					timeremaining = 8f;
					timebonus = 8f;
					TimePenalty = 15f;
					NumberOfRounds = 30;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 584);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 7 gives a timebonus of 6, one less than its starting 7, with a penalty of
				// 15 over 20 rounds. Target: (int)(0.85 * 996) = (int)846.6 = 846.
				if (LevelNumber == 7) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 7f;
					timebonus = 6f;
					TimePenalty = 15f;
					NumberOfRounds = 20;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 996);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 8 halves the bonus relative to the start (10 and 5) and runs 25 rounds.
				// Target: (int)(0.85 * 1679) = (int)1427.15 = 1427.
				if (LevelNumber == 8) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 10f;
					timebonus = 5f;
					TimePenalty = 5f;
					NumberOfRounds = 25;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 1679);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 9 has the most rounds in the classic set, 50, with the penalty of 15 also
				// used by levels 6 and 7. Target: (int)(0.85 * 4173) = (int)3547.05 = 3547.
				if (LevelNumber == 9) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 6f;
					timebonus = 6f;
					TimePenalty = 15f;
					NumberOfRounds = 50;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 4173);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 10 is the last defined classic level. It uses 23 for both times over 10
				// rounds, and its target is (int)(0.85 * 4467) = (int)3796.95 = 3796. In-world
				// indexes 11 to 38 match no block here.
				if (LevelNumber == 10) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 23f;
					timebonus = 23f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 4467);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}
				#endregion

				// In-world index 39 sets no stats. It only adds one to the caller's world variable
				// through the ref parameter, while the World field keeps 0. The separate world-10
				// test further down then reads the new value, 1, and does not run.
				if(LevelNumber == 39) 
				{
					WorldNumber += 1;
				}
			}

			#region ObbenexRushA
            else if (WorldNumber == 1) 
            {
            	// Game1.ObbenexRush chooses between two separate level sets for world 1: the block
            	// below, or the ObbenexRushB else-if chain. In rush mode, perfectscore is a flat
            	// 10 and is not multiplied by Rank3Multiplier.
            	if (Game1.ObbenexRush)
                {
                    // Rush levels 0 to 9 form an else-if chain. All ten use timeremaining 60 and
                    // timebonus 0, so what varies between them is the number count, fours,
                    // reversal type, round count and tier flags. None of them reads
                    // AdjustedDifficulty.
                    if (LevelNumber == 0)
                    {
                        NumberOfNumbers = 10;
                        NumberOfNumbersIncrease = 10;
                        NumberofFours = 0;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 1;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 0;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = false;
                        tier3active = false;
                        tier4active = false;
                        tier5active = false;
                        tier6active = false;
                    }
                    else if (LevelNumber == 1)
                    {
                        // Level 1 doubles level 0's count to 20 numbers and is the first rush
                        // level to switch tier2 on, still as a single round.
                        NumberOfNumbers = 20;
                        NumberOfNumbersIncrease = 20;
                        NumberofFours = 0;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 1;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 0;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = true;
                        tier3active = false;
                        tier4active = false;
                        tier5active = false;
                        tier6active = false;
                    }
                    else if (LevelNumber == 2)
                    {
                        //picture math
                        NumberOfNumbers = 10;
                        NumberOfNumbersIncrease = 10;
                        NumberofFours = 0;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 1;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 1;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = false;
                        tier3active = false;
                        tier4active = false;
                        tier5active = false;
                        tier6active = false;
                    }
                    else if (LevelNumber == 3)
                    {
                        // Level 3 repeats level 1's count of 20 numbers and its tier flags, but
                        // runs 3 rounds instead of 1.
                        NumberOfNumbers = 20;
                        NumberOfNumbersIncrease = 20;
                        NumberofFours = 0;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 3;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 0;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = true;
                        tier3active = false;
                        tier4active = false;
                        tier5active = false;
                        tier6active = false;

                    }
                    else if (LevelNumber == 4)
                    {
                        // Level 4 is one of the two rush levels with ReverseType 3, the other
                        // being level 5. It is the first in the rush set to enable four tiers,
                        // with 35 numbers in one round.
                        NumberOfNumbers = 35;
                        NumberOfNumbersIncrease = 35;
                        NumberofFours = 0;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 1;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 3;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = true;
                        tier3active = true;
                        tier4active = true;
                        tier5active = false;
                        tier6active = false;
                    }
                    else if (LevelNumber == 5)
                    {
                        // Level 5 keeps only 2 numbers but runs 20 rounds, the most in the rush
                        // set.
                        NumberOfNumbers = 2;
                        NumberOfNumbersIncrease = 2;
                        NumberofFours = 0;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 20;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 3;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = true;
                        tier3active = false;
                        tier4active = false;
                        tier5active = false;
                        tier6active = false;
                    }
                    else if (LevelNumber == 6)
                    {
                        // Level 6 is the first rush level with a four on screen, alongside 4
                        // numbers, over 10 rounds with only tier1 on.
                        NumberOfNumbers = 4;
                        NumberOfNumbersIncrease = 4;
                        NumberofFours = 1;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 10;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 0;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = false;
                        tier3active = false;
                        tier4active = false;
                        tier5active = false;
                        tier6active = false;
                    }
                    else if (LevelNumber == 7)
                    {
                        // Level 7 shows 45 numbers, the largest count in the rush set, with tiers
                        // 1 to 5 on for a single round.
                        NumberOfNumbers = 45;
                        NumberOfNumbersIncrease = 45;
                        NumberofFours = 0;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 1;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 0;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = true;
                        tier3active = true;
                        tier4active = true;
                        tier5active = true;
                        tier6active = false;
                    }
                    else if (LevelNumber == 8)
                    {
                        // Level 8 puts three fours beside 10 numbers in one round and uses
                        // ReverseType 1.
                        NumberOfNumbers = 10;
                        NumberOfNumbersIncrease = 10;
                        NumberofFours = 3;
                        timeremaining = 60f;
                        timebonus = 0f;
                        NumberOfRounds = 1;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 1;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = true;
                        tier3active = false;
                        tier4active = false;
                        tier5active = false;
                        tier6active = false;
                    }
                    else if (LevelNumber == 9)
                    {
                        // Level 9 writes TimePenalty here, but the assignment after the chain runs
                        // later and sets 2 for every rush level, so only that later value remains.
                        NumberOfNumbers = 5;
                        NumberOfNumbersIncrease = 5;
                        NumberofFours = 0;
                        timeremaining = 60f;
                        timebonus = 0f;
                        TimePenalty = 2;
                        NumberOfRounds = 5;
                        IsNumberofNumbersRandom = false;
                        ReverseType = 2;
                        perfectscore = 10;
                        tier1active = true;
                        tier2active = true;
                        tier3active = false;
                        tier4active = false;
                        tier5active = false;
                        tier6active = false;
                    }
                    // Runs after whichever rush block matched, or after none. Every rush level,
                    // including unmatched indexes such as 39, therefore ends with TimePenalty 2,
                    // and a different per-level penalty in this set would have to be written after
                    // this line.
                    TimePenalty = 2f;
                }
				#endregion
				#region ObbenexRushB
				else if (LevelNumber == 0) 
				{
					// With ObbenexRush false, the else-if chain continues into the normal world 1
					// set, levels 0 to 14. Level 0 has no adjustment check, so 70 and 50 are
					// final. Its target is (int)(0.85 * 5000) = 4250.
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 50f;
					TimePenalty = 5f;
					NumberOfRounds = 10; 
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				else if(LevelNumber == 1) 
				{
					// Level 1 also has no adjustment check, so its times of 200 and 100 stand. Its
					// target is (int)(0.85 * 16000) = 13600.
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 200f;
					timebonus = 100f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 16000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;

				}
	
				else if(LevelNumber == 2) 
				{
					// Level 2 starts at one number and adds 10. Its target is (int)(0.85 * 5100) =
					// 4335.
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 50f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5100);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					// With the switch on, the base values 70 and 50 are replaced outright by 110
					// and 70 instead of being scaled. The replacement has to come after the base
					// assignments above, or the base values would overwrite it.
					if (AdjustedDifficulty) {
						timeremaining = 110f;
						timebonus = 70f;
					}

				}


				else if(LevelNumber == 3) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 7;
					NumberofFours = 0;
					timeremaining = 115f;
					timebonus = 50f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5200);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					// Same replacement scheme as level 2: the base 115 and 50 become 160 and 70.
					// Level 3 is also the first level of this set to enable tier2.
					if (AdjustedDifficulty) {
						timeremaining = 160f;
						timebonus = 70f;
					}

				}


				else if(LevelNumber == 4) 
				{
					NumberOfNumbers = 2;
					NumberOfNumbersIncrease = 18;
					NumberofFours = 0;
					timeremaining = 190f;
					timebonus = 140f;
					TimePenalty = 8f;
					NumberOfRounds = 12;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 11000);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					// Here only the starting time changes, because the replacement bonus of 140
					// matches the base bonus. The base 190 becomes 220.
					if (AdjustedDifficulty) {
						timeremaining = 220f;
						timebonus = 140f;
					}

				}

				else if(LevelNumber == 5) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 1;
					timeremaining = 30f;
					timebonus = 25f;
					TimePenalty = 30f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 4000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					// From level 5 on, world 1 scales instead of replacing: both times are
					// multiplied by basemultiplier, so 30 and 25 become about 36 and 30. The
					// multiply reads the values just assigned. Moved above them, it would scale
					// the default 0 and then be overwritten. TimePenalty is never scaled.
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}
				}



				else if(LevelNumber == 6) 
				{
					// Level 6 starts with one number, adds 25 and shows six fours, with tiers 1 to
					// 3 on. Scaling turns 250 and 210 into about 300 and 252.
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 25;
					NumberofFours = 6;
					timeremaining = 250f;
					timebonus = 210f;
					TimePenalty = 25f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 11000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				else if(LevelNumber == 7) 
				{
					// Level 7 is a single round of 30 numbers with TimePenalty 350, larger than
					// its base timeremaining of 300. Scaling raises the time to about 360 and the
					// bonus to about 60 but leaves the penalty at 350.
					NumberOfNumbers = 30;
					NumberOfNumbersIncrease = 30;
					NumberofFours = 0;
					timeremaining = 300f;
					timebonus = 50f;
					TimePenalty = 350f;
					NumberOfRounds = 1;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 1200);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				else if(LevelNumber == 8) 
				{
					// Level 8 starts at 20 numbers and adds one, over 15 rounds. Its times scale
					// from 450 and 50 to about 540 and 60, and its target is (int)(0.85 * 16400) =
					// 13940.
					NumberOfNumbers = 20;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 450f;
					timebonus = 50f;
					TimePenalty = 5f;
					NumberOfRounds = 15;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 16400);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				else if(LevelNumber == 9) 
				{
					// Level 9 enables all six tiers with 45 numbers over 3 rounds. Scaling turns
					// 450 and 300 into about 540 and 360.
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 0;
					timeremaining = 450f;
					timebonus = 300f;
					TimePenalty = 5f;
					NumberOfRounds = 3;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 4400);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				else if(LevelNumber == 10) 
				{
					// Level 10 combines 45 numbers, an increase of 1 and six fours with all tiers
					// on. The times scale from 430 and 150 to about 516 and 180.
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 6;
					timeremaining = 430f;
					timebonus = 150f;
					TimePenalty = 5f;
					NumberOfRounds = 3;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				else if(LevelNumber == 11) 
				{
					// Level 11 pairs a penalty of 45 with a base time of 40, which scaling lifts
					// to about 48, and a bonus of 30, which becomes about 36, over 15 rounds.
					NumberOfNumbers = 5;
					NumberOfNumbersIncrease = 5;
					NumberofFours = 0;
					timeremaining = 40f;
					timebonus = 30f;
					TimePenalty = 45f;
					NumberOfRounds = 15;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}

				else if(LevelNumber == 12) 
				{
					// Level 12 scales 70 and 45 to about 84 and 54 over 6 rounds, with tiers 1 to
					// 4 on. Its target is (int)(0.85 * 4000) = 3400.
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 45f;
					TimePenalty = 20f;
					NumberOfRounds = 6;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 4000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				else if(LevelNumber == 13) 
				{
					// Level 13 has timebonus 0, which stays 0 after scaling because 0 times 1.2 is
					// 0. Its time of 1600 becomes about 1920. Its target is (int)(0.85 * 22000) =
					// 18700.
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 0;
					timeremaining = 1600f;
					timebonus = 0f;
					TimePenalty = 100f;
					NumberOfRounds = 6;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 22000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				else if(LevelNumber == 14) 
				{
					// Level 14 is the last defined level of the normal world 1 set. It scales 150
					// and 100 to about 180 and 120 over 20 rounds with all tiers on.
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 20;
					NumberofFours = 0;
					timeremaining = 150f;
					timebonus = 100f;
					TimePenalty = 5f;
					NumberOfRounds = 20;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 12000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}
				#endregion

				// This check sits outside both the rush and the normal chains, so in either mode
				// in-world index 39 raises the caller's world from 1 to 2.
				if(LevelNumber == 39) 
				{
            		WorldNumber += 1;
				}
			}

			#region ObbenexRushC
			else if (WorldNumber == 2) 
			{

				// World 2 (region ObbenexRushC) defines levels 0 to 14 as separate ifs, and every
				// one of them uses ReverseType 0. Level 0 scales 70 and 50 to about 84 and 60. Its
				// target is (int)(0.85 * 5700) = 4845.
				if (LevelNumber == 0) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 50f;
					TimePenalty = 2f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5700);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}

				// Levels 1 to 4 and 6 of this world replace their times with fixed values, while
				// the rest scale. Here 120 and 100 become 140 and 120.
				if (LevelNumber == 1) 
				{
					NumberOfNumbers = 6;
					NumberOfNumbersIncrease = 6;
					NumberofFours = 0;
					timeremaining = 120f;
					timebonus = 100f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 10600);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining = 140f;
						timebonus = 120f;
					}

				}


				// Level 2 adds one four to 4 numbers. Its base 45 and 25 are replaced by 55 and
				// 40. Its target is (int)(0.85 * 2700) = 2295.
				if(LevelNumber == 2) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 1;
					timeremaining = 45f;
					timebonus = 25f;
					TimePenalty = 10f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 2700);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining = 55f;
						timebonus = 40f;
					}

				}


				// Level 3 starts at 10 numbers and adds 1. The replacement raises the time from
				// 110 to 150 and the bonus from 20 to 40.
				if(LevelNumber == 3) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 110f;
					timebonus = 20f;
					TimePenalty = 15f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6200);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining = 150f;
						timebonus = 40f;
					}

				}


				// Level 4 enables only tier1 and tier6, skipping tiers 2 to 5. It starts at one
				// number with 8 added and two fours, and its times are replaced by 70 and 50.
				if(LevelNumber == 4) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 8;
					NumberofFours = 2;
					timeremaining = 60f;
					timebonus = 40f;
					NumberOfRounds = 15;
					TimePenalty = 7;
					IsNumberofNumbersRandom = false;
					ReverseType = 0;
					perfectscore = (int)(Rank3Multiplier * 5600);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining = 70f;
						timebonus = 50f;
					}

				}

				// Level 5 is the first scaled level in this world: 130 and 110 become about 156
				// and 132. Tiers 1 to 5 are on.
				if(LevelNumber == 5) 
				{
					NumberOfNumbers = 5;
					NumberOfNumbersIncrease = 18;
					NumberofFours = 0;
					timeremaining = 130f;
					timebonus = 110f;
					NumberOfRounds = 10;
					IsNumberofNumbersRandom = false;
					ReverseType = 0;
					perfectscore = (int)(Rank3Multiplier * 5700);
					TimePenalty = 5f;
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 6's replacement sets timebonus to 200, far above its base of 40, and
				// timeremaining to 90 from 70.
				if(LevelNumber == 6) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 40f;
					TimePenalty = 15f;
					NumberOfRounds = 15;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 13000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining = 90f;
						timebonus = 200f;
					}

				}

				// Level 7 pairs a penalty of 80 with 8 numbers, 13 added and two fours. Scaling
				// turns 140 and 100 into about 168 and 120.
				if(LevelNumber == 7) 
				{
					NumberOfNumbers = 8;
					NumberOfNumbersIncrease = 13;
					NumberofFours = 2;
					timeremaining = 140f;
					timebonus = 100f;
					TimePenalty = 80f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7300);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}

				// Level 8 enables tiers 1 to 4 and tier6 but not tier5. It scales 140 and 100 to
				// about 168 and 120.
				if(LevelNumber == 8) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 15;
					NumberofFours = 3;
					timeremaining = 140f;
					timebonus = 100f;
					TimePenalty = 10f;
					NumberOfRounds = 8;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = false;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 9 sets a penalty of 200, above its scaled starting time of about 192. The
				// bonus becomes about 144.
				if(LevelNumber == 9) 
				{
					NumberOfNumbers = 20;
					NumberOfNumbersIncrease = 20;
					NumberofFours = 0;
					timeremaining = 160f;
					timebonus = 120f;
					TimePenalty = 200f;
					NumberOfRounds = 6;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 8000);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 10 enables all six tiers with 20 numbers and five fours. Scaling turns 200
				// and 180 into about 240 and 216.
				if(LevelNumber == 10) 
				{
					NumberOfNumbers = 20;
					NumberOfNumbersIncrease = 20;
					NumberofFours = 5;
					timeremaining = 200f;
					timebonus = 180f;
					TimePenalty = 20f;
					NumberOfRounds = 6;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7700);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 11 starts at one number and adds 20, with all tiers on. The times scale
				// from 150 and 110 to about 180 and 132.
				if(LevelNumber == 11) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 20;
					NumberofFours = 0;
					timeremaining = 150f;
					timebonus = 110f;
					TimePenalty = 20f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7700);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}

				// Level 12 has a timebonus of 1, which scaling makes about 1.2, and a time of 420,
				// which becomes about 504.
				if(LevelNumber == 12) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 2;
					timeremaining = 420f;
					timebonus = 1f;
					TimePenalty = 10f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 15000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 13 starts at 25 numbers and adds 1, with two fours. Its times scale from
				// 250 and 80 to about 300 and 96.
				if(LevelNumber == 13) 
				{
					NumberOfNumbers = 25;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 2;
					timeremaining = 250f;
					timebonus = 80f;
					TimePenalty = 10f;
					NumberOfRounds = 6;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6500);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 14 has this world's largest time: 800, scaled to about 960, with 45
				// numbers added per step after a start of one.
				if(LevelNumber == 14) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 0;
					timeremaining = 800f;
					timebonus = 120f;
					TimePenalty = 10f;
					NumberOfRounds = 9;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 19000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}
				// In-world index 39 of world 2 raises the caller's world to 3 and sets no stats.
				if(LevelNumber == 39) 
				{
					WorldNumber += 1;
				}
			}
			#endregion
			#region Legends
			else if (WorldNumber == 3) 
			{

				// World 3 (Legends) defines levels 0 to 19 as separate ifs. Level 0 has no
				// adjustment check, so 150 and 100 stand. Its penalty of 1 is the smallest in this
				// world.
				if(LevelNumber == 0) 
				{
					NumberOfNumbers = 6;
					NumberOfNumbersIncrease = 6;
					NumberofFours = 0;
					timeremaining = 150f;
					timebonus = 100f;
					TimePenalty = 1f;
					NumberOfRounds = 10;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 11000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;

				}


				// Levels 1 to 4 of this world replace their times and levels 5 to 19 scale them.
				// Here 160 and 120 become 200 and 140.
				if(LevelNumber == 1) 
				{
					NumberOfNumbers = 8;
					NumberOfNumbersIncrease = 8;
					NumberofFours = 0;
					timeremaining = 160f;
					timebonus = 120f;
					TimePenalty = 15f;
					NumberOfRounds = 8;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 12000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining = 200f;
						timebonus = 140f;
					}

				}


				// Level 2 runs 30 rounds of 2 numbers. The replacement sets 40 and 30 in place of
				// 30 and 25.
				if(LevelNumber == 2) 
				{
					NumberOfNumbers = 2;
					NumberOfNumbersIncrease = 2;
					NumberofFours = 0;
					timeremaining = 30f;
					timebonus = 25f;
					TimePenalty = 15f;
					NumberOfRounds = 30;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7500);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining = 40f;
						timebonus = 30f;
					}

				}

				// Level 3 is the first block in the constructor with ReverseType 4. It pairs tier1
				// with tier6 and replaces 80 and 50 with 100 and 60.
				if(LevelNumber == 3) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 8;
					NumberofFours = 2;
					timeremaining = 80f;
					timebonus = 50f;
					NumberOfRounds = 15;
					TimePenalty = 7;
					IsNumberofNumbersRandom = false;
					ReverseType = 4;
					perfectscore = (int)(Rank3Multiplier * 8000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining = 100f;
						timebonus = 60f;
					}

				}

				// Level 4 keeps ReverseType 4 with a penalty of 45. Its times are replaced by 140
				// and 100.
				if(LevelNumber == 4) 
				{
					NumberOfNumbers = 8;
					NumberOfNumbersIncrease = 8;
					NumberofFours = 0;
					timeremaining = 110f;
					timebonus = 75f;
					TimePenalty = 45f;
					NumberOfRounds = 10;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7800);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining = 140f;
						timebonus = 100f;
					}

				}

				// Level 5 is the first scaled level of this world: 120 and 100 become about 144
				// and 120. The penalty of 50 is not scaled.
				if(LevelNumber == 5) 
				{
					NumberOfNumbers = 8;
					NumberOfNumbersIncrease = 8;
					NumberofFours = 2;
					timeremaining = 120f;
					timebonus = 100f;
					TimePenalty = 50f;
					NumberOfRounds = 10;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 9000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}



				// Level 6 sets NumberOfNumbersIncrease to 0, so the count added per step is zero,
				// and shows three fours with all tiers on. Scaled times come to about 50.4 and
				// 38.4.
				if(LevelNumber == 6) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 0;
					NumberofFours = 3;
					timeremaining = 42f;
					timebonus = 32f;
					TimePenalty = 5f;
					NumberOfRounds = 15;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 2200);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}

				// Level 7 starts at 4 numbers, adds 16 and shows four fours. Scaling turns 260 and
				// 200 into about 312 and 240.
				if(LevelNumber == 7) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 16;
					NumberofFours = 4;
					timeremaining = 260f;
					timebonus = 200f;
					TimePenalty = 15f;
					NumberOfRounds = 13;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 12500);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 8 has a penalty of 70, which equals its base time and stays unscaled while
				// the time becomes about 84.
				if(LevelNumber == 8) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 60f;
					TimePenalty = 70f;
					NumberOfRounds = 5;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 3500);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;

					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 9 starts at 2 numbers and adds 30, using ReverseType 4. Its times scale
				// from 300 and 190 to about 360 and 228.
				if(LevelNumber == 9) 
				{
					NumberOfNumbers = 2;
					NumberOfNumbersIncrease = 30;
					NumberofFours = 0;
					timeremaining = 300f;
					timebonus = 190f;
					TimePenalty = 25f;
					NumberOfRounds = 8;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 8000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 10 runs 22 rounds with one four. Its times scale from 35 and 23 to about
				// 42 and 27.6.
				if(LevelNumber == 10) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 1;
					timeremaining = 35f;
					timebonus = 23f;
					TimePenalty = 20f;
					NumberOfRounds = 22;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6800);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 11 is two rounds of 45 numbers. With timebonus 0, scaling changes only the
				// time, from 1100 to about 1320.
				if(LevelNumber == 11) 
				{
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 0;
					timeremaining = 1100f;
					timebonus = 0f;
					TimePenalty = 30f;
					NumberOfRounds = 2;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}

				// Level 12 starts with 16 numbers and four fours. Its times scale from 210 and 130
				// to about 252 and 156.
				if(LevelNumber == 12) 
				{
					NumberOfNumbers = 16;
					NumberOfNumbersIncrease = 16;
					NumberofFours = 4;
					timeremaining = 210f;
					timebonus = 130f;
					TimePenalty = 30f;
					NumberOfRounds = 5;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 3900);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 13 sets TimePenalty 2000, larger than its scaled starting time of about
				// 1320, with eight fours and ReverseType 4.
				if(LevelNumber == 13) 
				{
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 8;
					timeremaining = 1100f;
					timebonus = 0f;
					TimePenalty = 2000f;
					NumberOfRounds = 2;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 3900);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}

				}


				// Level 14 starts at one number and adds 5 over 20 rounds. Its times scale from 28
				// and 23 to about 33.6 and 27.6.
				if(LevelNumber == 14) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 5;
					NumberofFours = 0;
					timeremaining = 28f;
					timebonus = 23f;
					TimePenalty = 40f;
					NumberOfRounds = 20;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 4800);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}
				}
				// Levels 15 to 19 exist only in this world and in world 10. Level 15 starts at 45
				// numbers and adds 1, and scales 600 and 100 to about 720 and 120.
				if(LevelNumber == 15) 
				{
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 600f;
					timebonus = 100f;
					TimePenalty = 10f;
					NumberOfRounds = 5;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6500);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}
				}
				// Level 16 scales 450 and 350 to about 540 and 420, with 24 numbers and six fours
				// over 4 rounds.
				if(LevelNumber == 16) 
				{
					NumberOfNumbers = 24;
					NumberOfNumbersIncrease = 24;
					NumberofFours = 6;
					timeremaining = 450f;
					timebonus = 350f;
					TimePenalty = 20f;
					NumberOfRounds = 4;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6100);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}
				}
				// Level 17 runs 35 rounds of 2 numbers, the most rounds in this world. Scaled
				// times come to about 24 and 18.
				if(LevelNumber == 17) 
				{
					NumberOfNumbers = 2;
					NumberOfNumbersIncrease = 2;
					NumberofFours = 0;
					timeremaining = 20f;
					timebonus = 15f;
					TimePenalty = 40f;
					NumberOfRounds = 35;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7500);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}
				}
				// Level 18 adds 45 numbers per step from a start of 5, with six fours. Scaling
				// turns 1050 and 100 into about 1260 and 120.
				if(LevelNumber == 18) 
				{
					NumberOfNumbers = 5;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 6;
					timeremaining = 1050f;
					timebonus = 100f;
					TimePenalty = 10f;
					NumberOfRounds = 7;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 21000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}
				}
				// Level 19 is the last defined Legends level, with all six tiers on. Its times
				// scale from 45 and 40 to about 54 and 48.
				if(LevelNumber == 19) 
				{
					NumberOfNumbers = 5;
					NumberOfNumbersIncrease = 5;
					NumberofFours = 0;
					timeremaining = 45f;
					timebonus = 40f;
					TimePenalty = 10f;
					NumberOfRounds = 20;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 19000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
					if (AdjustedDifficulty) {
						timeremaining *= basemultiplier;
						timebonus *= basemultiplier;
					}
				}

				// In-world index 39 of world 3 raises the caller's world to 4.
				if(LevelNumber == 39) 
				{
					WorldNumber += 1;
				}
			}
			#endregion
			#region Nuc Engine

			else if (WorldNumber == 4) 
			{
				// Assigned before any level check, so every world-4 index, including unmatched
				// ones and 39, gets a penalty of 2. None of the blocks below writes TimePenalty.
				TimePenalty = 2f;
				// World 4 defines levels 0 to 6 as an else-if chain. All of them use timeremaining
				// 60 and timebonus 0, and none reads the adjustment switch.
				if (LevelNumber == 0) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 60f;
					timebonus = 0f;
					NumberOfRounds = 1;
					IsNumberofNumbersRandom = false;
					ReverseType = 0;
					perfectscore = 10;
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}
				else if(LevelNumber == 1) 
				{
			
					// Level 1 matches level 0 except for ReverseType 1.
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 60f;
					timebonus = 0f;
					NumberOfRounds = 1;
					IsNumberofNumbersRandom = false;
					ReverseType = 1;
					perfectscore = 10;
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}
				else if(LevelNumber == 2) 
				{
					// Level 2 shows 45 numbers in a single round with tiers 1 to 5 on.
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 0;
					timeremaining = 60f;
					timebonus = 0f;
					NumberOfRounds = 1;
					IsNumberofNumbersRandom = false;
					ReverseType = 0;
					perfectscore = 10;
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;

				}
				else if(LevelNumber == 3) 
				{
					NumberOfNumbers = 20;
					NumberOfNumbersIncrease = 20;
					NumberofFours = 0;
					timeremaining = 60f;
					timebonus = 0f;
					NumberOfRounds = 1;
					IsNumberofNumbersRandom = false;
					ReverseType = 2;
					perfectscore = 10;
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}
				else if(LevelNumber == 4) 
				{
					// Level 4 enables all six tiers with 24 numbers and six fours in one round.
					NumberOfNumbers = 24;
					NumberOfNumbersIncrease = 24;
					NumberofFours = 6;
					timeremaining = 60f;
					timebonus = 0f;
					NumberOfRounds = 1;
					IsNumberofNumbersRandom = false;
					ReverseType = 0;
					perfectscore = 10;
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;

				}

				else if(LevelNumber == 5) 
				{
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 6;
					timeremaining = 60f;
					timebonus = 0f;
					NumberOfRounds = 1;
					IsNumberofNumbersRandom = false;
					ReverseType = 2;
					// Unlike the flat 10 of the other levels in this world, level 5 scales its
					// target: (int)(0.85 * 10) = (int)8.5 = 8.
					perfectscore = (int)(Rank3Multiplier * 10);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}

				else if(LevelNumber == 6) 
				{
					// Level 6 is the only world-4 level with more than one round, running 20
					// rounds of 3 numbers.
					NumberOfNumbers = 3;
					NumberOfNumbersIncrease = 3;
					NumberofFours = 0;
					timeremaining = 60f;
					timebonus = 0f;
					NumberOfRounds = 20;
					IsNumberofNumbersRandom = false;
					ReverseType = 2;
					perfectscore = 10;
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}

			// This check sits after the chain, so it also runs for unmatched indexes. For in-world
			// index 39 it raises the caller's world to 5.
			if(LevelNumber == 39) 
				{
					WorldNumber += 1;
				}
				
			}
			#endregion
			#region SphinxQuest
			else if (WorldNumber == 5) 
			{
				// World 5 (SphinxQuest) defines levels 0 to 9 as separate ifs. It has no
				// adjustment checks and no index-39 step, so a caller at world 5, index 39 keeps
				// its world number and gets default stats. Level 0's target is (int)(0.85 * 10000)
				// = 8500.
				if(LevelNumber == 0)
				{
					NumberOfNumbers = 6;
					NumberOfNumbersIncrease = 6;
					NumberofFours = 0;
					timeremaining = 120f;
					timebonus = 80f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 10000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;

				}


				// Level 1 runs 20 rounds of 4 numbers. Its target is (int)(0.85 * 8200) = 6970.
				if(LevelNumber == 1) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 0;
					timeremaining = 80f;
					timebonus = 50f;
					TimePenalty = 5f;
					NumberOfRounds = 20;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 8200);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;

				}

				// Level 2 starts at 4 numbers and adds 8, with ReverseType 1. Its target is
				// (int)(0.85 * 4500) = 3825.
				if(LevelNumber == 2) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 8;
					NumberofFours = 0;
					timeremaining = 40f;
					timebonus = 35f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 4500);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 3 sets TimePenalty 500, several times its timeremaining of 70, with
				// ReverseType 4.
				if(LevelNumber == 3) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 50f;
					TimePenalty = 500f;
					NumberOfRounds = 10;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 11900);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 4 uses 15 numbers with tiers 1 and 2 over 10 rounds. Its target is
				// (int)(0.85 * 10200) = 8670.
				if(LevelNumber == 4) 
				{
					NumberOfNumbers = 15;
					NumberOfNumbersIncrease = 15;
					NumberofFours = 0;
					timeremaining = 150f;
					timebonus = 90f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 10200);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 5 starts at 20 numbers, adds 10 and shows two fours, with a time of 500
				// and a bonus of 30.
				if(LevelNumber == 5) 
				{
					NumberOfNumbers = 20;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 2;
					timeremaining = 500f;
					timebonus = 30f;
					TimePenalty = 5f;
					NumberOfRounds = 5;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5600);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 6 starts at 45 numbers with all tiers on and a time of 1000, the largest
				// in this world.
				if(LevelNumber == 6) 
				{
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 5;
					NumberofFours = 0;
					timeremaining = 1000f;
					timebonus = 50f;
					TimePenalty = 20f;
					NumberOfRounds = 5;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5900);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}

				// Level 7 starts at one number, adds 45 and shows six fours, with times of 800 and
				// 100.
				if(LevelNumber == 7) 
				{

					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 6;
					timeremaining = 800f;
					timebonus = 100f;
					TimePenalty = 5f;
					NumberOfRounds = 5;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}

				// Level 8 repeats level 4's number counts but turns on all six tiers.
				if(LevelNumber == 8) 
				{
					NumberOfNumbers = 15;
					NumberOfNumbersIncrease = 15;
					NumberofFours = 0;
					timeremaining = 150f;
					timebonus = 80f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5600);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}

				// Level 9 is the last SphinxQuest level: 25 rounds of 2 numbers and two fours,
				// with a penalty of 8.
				if(LevelNumber == 9) 
				{
					NumberOfNumbers = 2;
					NumberOfNumbersIncrease = 2;
					NumberofFours = 2;
					timeremaining = 30f;
					timebonus = 25f;
					TimePenalty = 8f;
					NumberOfRounds = 25;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 3000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}
			}
			#endregion
			#region BetaExam
			// A separate if rather than part of the chain above, so it is tested after whichever
			// world branch ran, against the possibly raised WorldNumber. Worlds 0 to 4 can only
			// raise it to 1 to 5, so this block runs only when the caller passed 10. LevelNumber
			// here is the absolute index minus 400.
			if(WorldNumber == 10)
			{
				// Level 0 multiplies the rank factor by 0, so perfectscore is 0. TimePenalty is
				// not assigned for levels 0 and 1, so it stays 0.
				if(LevelNumber == 0) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 30f;
					timebonus = 30f;
					NumberOfRounds = 10;
					IsNumberofNumbersRandom = false;
					ReverseType = 0;
					perfectscore = (int)(Rank3Multiplier * 0);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				// Level 1 has the same settings as level 0 apart from its target, which is
				// (int)(0.85 * 440) = 374.
				if(LevelNumber == 1) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 30f;
					timebonus = 30f;
					NumberOfRounds = 10;
					IsNumberofNumbersRandom = false;
					ReverseType = 0;
					perfectscore = (int)(Rank3Multiplier * 440);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;

				}
				

				// Level 2 runs 4 numbers over 10 rounds with a penalty of 5. Its target is
				// (int)(0.85 * 3000) = 2550. Level 3 below differs only in ReverseType.
				if(LevelNumber == 2) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 50f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 3000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				if(LevelNumber == 3) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 0;
					timeremaining = 70f;
					timebonus = 50f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 3000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;

				}

				// Level 4 uses 6 numbers with ReverseType 2. Its target is (int)(0.85 * 5500) =
				// 4675.
				if(LevelNumber == 4) 
				{
					NumberOfNumbers = 6;
					NumberOfNumbersIncrease = 6;
					NumberofFours = 0;
					timeremaining = 120f;
					timebonus = 100f;
					TimePenalty = 5f;
					NumberOfRounds = 10;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5500);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				// Level 5 adds one four to 4 numbers with a penalty of 10. Its target is
				// (int)(0.85 * 3500) = 2975.
				if(LevelNumber == 5) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 1;
					timeremaining = 100f;
					timebonus = 40f;
					TimePenalty = 10f;
					NumberOfRounds = 10;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 3500);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				// Level 6 starts at 10 numbers and adds 1. Its time is 230 and its bonus 50.
				if(LevelNumber == 6) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 230f;
					timebonus = 50f;
					TimePenalty = 15f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5100);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}

				// Level 7 runs 30 rounds of a single number with a bonus of 8 and a penalty of 15.
				if(LevelNumber == 7) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 0;
					timeremaining = 20f;
					timebonus = 8f;
					TimePenalty = 15f;
					NumberOfRounds = 30;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 1600);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				// Level 8 runs 30 rounds of 2 numbers. Its target is (int)(0.85 * 5650) =
				// (int)4802.5 = 4802.
				if(LevelNumber == 8) 
				{
					NumberOfNumbers = 2;
					NumberOfNumbersIncrease = 2;
					NumberofFours = 0;
					timeremaining = 30f;
					timebonus = 25f;
					TimePenalty = 15f;
					NumberOfRounds = 30;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5650);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				// Level 9 pairs tier1 with tier6, starting at one number with 8 added and two
				// fours.
				if(LevelNumber == 9) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 8;
					NumberofFours = 2;
					timeremaining = 80f;
					timebonus = 50f;
					NumberOfRounds = 15;
					TimePenalty = 7;
					IsNumberofNumbersRandom = false;
					ReverseType = 0;
					perfectscore = (int)(Rank3Multiplier * 7000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = true;
				}



				// Level 10 starts at 5 numbers and adds 18, with tiers 1 to 5. Its target is
				// (int)(0.85 * 12400) = 10540.
				if(LevelNumber == 10) 
				{
					NumberOfNumbers = 5;
					NumberOfNumbersIncrease = 18;
					NumberofFours = 0;
					timeremaining = 160f;
					timebonus = 120f;
					NumberOfRounds = 10;
					IsNumberofNumbersRandom = false;
					ReverseType = 1;
					perfectscore = (int)(Rank3Multiplier * 12400);
					TimePenalty = 5f;
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}

				// Level 11 uses 10 numbers over 15 rounds with a penalty of 45. Its target is
				// (int)(0.85 * 15000) = 12750.
				if(LevelNumber == 11) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 100f;
					timebonus = 75f;
					TimePenalty = 45f;
					NumberOfRounds = 15;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 15000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				// Level 12 enables tiers 1, 2 and 6, starting at 8 numbers with 13 added and two
				// fours.
				if(LevelNumber == 12) 
				{
					NumberOfNumbers = 8;
					NumberOfNumbersIncrease = 13;
					NumberofFours = 2;
					timeremaining = 160f;
					timebonus = 100f;
					TimePenalty = 10f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 12000);
					tier1active = true;
					tier2active = true;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = true;
				}


				// Level 13 enables tiers 1 to 4 and 6, skipping tier5, with three fours.
				if(LevelNumber == 13) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 15;
					NumberofFours = 3;
					timeremaining = 170f;
					timebonus = 120f;
					TimePenalty = 10f;
					NumberOfRounds = 8;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 12000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = false;
					tier6active = true;
				}


				// Level 14 uses 8 numbers and two fours with only tier1 on and ReverseType 2.
				if(LevelNumber == 14) 
				{
					NumberOfNumbers = 8;
					NumberOfNumbersIncrease = 8;
					NumberofFours = 2;
					timeremaining = 160f;
					timebonus = 100f;
					TimePenalty = 10f;
					NumberOfRounds = 10;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 9000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}


				// Level 15 sets timeremaining, timebonus and TimePenalty all to 400, over 4 rounds
				// of 25 numbers.
				if(LevelNumber == 15) 
				{
					NumberOfNumbers = 25;
					NumberOfNumbersIncrease = 25;
					NumberofFours = 0;
					timeremaining = 400f;
					timebonus = 400f;
					TimePenalty = 400f;
					NumberOfRounds = 4;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 9000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}


				// Level 16 enables all six tiers with 20 numbers and five fours. Its target is
				// (int)(0.85 * 17000) = 14450.
				if(LevelNumber == 16) 
				{
					NumberOfNumbers = 20;
					NumberOfNumbersIncrease = 20;
					NumberofFours = 5;
					timeremaining = 260f;
					timebonus = 180f;
					TimePenalty = 20f;
					NumberOfRounds = 8;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 17000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}


				// Level 17 starts at one number and adds 15, with all tiers on over 15 rounds.
				if(LevelNumber == 17) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 15;
					NumberofFours = 0;
					timeremaining = 150f;
					timebonus = 110f;
					TimePenalty = 20f;
					NumberOfRounds = 15;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 12000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}


				// Level 18 sets the increase to 0 and shows three fours over 25 rounds, with a
				// bonus of 17 and a penalty of 20.
				if(LevelNumber == 18) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 0;
					NumberofFours = 3;
					timeremaining = 20f;
					timebonus = 17f;
					TimePenalty = 20f;
					NumberOfRounds = 25;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 1200);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}


				// Level 19 has one of the largest targets in this world: (int)(0.85 * 24500) =
				// 20825.
				if(LevelNumber == 19) 
				{
					NumberOfNumbers = 16;
					NumberOfNumbersIncrease = 16;
					NumberofFours = 0;
					timeremaining = 100f;
					timebonus = 80f;
					TimePenalty = 20f;
					NumberOfRounds = 14;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 24500);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}
				// Level 20 starts at 4 numbers, adds 16 and shows four fours, with times of 250
				// and 200.
				if(LevelNumber == 20) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 16;
					NumberofFours = 4;
					timeremaining = 250f;
					timebonus = 200f;
					TimePenalty = 35f;
					NumberOfRounds = 13;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 12000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}
				// Level 21 uses 10 numbers with a penalty of 70, larger than its time and bonus of
				// 60.
				if(LevelNumber == 21) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 10;
					NumberofFours = 0;
					timeremaining = 60f;
					timebonus = 60f;
					TimePenalty = 70f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 8000);
					tier1active = true;
					tier2active = false;
					tier3active = false;
					tier4active = false;
					tier5active = false;
					tier6active = false;
				}
				// Level 22 starts at 2 numbers and adds 30, with ReverseType 4. Its target is
				// (int)(0.85 * 17500) = 14875.
				if(LevelNumber == 22) 
				{
					NumberOfNumbers = 2;
					NumberOfNumbersIncrease = 30;
					NumberofFours = 0;
					timeremaining = 320f;
					timebonus = 230f;
					TimePenalty = 25f;
					NumberOfRounds = 15;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 17500);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}
				// Level 23 is the only block outside the rush set that uses ReverseType 3.
				if(LevelNumber == 23) 
				{
					NumberOfNumbers = 4;
					NumberOfNumbersIncrease = 4;
					NumberofFours = 1;
					timeremaining = 40f;
					timebonus = 30f;
					TimePenalty = 20f;
					NumberOfRounds = 22;
					ReverseType = 3;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 9500);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = true;
				}
				// Level 24 is two rounds of 45 numbers with a bonus of 10 and a time of 850.
				if(LevelNumber == 24) 
				{
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 0;
					timeremaining = 850f;
					timebonus = 10f;
					TimePenalty = 30f;
					NumberOfRounds = 2;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 7000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}
				// Level 25 has the largest target in the file: (int)(0.85 * 25000) = 21250.
				if(LevelNumber == 25) 
				{
					NumberOfNumbers = 16;
					NumberOfNumbersIncrease = 16;
					NumberofFours = 4;
					timeremaining = 210f;
					timebonus = 130f;
					TimePenalty = 40f;
					NumberOfRounds = 15;
					ReverseType = 0;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 25000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}

				// Level 26 assigns TimePenalty 0 explicitly and shows eight fours beside 45
				// numbers.
				if(LevelNumber == 26) 
				{
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 8;
					timeremaining = 700f;
					timebonus = 600f;
					TimePenalty = 0f;
					NumberOfRounds = 2;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}
				// Level 27 starts at one number and adds 5 over 20 rounds, with a penalty of 40
				// and ReverseType 4.
				if(LevelNumber == 27) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 5;
					NumberofFours = 0;
					timeremaining = 50f;
					timebonus = 30f;
					TimePenalty = 40f;
					NumberOfRounds = 20;
					ReverseType = 4;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 4800);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}
				// Level 28 has a timebonus of 1 against a time of 450. None of the world 10 blocks
				// reads the adjustment switch.
				if(LevelNumber == 28) 
				{
					NumberOfNumbers = 10;
					NumberOfNumbersIncrease = 1;
					NumberofFours = 2;
					timeremaining = 450f;
					timebonus = 1f;
					TimePenalty = 10f;
					NumberOfRounds = 10;
					ReverseType = 1;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 6500);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}
				// Level 29 uses 45 numbers and six fours over 4 rounds, with times of 650 and 550.
				if(LevelNumber == 29) 
				{
					NumberOfNumbers = 45;
					NumberOfNumbersIncrease = 45;
					NumberofFours = 6;
					timeremaining = 650f;
					timebonus = 550f;
					TimePenalty = 10f;
					NumberOfRounds = 4;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 5900);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}
				// Level 30 is the highest index defined anywhere in the constructor. World 10 has
				// no index-39 step, so its indexes 31 and up match no block and leave every stat
				// at its default.
				if(LevelNumber == 30) 
				{
					NumberOfNumbers = 1;
					NumberOfNumbersIncrease = 30;
					NumberofFours = 0;
					timeremaining = 380f;
					timebonus = 280f;
					TimePenalty = 10f;
					NumberOfRounds = 20;
					ReverseType = 2;
					IsNumberofNumbersRandom = false;
					perfectscore = (int)(Rank3Multiplier * 23000);
					tier1active = true;
					tier2active = true;
					tier3active = true;
					tier4active = true;
					tier5active = true;
					tier6active = false;
				}
			}
			#endregion
		}

	}
}
