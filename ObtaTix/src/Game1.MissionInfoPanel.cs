/*
 * Draws the mission-info panel of the level-select menu for one frame, as part of Game1. Two fade
 * values come from the menu zoom, the freeze zoom and the knowledge-purchase fade, and a
 * horizontal offset slides every element along with the menu. The panel always shows the knowledge
 * total and either the world time (world 4) or the combined score, plus an optional leaderboard
 * button. When a mission is selected it adds the lock state or the play button, a rank,
 * difficulty, best-time or best-score line, a shop or leaderboard button, and arrows for the
 * neighbouring missions. Each label comes from Localization.GetText (default text plus id) or from
 * Localize(StringID), chosen by FlagSettings.Platform_UsingLocalizedText. The statements here only
 * set locals; everything else is read from Game1 fields.
 */
using ObtaTix.Engine;
using ObtaTix.Engine.Localization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

namespace ObtaTix
{
	public partial class Game1 : Game
	{

		/// <summary>
		/// Draws into three batches (blendbatch, PointBlendBatch and pointSpritebatchbopLayer), so
		/// each element lands on the layer of the batch it is given. Positions go through
		/// Reposition and sizes through Rescale, so the numbers below are in the menu's base layout
		/// units.
		/// </summary>
		public void drawMissionInfo()
		{
			// When BypassMissionInfo is set, nothing at all is drawn.
			if (!BypassMissionInfo)
			{
				float MissionInfoAlpha = MenuAlpha * (2 - FreezeZoom) * KnowldgePurchaseAlpha;
				// Maps MenuZoom.X from the range 1..20 onto 0..1; for example, MenuZoom.X = 10.5
				// gives 9.5 / 19 = 0.5. The clamp keeps zooms outside that range from over- or
				// under-fading.
				float tempzoom = (MenuZoom.X - 1) / 19f;
				tempzoom = MathHelper.Clamp(tempzoom, 0, 1);
				// The factor (2 - FreezeZoom) is 1 at FreezeZoom 1 and 0 at FreezeZoom 2. Zoom
				// 10.5 with FreezeZoom 1.5 therefore gives 0.5 * 0.5 = 0.25.
				tempzoom *= (-FreezeZoom + 2);
				// This final value also includes KnowldgePurchaseAlpha and fades the mission
				// details. The coin and the knowledge line use tempzoom alone, so they stay
				// visible while that purchase fade is low.
				MissionInfoAlpha = tempzoom * KnowldgePurchaseAlpha;

				// Slides the panel by the gap between the menu origin and the return-from-perks
				// position; origin 500 and return 300 shift everything right by 200. The offset is
				// zeroed while the target zoom is 1, or while zooming toward 20 but not yet there.
				float XOffset = MenuOrigin.X - ReturnFromPerksMenuX;
				if (MenuTargetZoom.X == 1 || (MenuTargetZoom.X == 20 && MenuZoom.X != 20))
				{
					XOffset = 0;
				}

				// Coin icon beside the knowledge line, scaled 1.2 times CoinScaleMultiplier.
				blendbatch.Draw(NumericTileSheet, Reposition(new Vector2(18 + XOffset, 72)), CoinRectangle, new Color(1f, 1f, 1f) * tempzoom, 0f, new Vector2(0), Rescale(1.2f * CoinScaleMultiplier), SpriteEffects.None, 0f);
				// With a nonzero gain, the line shows the old total plus the change.
				// TotalKnowledge 120 with Knowledgeearned 20 reads "100 + 20". A loss of -15 with
				// total 85 reads "100 -15", because the space-only separator lets the number's own
				// minus sign show. The (int) casts truncate any fraction toward zero.
				if (Knowledgeearned != 0)
				{
					string PlusSymbol = " + ";
					if (Knowledgeearned < 0)
					{
						PlusSymbol = " ";
					}

					// The same localized-or-legacy split repeats for every label below; the first
					// argument of GetText is the default text passed with the string id.
					if (FlagSettings.Platform_UsingLocalizedText)
					{
						DrawTextWithDropShadow(Localization.GetText("Knowledge: ", (int)StringID.GameInfo_Knowledge) + (TotalKnowledge - (int)Knowledgeearned) + PlusSymbol + ((int)Knowledgeearned), Rescale(1f), Reposition(new Vector2(30 + XOffset, 70)), Color.White, .8f * tempzoom, NewFont, PointBlendBatch, ScreenResolution);
					}
					else
					{
						DrawTextWithDropShadow(Localize(StringID.Knowledge) + (TotalKnowledge - (int)Knowledgeearned) + PlusSymbol + ((int)Knowledgeearned), Rescale(1f), Reposition(new Vector2(30 + XOffset, 70)), Color.White, .8f * tempzoom, NewFont, PointBlendBatch, ScreenResolution);
					}
				}
				else
				{
					if (FlagSettings.Platform_UsingLocalizedText)
					{
						DrawTextWithDropShadow(Localization.GetText("Knowledge: ", (int)StringID.GameInfo_Knowledge) + (TotalKnowledge), Rescale(1f), Reposition(new Vector2(30 + XOffset, 70)), Color.White, .8f * tempzoom, NewFont, PointBlendBatch, ScreenResolution);
					}
					else
					{
						DrawTextWithDropShadow(Localize(StringID.Knowledge) + (TotalKnowledge), Rescale(1f), Reposition(new Vector2(30 + XOffset, 70)), Color.White, .8f * tempzoom, NewFont, PointBlendBatch, ScreenResolution);
					}
				}
				// World 4 shows the accumulated world time; every other world shows the combined
				// score of that world. The out flag from GetWorldTime is not used here.
				if (CurrentWorld == 4)
				{
					bool Byref;
					if (FlagSettings.Platform_UsingLocalizedText)
					{
						DrawTextWithDropShadow(Localization.GetText("Total Time: ", (int)StringID.GameInfo_TotalTime) + GetWorldTime(out Byref), Rescale(1f), Reposition(new Vector2(20 + XOffset, 82)), Color.White, .8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
					}
					else
					{
						DrawTextWithDropShadow(Localize(StringID.TotalTime) + GetWorldTime(out Byref), Rescale(1f), Reposition(new Vector2(20 + XOffset, 82)), Color.White, .8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
					}
				}
				else if (CurrentWorld != 4)
				{
					if (FlagSettings.Platform_UsingLocalizedText)
					{
						DrawTextWithDropShadow(Localization.GetText("Combined Score: ", (int)StringID.GameInfo_CombinedScore) + GetWorldScore(CurrentWorld), Rescale(1f), Reposition(new Vector2(20 + XOffset, 82)), Color.White, .8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
					}
					else
					{
						DrawTextWithDropShadow(Localize(StringID.CombinedScore) + GetWorldScore(CurrentWorld), Rescale(1f), Reposition(new Vector2(20 + XOffset, 82)), Color.White, .8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
					}
				}
				// The local is set to true and never changed, so the icon is drawn whenever
				// leaderboards are enabled.
				bool LeaderboardsRectangle = true;

				if (Platform_LeaderboardsEnabled)
				{ 
					// Stretches the 2x2 white tile into a button bar. The origin (0, 1) is the
					// middle row of the tile, so the bar is centred vertically on y = 110.
					PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(20 + XOffset, 110)),
					WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(25, 12)), SpriteEffects.None, 0f); 
				
					// Leaderboard icon taken from the 32x32 tile at (544, 544); the origin (0, 16)
					// centres it vertically on the bar.
					if(LeaderboardsRectangle) { PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(20 + XOffset, 110.5f)),
					new Rectangle(544, 544, 32, 32), new Color(255, 255, 255) * MissionInfoAlpha, 0, new Vector2(0, 16), Reposition(new Vector2(1.5f, 1.5f)), SpriteEffects.None, 0f); }
				}

				// A negative SelectedMission skips all the mission details, the back button and
				// the arrows.
				if (SelectedMission >= 0)        // Draw Mission Info if There is a Selected Mission
				{
					int LevelsToUnlock = 0;
					bool CheckForUnlocks = true;
					bool KnowledgeUnlock = false;
					// CheckLockedLevel receives the three locals by ref and sees the starting
					// values 0, true and false. CheckForUnlocks and KnowledgeUnlock then choose
					// which lock branch is drawn.
					CheckLockedLevel(CurrentWorld, SelectedMission, ref LevelsToUnlock, ref CheckForUnlocks, ref KnowledgeUnlock);

					DrawWorldName(XOffset, MissionInfoAlpha);
					DrawBackButton(XOffset, MissionInfoAlpha);

					if (DebugMode)
					{
						// Debug-only readout. The loop matches on ActiveLevel and CurrentWorld,
						// the last matching entry wins, and 0 is shown when nothing matches.
						int DebugEffectiveScore = 0;
						foreach (LevelStats logselect in levelstats)
						{
							if (logselect.Level == ActiveLevel && logselect.World == CurrentWorld)
							{
								DebugEffectiveScore = logselect.perfectscore;
							}
						}

						// LevelScores is one flat array in which each world owns a block of 40
						// slots; world 2, mission 5 is index 2 * 40 + 5 = 85.
						DrawJustifiedText("DEBUG SCORE: " + LevelScores[CurrentWorld * 40 + SelectedMission].Score, Rescale(1f), Reposition(new Vector2(400 + XOffset, 400)), Color.White, 1f, NewFont, blendbatch, ScreenResolution);
						DrawJustifiedText("DEBUG PERFECT SCORE: " + DebugEffectiveScore + "", Rescale(1f), Reposition(new Vector2(400 + XOffset, 430)), Color.White, 1f, NewFont, blendbatch, ScreenResolution);
					}

					// Play-button background: a dark shadow bar, then the button colour inset 5
					// units and 5 units shorter, both centred on y = 263. In French the pair
					// starts further left and is wider (136/130 instead of 122/116.5).
					if (language == Language.French)
					{
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(515 + XOffset, 263)), WhitePixel2x2Rectangle, new Color(30, 30, 30) * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(136, 23)), SpriteEffects.None, 0f);
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(520 + XOffset, 263)), WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(130, 18)), SpriteEffects.None, 0f);
					}
					else
					{
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(543 + XOffset, 263)), WhitePixel2x2Rectangle, new Color(30, 30, 30) * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(122, 23)), SpriteEffects.None, 0f);
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(548 + XOffset, 263)), WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(116.5f, 18)), SpriteEffects.None, 0f);
					}

					// True means the mission is still locked. The branch shows either the Obbenex
					// Rush requirement, how to unlock it, or its knowledge cost.
					if (CheckForUnlocks)
					{
						// Dark strip behind the two-line lock message at y = 70 and 82.
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(543 + XOffset, 81.5f)), WhitePixel2x2Rectangle, new Color(30, 30, 30) * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(122.5f, 15)), SpriteEffects.None, 0f);
						// Obbenex Rush lock: a red tint over the strip on the bop layer, the
						// number of levels available and EvolutionLevel as two lines, and NuRS24
						// in grey on the play button.
						if (ObbenexRush == true) { 
							
							float fontscale = 1f;
							int AvailableLevels = GetLevelsForUnocks(CurrentWorld, ActiveLevel);
							pointSpritebatchbopLayer.Draw(NumericTileSheet, Reposition(new Vector2(543 + XOffset, 81.5f)), WhitePixel2x2Rectangle, new Color(100, 30, 30) * 0.4f * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(122.5f, 15)), SpriteEffects.None, 0f);
							DrawTextWithDropShadow(Localize(StringID.NuRS22) + "" + AvailableLevels, Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 1f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							DrawTextWithDropShadow(Localize(StringID.NuRS21) + "" + EvolutionLevel, Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 70)), new Color(255, 100, 100), 0.8f * MissionInfoAlpha, NewFont, pointSpritebatchbopLayer, ScreenResolution);
							if (CheckForUnlocks) { DrawVerticalCentredTextWithDropShadow(Localize(StringID.NuRS24), Rescale(3.5f), Reposition(new Vector2(550 + XOffset, 263)), Color.Gray, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution); }
						}
						else if (!KnowledgeUnlock)
						{
							float fontscale = 1f;
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								// Splits the localized text at '~' into the two message lines. If
								// the list comes back with fewer than two entries, brokenText[1]
								// throws.
								List<String> brokenText = BreakTextByTilde.getStringBrokeByTilde(Localization.GetText("Complete previous stage~or use $K to unlock.", (int)StringID.GameInfo_LevelUnlocking));
								string firstPart = brokenText[0];
								string secondPart = brokenText[1];
								// French gets a smaller scale (0.75 here, 0.7 on the legacy path)
								// so the longer lines fit the strip.
								if (language == Language.French)
								{
									fontscale = .75f;
								}
								DrawTextWithDropShadow(firstPart, Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								DrawTextWithDropShadow(secondPart, Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
							else
							{
								if (language == Language.French)
								{
									fontscale = .7f;
								}
								DrawTextWithDropShadow(Localize(StringID.Fg15), Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, blendbatch, ScreenResolution);
								DrawTextWithDropShadow(Localize(StringID.Fg16), Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 0.8f * MissionInfoAlpha, NewFont, blendbatch, ScreenResolution);
							}
							{
								// The unlock label is drawn in black at scale 3.5 on the bop
								// layer, shrunk to 1.8 in French.
								fontscale = 3.5f;
								if (language == Language.French)
								{
									fontscale = 1.8f;
								}
								if (FlagSettings.Platform_UsingLocalizedText)
								{
									DrawVerticalCentredTextWithDropShadow(Localization.GetText("Unlock", (int)StringID.Button_Unlock), Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 263)), Color.Black, 0.8f * MissionInfoAlpha, NewFont, pointSpritebatchbopLayer, ScreenResolution);
								}
								else
								{
									DrawVerticalCentredTextWithDropShadow(Localize(StringID.MissionInfoUnlock), Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 263)), Color.Black, 0.8f * MissionInfoAlpha, NewFont, pointSpritebatchbopLayer, ScreenResolution);
								}
							}
						}
						else
						{
							// Knowledge-cost lock: the cost heading, then the required knowledge
							// from this mission's LevelScores slot followed by "to unlock", with
							// PLAY and the NEW tag on the button.
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								DrawTextWithDropShadow(Localization.GetText("Knowledge Cost: ", (int)StringID.GameInfo_KCost) + "   ", Rescale(1f), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, blendbatch, ScreenResolution); // Text Kcost Unlock
								DrawTextWithDropShadow(LevelScores[CurrentWorld * 40 + SelectedMission].RequiredKnowledgeToUnlock + Localization.GetText(" To Unlock", (int)StringID.GameInfo_ToUnlock), Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 0.8f * MissionInfoAlpha, NewFont, blendbatch, ScreenResolution); // Text to Unlock

								DrawVerticalCentredTextWithDropShadow(Localization.GetText("PLAY", (int)StringID.Button_Play), Rescale(3f, false), Reposition(new Vector2(550 + XOffset, 263)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								// The NEW tag takes its colour from zygotes[0], so the zygotes
								// collection must have at least one entry here; the same holds for
								// the other NEW tags and the difficulty colours below.
								DrawVerticalCentredTextWithDropShadow(Localization.GetText("NEW", (int)StringID.Level_NewNotify), Rescale(1f), Reposition(new Vector2(700 + XOffset, 263)), zygotes[0].NewColourObj.GetColour(), 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);// NEW text
							}
							else
							{
								DrawTextWithDropShadow(Localize(StringID.MissionInfoKCost) + "   ", Rescale(1f), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, blendbatch, ScreenResolution); // Text Kcost Unlock
								DrawTextWithDropShadow(LevelScores[CurrentWorld * 40 + SelectedMission].RequiredKnowledgeToUnlock + Localize(StringID.MissionInfoToUnloc), Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 0.8f * MissionInfoAlpha, NewFont, blendbatch, ScreenResolution); // Text to Unlock

								DrawVerticalCentredTextWithDropShadow(Localize(StringID.MissionInfoPlay), Rescale(3f, false), Reposition(new Vector2(550 + XOffset, 263)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								DrawVerticalCentredTextWithDropShadow(Localize(StringID.Fg04), Rescale(1f), Reposition(new Vector2(700 + XOffset, 263)), zygotes[0].NewColourObj.GetColour(), 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);// NEW text
							}
						}

					}
					else
					{                                                                                                                                           // CheckLevels unlock
						// Unlocked missions get a taller dark box (42.5 high, centred at 87.5)
						// that covers the two info lines and the shop button.
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(543 + XOffset, 87.5f)), WhitePixel2x2Rectangle, new Color(30, 30, 30) * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(122.5f, 42.5f)), SpriteEffects.None, 0f);

						//Level has never been played before
						if (LevelScores[CurrentWorld * 40 + SelectedMission].Score == 0)
						{
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								//Text for Play and new
								if (language == Language.French)
								{
									DrawVerticalCentredTextWithDropShadow(Localization.GetText("PLAY", (int)StringID.Button_Play), Rescale(3f, false), Reposition(new Vector2(520 + XOffset, 263)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
									DrawVerticalCentredTextWithDropShadow(Localization.GetText("NEW", (int)StringID.Level_NewNotify), Rescale(1f), Reposition(new Vector2(706 + XOffset, 263)), zygotes[0].NewColourObj.GetColour(), 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								}
								else
								{
									DrawVerticalCentredTextWithDropShadow(Localization.GetText("PLAY", (int)StringID.Button_Play), Rescale(3f, false), Reposition(new Vector2(550 + XOffset, 263)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
									DrawVerticalCentredTextWithDropShadow(Localization.GetText("NEW", (int)StringID.Level_NewNotify), Rescale(1f), Reposition(new Vector2(700 + XOffset, 263)), zygotes[0].NewColourObj.GetColour(), 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								}
							}
							else
							{
								DrawVerticalCentredTextWithDropShadow(Localize(StringID.MissionInfoPlay), Rescale(3f, false), Reposition(new Vector2(550 + XOffset, 263)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								if (language == Language.French)
								{
									// On the legacy French path, NEW moves to x = 725 at scale 0.7
									// instead.
									DrawVerticalCentredTextWithDropShadow(Localize(StringID.Fg04), Rescale(0.7f), Reposition(new Vector2(725 + XOffset, 263)), zygotes[0].NewColourObj.GetColour(), 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);// NEW text
								}
								else
								{
									DrawVerticalCentredTextWithDropShadow(Localize(StringID.Fg04), Rescale(1f), Reposition(new Vector2(700 + XOffset, 263)), zygotes[0].NewColourObj.GetColour(), 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);// NEW text
								}
							}
						}
						else
						{
							// Missions already played get the play label with a trailing hyphen
							// and no NEW tag.
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								DrawVerticalCentredTextWithDropShadow(Localization.GetText("PLAY", (int)StringID.Button_Play) + "-", Rescale(3f, false), Reposition(new Vector2(550 + XOffset, 263)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
							else
							{
								DrawVerticalCentredTextWithDropShadow(Localize(StringID.MissionInfoPlay) + "-", Rescale(3f, false), Reposition(new Vector2(550 + XOffset, 263)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
						}

						// Obbenex Rush heading
						if (ObbenexRush == true)
						{
							// The result is capped at 1 by Math.Min, so the Obbenex heading can
							// only shrink, never grow past normal size.
							float fontscale = MathStuff.GetFontRescaleToMaxLength("CUBE WATERMELONNNNNNNNNN", NewFont, (Localize(StringID.NuRS21) + "" + EvolutionLevel).ToUpper());
							fontscale = Math.Min(1, fontscale);
							DrawTextWithDropShadow(Localize(StringID.NuRS21) + "" + EvolutionLevel, Rescale(fontscale), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
						}
						else if (LevelScores[CurrentWorld * 40 + SelectedMission].Score == 0 && CurrentWorld != 4) // difficulty
						{
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								DrawTextWithDropShadow(Localization.GetText("DIFFICULTY:", (int)StringID.GameInfo_Difficulty), Rescale(1f), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
							else
							{
								DrawTextWithDropShadow(Localize(StringID.Fg11), Rescale(1f), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
						}
						else if (!TimeAttack)
						{
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								DrawTextWithDropShadow(Localization.GetText("Current Rank: ", (int)StringID.GameInfo_CurrentRank) + GetRank(CurrentWorld, SelectedMission, 0, false), Rescale(1f), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
							else
							{
								DrawTextWithDropShadow(Localize(StringID.MissionInfoCurrentRank) + GetRank(CurrentWorld, SelectedMission, 0, false), Rescale(1f), Reposition(new Vector2(550 + XOffset, 70)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
						}
						// The second line (y = 82) shows the best time in TimeAttack, otherwise
						// the difficulty name for an unplayed mission, otherwise the best score.
						if (TimeAttack)
						{
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								// LevelTimes is indexed by SelectedMission alone, without the
								// world-block offset used for LevelScores.
								DrawTextWithDropShadow(Localization.GetText("Best Time: ", (int)StringID.GameInfo_BestTime) + LevelTimes[SelectedMission], Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
							else
							{
								DrawTextWithDropShadow(Localize(StringID.MissionInfoBestTime) + LevelTimes[SelectedMission], Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
						}
						else if (LevelScores[CurrentWorld * 40 + SelectedMission].Score == 0)
						{               // difficulty
							// Tints a copy of the NEW colour (Color is a struct, so zygotes[0] is
							// not changed). Difficulty 0 sets red equal to blue. Difficulty 1
							// moves green halfway from blue toward 255: blue 100 gives 255 - 155/2
							// = 255 - 77 = 178. Any other value sets green equal to blue.
							int Diff = GetDifficulty();
							Color Scolors = zygotes[0].NewColourObj.GetColour();
							if (Diff == 0)
							{
								Scolors.R = Scolors.B;
								if (FlagSettings.Platform_UsingLocalizedText)
								{
									DrawTextWithDropShadow(Localization.GetText("Normal", (int)StringID.Difficulty_Normal), Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Scolors, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								}
								else
								{
									DrawTextWithDropShadow(Localize(StringID.Fg12), Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Scolors, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								}
							}
							else if (Diff == 1)
							{
								Scolors.G = (byte)(255 - ((255 - Scolors.B) / 2));
								if (FlagSettings.Platform_UsingLocalizedText)
								{
									DrawTextWithDropShadow(Localization.GetText("Hard", (int)StringID.Difficulty_Hard), Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Scolors, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								}
								else
								{
									DrawTextWithDropShadow(Localize(StringID.Fg13), Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Scolors, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								}
							}
							else
							{
								Scolors.G = Scolors.B;
								if (FlagSettings.Platform_UsingLocalizedText)
								{
									DrawTextWithDropShadow(Localization.GetText("Unyielding", (int)StringID.Difficulty_Unyielding), Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Scolors, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								}
								else
								{
									DrawTextWithDropShadow(Localize(StringID.Fg14), Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Scolors, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								}
							}
						}
						else
						{
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								DrawTextWithDropShadow(Localization.GetText("Best Score: ", (int)StringID.GameInfo_BestScore) + LevelScores[CurrentWorld * 40 + SelectedMission].Score, Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
							else
							{
								DrawTextWithDropShadow("" + Localize(StringID.MissionInfoBestScore) + LevelScores[CurrentWorld * 40 + SelectedMission].Score, Rescale(1f), Reposition(new Vector2(550 + XOffset, 82)), Color.White, 0.8f * MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
							}
						}

						// The mission name is drawn only for unlocked missions.
						DrawMissionName(XOffset, MissionInfoAlpha);

						// Outside world 4 a shop button is drawn: the bar is 45 wide, widened in
						// French to 78.5 on the localized path and 85 on the legacy path.
						if (CurrentWorld != 4)
						{
							if (FlagSettings.Platform_UsingLocalizedText)
							{
								if (language == Language.French)
								{
									DrawVerticalCentredTextWithDropShadow(Localization.GetText("SHOP", (int)StringID.Button_Shop), Rescale(2f), Reposition(new Vector2(550 + XOffset, 112)), Color.White, MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
									PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(548 + XOffset, 112)), WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(78.50f, 14)), SpriteEffects.None, 0f);
								}
								else
								{
									DrawVerticalCentredTextWithDropShadow(Localization.GetText("SHOP", (int)StringID.Button_Shop), Rescale(2f), Reposition(new Vector2(550 + XOffset, 112)), Color.White, MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
									PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(548 + XOffset, 112)), WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(45f, 14)), SpriteEffects.None, 0f);
								}
							}
							else
							{
								if (language == Language.French)
								{
									DrawVerticalCentredTextWithDropShadow(Localize(StringID.MissionInfoShop), Rescale(2f), Reposition(new Vector2(550 + XOffset, 112)), Color.White, MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
									PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(548 + XOffset, 112)), WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(85f, 14)), SpriteEffects.None, 0f);
								}
								else
								{
									DrawVerticalCentredTextWithDropShadow(Localize(StringID.MissionInfoShop), Rescale(2f), Reposition(new Vector2(550 + XOffset, 112)), Color.White, MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
									PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(548 + XOffset, 112)), WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(45f, 14)), SpriteEffects.None, 0f);
								}
							}
						}
						else
						{
							// 'disable' leaderboard button for obbenex
							if (FlagSettings.PlatformIsSwitch)
							{
								// On Switch only the bar is drawn, with no label.
								PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(548 + XOffset, 112)), WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(117.5f, 14)), SpriteEffects.None, 0f);
							}
							else
							{
								DrawVerticalCentredTextWithDropShadow(Localize(StringID.MissionInfoLeaderboard), Rescale(2f), Reposition(new Vector2(550 + XOffset, 112)), Color.White, MissionInfoAlpha, NewFont, PointBlendBatch, ScreenResolution);
								PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(548 + XOffset, 112)), WhitePixel2x2Rectangle, BaseButtonColor * MissionInfoAlpha, 0, new Vector2(0, 1), Reposition(new Vector2(117.5f, 14)), SpriteEffects.None, 0f);
							}
						}
					}

					// Thin line leading into the play button at y = 263, 8 long in French because
					// that button starts further left, and 36 long otherwise.
					if (language == Language.French)
					{
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(507 + XOffset, 263)), WhitePixelRectangle, Color.White * MenuLineAlpha * MissionInfoAlpha, 0, Vector2.Zero, Reposition(new Vector2(8, 1)), SpriteEffects.None, 0f);
					}
					else
					{
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(507 + XOffset, 263)), WhitePixelRectangle, Color.White * MenuLineAlpha * MissionInfoAlpha, 0, Vector2.Zero, Reposition(new Vector2(36, 1)), SpriteEffects.None, 0f);
					}
					// The lower arrow (region 576,736, origin at its bottom centre) is hidden on
					// the first mission.
					if (SelectedMission != 0)
					{
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(400 + XOffset, 450)), new Rectangle(576, 736, 448, 128), Color.White * MenuLineAlpha * MissionInfoAlpha * .6f, 0, new Vector2(224, 128), Rescale(.3f), SpriteEffects.None, 0f);
					}
					// The upper arrow (region 576,608, origin at its top centre) is hidden on the
					// last mission, which is found with NumberofLevelsPerworld for the current
					// world.
					if (SelectedMission != NumberofLevelsPerworld[CurrentWorld] - 1)
					{
						PointBlendBatch.Draw(NumericTileSheet, Reposition(new Vector2(400 + XOffset, 30)), new Rectangle(576, 608, 448, 128), Color.White * MenuLineAlpha * MissionInfoAlpha * .6f, 0, new Vector2(224, 0), Rescale(.3f), SpriteEffects.None, 0f);
					}
				}
			}
		}

	}
}
