/*
 * Builds two per-level lookup tables for the current mode: a flat array of level times and a flat
 * array of mission entries. One method does all the work. It allocates fresh arrays on each call
 * and picks one of two hard-coded entry tables from the ObbenexRush flag. In the larger table the
 * first constructor argument marks a block of 40 slots, so an entry's slot is the block times 40
 * plus its position in the block. The rush table has one block of 40 followed by one long run.
 * Most entry text is looked up through localization while the table is built, not when it is read.
 */
using Microsoft.Xna.Framework;
using ObtaTix.Engine.Localization;

namespace ObtaTix
{
	public partial class Game1 : Game
	{
		/// <summary>
		/// Fills LevelTimes and LevelScores for the current mode. LevelScores is chosen by
		/// ObbenexRush, so this must run after that flag is set and again if it changes. Both
		/// arrays are replaced each time, so references to the old arrays are not updated.
		/// </summary>
		public void SetupMissionData()
		{
			// The length is fixed at 40 whichever branch runs below, so it does not follow the
			// length of LevelScores. Valid indexes here are 0 to 39 in both modes, while
			// LevelScores reaches well past slot 39 in either mode.
			LevelTimes = new float[40];
			// A newly allocated float array is zero-filled, so without this loop every level would
			// read a time of 0 instead of 60. The bound repeats the literal 40 from the
			// allocation. Changing one without the other either leaves trailing zeros or throws
			// IndexOutOfRangeException.
			for (int i = 0; i < 40; i++)
			{
				// Every slot gets the same value, so no level has its own time at this point.
				// After the call, LevelTimes[0] and LevelTimes[39] are both 60.
				LevelTimes[i] = 60;
			}
			
			// Both branches assign a new array literal, and the two have different lengths, so
			// LevelScores.Length depends on the mode. By its own slot markers the rush table has
			// 201 slots, and the default table has 240. Code that walks or indexes LevelScores
			// should take its bound from the array, because a slot that exists in one mode can be
			// out of range in the other. For example, slot 220 exists only in the default table.
			if (ObbenexRush)
			{
				// Slots 0 to 39 carry first argument 0, and every slot from 40 to the end carries
				// 1. Only slots 0 to 9 and 40 to 54 have text; the rest pass null. In filled slots
				// the second value never drops and tops out at 300: slot 0 is 0, slot 1 is 100 and
				// slot 40 is 50. Several slots reuse one StringID, so they show identical text:
				// NurName01 fills slots 0 and 5 to 9, and NurTTName01 fills slots 40 and 50 to 54.
				// Each Localize call runs now, so an entry keeps the text returned at this moment.
				LevelScores = new[]{
					new StructMissionInfo(0, 0, Localize(ObtaTix.Engine.Localization.StringID.NurName01)),	////01
					new StructMissionInfo(0, 100, Localize(ObtaTix.Engine.Localization.StringID.WorldName1)),	
					new StructMissionInfo(0, 150, Localize(ObtaTix.Engine.Localization.StringID.WorldName2)),	
					new StructMissionInfo(0, 150, Localize(ObtaTix.Engine.Localization.StringID.WorldName3)),	
					new StructMissionInfo(0, 200, Localize(ObtaTix.Engine.Localization.StringID.WorldName5)),	
					new StructMissionInfo(0, 200, Localize(ObtaTix.Engine.Localization.StringID.NurName01)),	
					new StructMissionInfo(0, 250, Localize(ObtaTix.Engine.Localization.StringID.NurName01)),	
					new StructMissionInfo(0, 250, Localize(ObtaTix.Engine.Localization.StringID.NurName01)),	
					new StructMissionInfo(0, 300, Localize(ObtaTix.Engine.Localization.StringID.NurName01)),	
					new StructMissionInfo(0, 300, Localize(ObtaTix.Engine.Localization.StringID.NurName01)),	//10
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//15
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//20
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//25
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//30
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//35
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//40
					
					new StructMissionInfo(1, 50, Localize(ObtaTix.Engine.Localization.StringID.NurTTName01)),	//41
					new StructMissionInfo(1, 100, Localize(ObtaTix.Engine.Localization.StringID.NurTTName02)),	
					new StructMissionInfo(1, 150, Localize(ObtaTix.Engine.Localization.StringID.NurTTName03)),	
					new StructMissionInfo(1, 150, Localize(ObtaTix.Engine.Localization.StringID.NurTTName04)),	
					new StructMissionInfo(1, 200, Localize(ObtaTix.Engine.Localization.StringID.NurTTName05)),	//45
					new StructMissionInfo(1, 200, Localize(ObtaTix.Engine.Localization.StringID.NurTTName06)),	
					new StructMissionInfo(1, 200, Localize(ObtaTix.Engine.Localization.StringID.NurTTName07)),	
					new StructMissionInfo(1, 200, Localize(ObtaTix.Engine.Localization.StringID.NurTTName08)),	
					new StructMissionInfo(1, 200, Localize(ObtaTix.Engine.Localization.StringID.NurTTName09)),	
					new StructMissionInfo(1, 250, Localize(ObtaTix.Engine.Localization.StringID.NurTTName10)),	//50
					new StructMissionInfo(1, 250, Localize(ObtaTix.Engine.Localization.StringID.NurTTName01)),	
					new StructMissionInfo(1, 250, Localize(ObtaTix.Engine.Localization.StringID.NurTTName01)),	
					new StructMissionInfo(1, 300, Localize(ObtaTix.Engine.Localization.StringID.NurTTName01)),	
					new StructMissionInfo(1, 300, Localize(ObtaTix.Engine.Localization.StringID.NurTTName01)),	
					new StructMissionInfo(1, 300, Localize(ObtaTix.Engine.Localization.StringID.NurTTName01)),	//55
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//60
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//65
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),
					new StructMissionInfo(1, 0, null),	//70
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//75
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//80
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//85
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//90
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//95
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//100
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//105
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//110
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//115
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//120
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//125
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//130
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//135
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//140
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//145
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//150
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//155
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//160
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//165
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//170
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//175
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//180
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//185
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//190
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//195
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//200
					new StructMissionInfo(1, 0, null),	
				};
			}
			else
			{
				// Six blocks of 40 slots, with the first argument running 0 to 5 in order, so slot
				// = block × 40 + position. For example, "Coconut", the first entry of block 2,
				// sits at slot 80, and "Sentient Computer", the twentieth entry of block 3, sits
				// at slot 139. The filled runs are 10, 15, 15, 20, 11 and 10 slots long, and the
				// rest of each block passes null. Block 4 uses plain literals that bypass GetText.
				// Its first seven slots carry 10 and then 100 six times, and its next four have
				// text but a second value of 0.
				LevelScores = new[]{
					new StructMissionInfo(0, 0, Localization.GetText("Amoeba", (int)StringID.MicroOrganism_Lvl1)),	////01
					new StructMissionInfo(0, 100, Localization.GetText("Plankton", (int)StringID.MicroOrganism_Lvl2)),	
					new StructMissionInfo(0, 150, Localization.GetText("Green Algae", (int)StringID.MicroOrganism_Lvl3)),	
					new StructMissionInfo(0, 150, Localization.GetText("Krill", (int)StringID.MicroOrganism_Lvl4)),	
					new StructMissionInfo(0, 200, Localization.GetText("Penicillin", (int)StringID.MicroOrganism_Lvl5)),	
					new StructMissionInfo(0, 200, Localization.GetText("Yeast", (int)StringID.MicroOrganism_Lvl6)),	
					new StructMissionInfo(0, 250, Localization.GetText("Dust Mite", (int)StringID.MicroOrganism_Lvl7)),	
					new StructMissionInfo(0, 250, Localization.GetText("Bed Bug", (int)StringID.MicroOrganism_Lvl8)),	
					new StructMissionInfo(0, 300, Localization.GetText("N1H1", (int)StringID.MicroOrganism_Lvl9)),	
					new StructMissionInfo(0, 300, Localization.GetText("T-Virus", (int)StringID.MicroOrganism_Lvl10)),	//10
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//15
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//20
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//25
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//30
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//35
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	
					new StructMissionInfo(0, 0, null),	//40
					
					new StructMissionInfo(1, 50, Localization.GetText("Sea Sponge", (int)StringID.Ocean_Lvl1)),	//41
					new StructMissionInfo(1, 100, Localization.GetText("Coral", (int)StringID.Ocean_Lvl2)),	
					new StructMissionInfo(1, 150, Localization.GetText("Sea Cucumber", (int)StringID.Ocean_Lvl3)),	
					new StructMissionInfo(1, 150, Localization.GetText("Jellyfish", (int)StringID.Ocean_Lvl4)),	
					new StructMissionInfo(1, 200, Localization.GetText("Octopus", (int)StringID.Ocean_Lvl5)),	//45
					new StructMissionInfo(1, 200, Localization.GetText("Turtle", (int)StringID.Ocean_Lvl6)),	
					new StructMissionInfo(1, 200, Localization.GetText("Catfish", (int)StringID.Ocean_Lvl7)),	
					new StructMissionInfo(1, 200, Localization.GetText("Dogfish", (int)StringID.Ocean_Lvl8)),	
					new StructMissionInfo(1, 200, Localization.GetText("Crab", (int)StringID.Ocean_Lvl9)),	
					new StructMissionInfo(1, 250, Localization.GetText("Giant Crab", (int)StringID.Ocean_Lvl10)),	//50
					new StructMissionInfo(1, 250, Localization.GetText("Flying Fish", (int)StringID.Ocean_Lvl11)),	
					new StructMissionInfo(1, 250, Localization.GetText("Shark", (int)StringID.Ocean_Lvl12)),	
					new StructMissionInfo(1, 300, Localization.GetText("Whale", (int)StringID.Ocean_Lvl13)),	
					new StructMissionInfo(1, 300, Localization.GetText("Whale Shark", (int)StringID.Ocean_Lvl14)),	
					new StructMissionInfo(1, 300, Localization.GetText("Dolphin", (int)StringID.Ocean_Lvl15)),	//55
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//60
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//65
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//70
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//75
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	
					new StructMissionInfo(1, 0, null),	//80
					
					new StructMissionInfo(2, 50, Localization.GetText("Coconut", (int)StringID.Land_Lvl1)),	//81
					new StructMissionInfo(2, 50, Localization.GetText("Cactus", (int)StringID.Land_Lvl2)),	
					new StructMissionInfo(2, 100, Localization.GetText("Fiddler Crab", (int)StringID.Land_Lvl3)),	
					new StructMissionInfo(2, 100, Localization.GetText("Mud Skipper", (int)StringID.Land_Lvl4)),	
					new StructMissionInfo(2, 150, Localization.GetText("Egg", (int)StringID.Land_Lvl5)),	
					new StructMissionInfo(2, 150, Localization.GetText("Chicken", (int)StringID.Land_Lvl6)),	
					new StructMissionInfo(2, 200, Localization.GetText("Rice", (int)StringID.Land_Lvl7)),	
					new StructMissionInfo(2, 200, Localization.GetText("Penguin", (int)StringID.Land_Lvl8)),	
					new StructMissionInfo(2, 250, Localization.GetText("Capybara", (int)StringID.Land_Lvl9)),	
					new StructMissionInfo(2, 250, Localization.GetText("Flamingo", (int)StringID.Land_Lvl10)),	
					new StructMissionInfo(2, 250, Localization.GetText("Durian", (int)StringID.Land_Lvl11)),	
					new StructMissionInfo(2, 300, Localization.GetText("Kitten", (int)StringID.Land_Lvl12)),	
					new StructMissionInfo(2, 300, Localization.GetText("Tiger", (int)StringID.Land_Lvl13)),	
					new StructMissionInfo(2, 300, Localization.GetText("Cube Watermelon", (int)StringID.Land_Lvl14)),	
					new StructMissionInfo(2, 300, Localization.GetText("Sloth", (int)StringID.Land_Lvl15)),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	//100
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	//110
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	
					new StructMissionInfo(2, 0, null),	//120
					
					new StructMissionInfo(3, 50, Localization.GetText("Monkey", (int)StringID.ComplexLife_Lvl1)),	
					new StructMissionInfo(3, 50, Localization.GetText("Human", (int)StringID.ComplexLife_Lvl2)),	
					new StructMissionInfo(3, 100, Localization.GetText("Pig", (int)StringID.ComplexLife_Lvl3)),	
					new StructMissionInfo(3, 100, Localization.GetText("Banyan Tree", (int)StringID.ComplexLife_Lvl4)),
					new StructMissionInfo(3, 100, Localization.GetText("Wagyu", (int)StringID.ComplexLife_Lvl5)),
					new StructMissionInfo(3, 150, Localization.GetText("Monkey Astronaut", (int)StringID.ComplexLife_Lvl6)),	
					new StructMissionInfo(3, 150, Localization.GetText("Vampire", (int)StringID.ComplexLife_Lvl7)),	
					new StructMissionInfo(3, 150, Localization.GetText("Vampire Hunter", (int)StringID.ComplexLife_Lvl8)),	
					new StructMissionInfo(3, 200, Localization.GetText("Bigfoot", (int)StringID.ComplexLife_Lvl9)),	
					new StructMissionInfo(3, 200, Localization.GetText("LochNess monster", (int)StringID.ComplexLife_Lvl10)),	
					new StructMissionInfo(3, 200, Localization.GetText("Mermaid", (int)StringID.ComplexLife_Lvl11)),	
					new StructMissionInfo(3, 200, Localization.GetText("Honest Politician", (int)StringID.ComplexLife_Lvl12)),	
					new StructMissionInfo(3, 250, Localization.GetText("Zombie", (int)StringID.ComplexLife_Lvl13)),	
					new StructMissionInfo(3, 250, Localization.GetText("Ninja Terrapin", (int)StringID.ComplexLife_Lvl14)),	
					new StructMissionInfo(3, 250, Localization.GetText("Darwin", (int)StringID.ComplexLife_Lvl15)),	
					new StructMissionInfo(3, 300, Localization.GetText("Merlion", (int)StringID.ComplexLife_Lvl16)),	
					new StructMissionInfo(3, 300, Localization.GetText("Giant Spiders", (int)StringID.ComplexLife_Lvl17)),	
					new StructMissionInfo(3, 300, Localization.GetText("Immortality", (int)StringID.ComplexLife_Lvl18)),	
					new StructMissionInfo(3, 300, Localization.GetText("Killer robots", (int)StringID.ComplexLife_Lvl19)),	
					new StructMissionInfo(3, 300, Localization.GetText("Sentient Computer", (int)StringID.ComplexLife_Lvl20)),	//140
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	//150
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	
					new StructMissionInfo(3, 0, null),	//160
					
					new StructMissionInfo(4, 10, "ichi"),	//161
					new StructMissionInfo(4, 100, "ni"),	
					new StructMissionInfo(4, 100, "san"),	
					new StructMissionInfo(4, 100, "shi"),	
					new StructMissionInfo(4, 100, "go"),	
					new StructMissionInfo(4, 100, "roku"),	
					new StructMissionInfo(4, 100, "Space Lift Danger Panic!"),	
					new StructMissionInfo(4, 0, "hachi"),	
					new StructMissionInfo(4, 0, "kyû"),	
					new StructMissionInfo(4, 0, "jû"),	//170
					new StructMissionInfo(4, 0, "hyaku"),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	//180
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	//190
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	
					new StructMissionInfo(4, 0, null),	//200
					
					new StructMissionInfo(5, 50, Localization.GetText("The Big Bang", (int)StringID.Universe_Lvl1)),	//201
					new StructMissionInfo(5, 50, Localization.GetText("Theia", (int)StringID.Universe_Lvl2)),	//202
					new StructMissionInfo(5, 150, Localization.GetText("The Moon", (int)StringID.Universe_Lvl3)),
					new StructMissionInfo(5, 150, Localization.GetText("Earth", (int)StringID.Universe_Lvl4)),
					new StructMissionInfo(5, 150, Localization.GetText("The Sun", (int)StringID.Universe_Lvl5)),	
					new StructMissionInfo(5, 200, Localization.GetText("Saturn", (int)StringID.Universe_Lvl6)),	//206
					new StructMissionInfo(5, 200, Localization.GetText("The Solar System", (int)StringID.Universe_Lvl7)),	//207
					new StructMissionInfo(5, 250, Localization.GetText("The Galaxy", (int)StringID.Universe_Lvl8)),	//208
					new StructMissionInfo(5, 250, Localization.GetText("The Metaverse", (int)StringID.Universe_Lvl9)),	//209
					new StructMissionInfo(5, 300, Localization.GetText("Infinity", (int)StringID.Universe_Lvl10)),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	//220
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	//230
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	
					new StructMissionInfo(5, 0, null),	//240
					
				};
			}
		}
	}
}
