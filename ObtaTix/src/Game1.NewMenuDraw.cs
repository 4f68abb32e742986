/*
 * Draws the level-select menu each frame and works out difficulty tiers from world and level
 * indices. DrawNewMenu paints its layers back to front, so each later call appears on top of the
 * earlier ones. DrawFinalLevelLinkingLines adds a fan of four glowing lines whose brightness
 * follows world completion. The difficulty helpers map a world and a level index to tier 0, 1 or 2
 * using fixed thresholds, then scan LevelScores, which is laid out as 40 slots per world.
 */
using System;
using Android.Graphics;
using ObtaTix.Engine.Localization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Spring.Comms;
using ObtaTix.Engine;

namespace ObtaTix {
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game {
        /// <summary>
        /// Call order sets layering: effects, exploding things, logo, balls, zygotes, linking
        /// lines, buttons, perks, mission info, the results screen and finally the knowledge
        /// purchase overlay, which sits above everything else.
        /// </summary>
        public void DrawNewMenu(Color BaseButtonColor) {
            DrawLevelEffects();
            foreach (var thing in explodingthings) {
                thing.DrawExplodingThing(blendbatch, NumericTileSheet, this);
            }

            DrawLogoOnMenu(MenuOrigin);

            foreach (var thing in menuballs) {
                // The Y position adds MenuZoom.X to the drag offset, the menu origin and the
                // selected world origin, so the balls move as the zoom changes.
                thing.DrawDNABalls(blendbatch, new Vector2(MenuOrigin.X + SelectedWorldOrigin.X, MenuZoom.X + (MenuVerticalDragOffset.Y + MenuOrigin.Y + SelectedWorldOrigin.Y)),
                    NumericTileSheet, this, DNAGrowth.Y, CurrentWorld, WorldNames, NewFont, PointBlendBatch, ScreenResolution,
                    FreezeZoom, false, perfectScoreAttained);
            }

            
            foreach (var egg in zygotes) {
                // Both branches pass the same arguments except the last three button labels. With
                // the platform flag set, they come from Localization.GetText; otherwise they come
                // from Localize.
                if (FlagSettings.Platform_UsingLocalizedText) {
                    egg.DrawZygotte(blendbatch, NumericTileSheet, this, MenuZoom.X, MenuOrigin, PointBlendBatch, 
                        ScreenResolution, NewFont, ScoreFont,
                        WorldPercentages, WorldNames, MiniPhoneWorldNames, MiniPhone, FreezeZoomTargetValue, NewLevelsAvailableInThisWorld, NewLevelsCanBePurchasedInThisWorld, NumericTileSheet, KnowldgePurchaseAlpha, ObtaTix.Engine.Localization.Localization.GetText("Unlock",(int)StringID.Button_Unlock), ObtaTix.Engine.Localization.Localization.GetText("Play",(int)StringID.Button_Play), ObtaTix.Engine.Localization.Localization.GetText("Complete",(int)StringID.Button_Complete));
                } else {
                    egg.DrawZygotte(blendbatch, NumericTileSheet, this, MenuZoom.X, MenuOrigin, PointBlendBatch,
                        ScreenResolution, NewFont, ScoreFont,
                        WorldPercentages, WorldNames, MiniPhoneWorldNames, MiniPhone, FreezeZoomTargetValue, NewLevelsAvailableInThisWorld, NewLevelsCanBePurchasedInThisWorld, NumericTileSheet, KnowldgePurchaseAlpha, Localize(StringID.MissionInfoUnlock), Localize(StringID.MissionInfoPlay),Localize(StringID.Fg26));
                }
            }

            DrawFinalLevelLinkingLines();

            // In normal mode the options buttons are always drawn. In ObbenexRush mode they are
            // drawn only while MenuZoom.X is below 20.
            if (!ObbenexRush)
                DrawOptionsButtons();
            else if (MenuZoom.X < 20)
                ObbenexRushDrawOptionsButtons();


            if (ObbenexRush) {
                DrawObbenexRushPerksScreen(BaseButtonColor);
            } else {
                DrawPerksScreen(BaseButtonColor);
            }

            drawMissionInfo();
            // The results screen is drawn only once FreezeZoom goes above 1.
            if (FreezeZoom > 1) {
                DrawNewResultsScreen();
            }
            DrawKnowldegePurchase();
        }

        /// <summary>
        /// Draws nothing in ObbenexRush mode, or unless the first zygote is visible and MenuZoom.X
        /// is under 17. This method needs at least two zygotes and four WorldPercentages entries.
        /// </summary>
        public void DrawFinalLevelLinkingLines() {
            if (!ObbenexRush) {
                if (zygotes[0].fAlpha > 0 && MenuZoom.X < 17) {
                    float fAlpha = 0;

                    // The fade drops by 0.2 for each zoom unit above 1. For example, zoom 1 keeps
                    // the zygote's alpha, zoom 3 gives 0.6 of it, and zoom 6 or more gives zero or
                    // less. A zoom of 0 or below leaves the alpha at 0.
                    if (MenuZoom.X > 0)
                        fAlpha = (zygotes[0].fAlpha*(1 - (MenuZoom.X - 1)*0.2f));

                    // Clamps the negative values that zooms above 6 produce.
                    fAlpha = MathHelper.Max(fAlpha, 0);

                    // Takes a 256×256 region at (256, 768) of the tile sheet. The origin (128,
                    // 128) passed below is that region's centre.
                    Rectangle Source = new Rectangle((512/2), (768), (512/2), (256));

                    // The first oscillation, scaled by 0.1, lengthens or shortens the line. The
                    // second, doubled, shifts x and y by the same amount, so each line drifts
                    // diagonally.
                    float oscillatetime = MathStuff.OscillateWithSin(zygotes[0].RotationTimeForSin, 0.1f);
                    oscillatetime *= 0.1f;
                    float frequency = MathStuff.OscillateWithSin(zygotes[0].RotationTimeForSin, 0.05f);
                    frequency *= (320/160.0f);

                    // Brightness is 70% of the world's completion percentage times the fade. For
                    // example, 100% gives 0.7 and 50% gives 0.35.
                    float colorint = 0.7f*(WorldPercentages[0]*0.01f);
                    // The four lines sit at x 280, 365, 435 and 520 with rotations 0.8, 0.28,
                    // -0.28 and -0.8, forming a symmetric fan. Their width of 0.02 keeps them
                    // thin, and their length scales with MenuZoom.X.
                    DrawCustomColourNonUniformRectangle(blendbatch,
                        NumericTileSheet,
                        Reposition(new Vector2(280 + frequency, 195 + frequency) + MenuOrigin),
                        Reposition(new Vector2(0.02f, 1.4f + oscillatetime)*MenuZoom.X),
                        Color.White,
                        (colorint*(fAlpha)),
                        0.8f,
                        Source,
                        new Vector2(128, 128));

                    // The second, third and fourth lines all take their timing from zygotes[1];
                    // only the first line uses zygotes[0].
                    oscillatetime = MathStuff.OscillateWithSin(zygotes[1].RotationTimeForSin, 0.08f);
                    oscillatetime *= 0.1f;
                    frequency = MathStuff.OscillateWithSin(zygotes[1].RotationTimeForSin, 0.03f);
                    frequency *= (320/160.0f);
                    colorint = 0.7f*(WorldPercentages[1]*0.01f);
                    DrawCustomColourNonUniformRectangle(blendbatch,
                        NumericTileSheet,
                        Reposition(new Vector2((365 + frequency), (195 + frequency)) + MenuOrigin),
                        Reposition(new Vector2(0.02f, 1 + oscillatetime)*MenuZoom.X),
                        Color.White,
                        (colorint*(fAlpha)),
                        0.28f,
                        Source,
                        new Vector2(128, 128));


                    oscillatetime = MathStuff.OscillateWithSin(zygotes[1].RotationTimeForSin, 0.08f);
                    oscillatetime *= 0.1f;
                    frequency = MathStuff.OscillateWithSin(zygotes[1].RotationTimeForSin, 0.03f);
                    frequency *= (320/160.0f);
                    colorint = 0.7f*(WorldPercentages[2]*0.01f);
                    DrawCustomColourNonUniformRectangle(blendbatch,
                        NumericTileSheet,
                        Reposition(new Vector2((435 + frequency), (195 + frequency)) + MenuOrigin),
                        Reposition(new Vector2(0.02f, 1 + oscillatetime)*MenuZoom.X),
                        Color.White,
                        (colorint*(fAlpha)),
                        -0.28f,
                        Source,
                        new Vector2(128, 128));


                    oscillatetime = MathStuff.OscillateWithSin(zygotes[1].RotationTimeForSin, 0.15f);
                    oscillatetime *= 0.1f;
                    frequency = MathStuff.OscillateWithSin(zygotes[1].RotationTimeForSin, 0.06f);
                    frequency *= (320/160.0f);
                    colorint = 0.7f*(WorldPercentages[3]*0.01f);
                    DrawCustomColourNonUniformRectangle(blendbatch,
                        NumericTileSheet,
                        Reposition(new Vector2((520 + frequency), (195 + frequency)) + MenuOrigin),
                        Reposition(new Vector2(0.02f, 1.4f + oscillatetime)*MenuZoom.X),
                        Color.White,
                        (colorint*(fAlpha)),
                        -0.8f,
                        Source,
                        new Vector2(128, 128));
                }
            }
        }


        /// <summary>
        /// Returns the highest difficulty among scored levels in the current world, or 0 if none
        /// has a score. The world*40 indexing assumes no world has more than 40 levels.
        /// </summary>
        public int GetTopDifficultyReachedAcrossThisTier() {
            int TopDifficulty = 0;
            for (int i = 0; i < NumberofLevelsPerworld[CurrentWorld]; i++) {
                if (LevelScores[CurrentWorld*40 + i].Score > 0) {
                    // The guards only ever raise TopDifficulty, so the result is a running maximum
                    // whatever the level order.
                    if (GetDifficulty(CurrentWorld, i) == 1 && TopDifficulty == 0) {
                        TopDifficulty = 1;
                    }
                    if (GetDifficulty(CurrentWorld, i) == 2 && TopDifficulty < 2) {
                        TopDifficulty = 2;
                    }
                }
            }
            return TopDifficulty;
        }

        /// <summary>
        /// Starts at 2 and lowers the result to the lowest difficulty that still has an unscored
        /// level across worlds 0 to 5. It returns 0 if any difficulty-0 level is unscored, else 1
        /// if any difficulty-1 level is unscored, else 2.
        /// </summary>
        public int GetTopDifficultyReachedAcrossAllTeirs() {
            int TopDifficulty = 2;
            for (int world = 0; world < 6; world++) {
                for (int i = 0; i < NumberofLevelsPerworld[world]; i++) {
                    if (LevelScores[world*40 + i].Score == 0) {
                        if (GetDifficulty(world, i) == 0 && TopDifficulty > 0) {
                            TopDifficulty = 0;
                        }
                        if (GetDifficulty(world, i) == 1 && TopDifficulty > 1) {
                            TopDifficulty = 1;
                        }
                    }
                }
            }
            return TopDifficulty;
        }

        /// <summary>
        /// Uses the current world and the active level.
        /// </summary>
        public int GetDifficulty() {
            return GetDifficulty(CurrentWorld, ActiveLevel);
        }

        /// <summary>
        /// Level indices are zero-based. Worlds 0 and 5 give 0 for levels 0–4, 1 for 5–7 and 2 from
        /// level 8. Worlds 1 and 2 switch to 1 at level 7 and to 2 at level 13. All other worlds
        /// switch to 1 at level 7 and to 2 at level 16. For example, world 3, level 10 gives 1.
        /// </summary>
        public int GetDifficulty(int _CurrentWorld, int _ActiveLevel) {
            int Difficulty = 0;
            if (_CurrentWorld == 0 || _CurrentWorld == 5) {
                if (_ActiveLevel > 4) {
                    Difficulty = 1;
                }
                // This check comes after the first one, so the higher tier overwrites it.
                if (_ActiveLevel > 7) {
                    Difficulty = 2;
                }
            }
            else if (_CurrentWorld == 1 || _CurrentWorld == 2) {
                if (_ActiveLevel > 6) {
                    Difficulty = 1;
                }
                if (_ActiveLevel > 12) {
                    Difficulty = 2;
                }
            }
            else {
                if (_ActiveLevel > 6) {
                    Difficulty = 1;
                }

                if (_ActiveLevel > 15) {
                    Difficulty = 2;
                }
            }

            return Difficulty;
        }
    }
}
