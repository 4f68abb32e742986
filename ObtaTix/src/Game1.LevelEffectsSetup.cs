/*
 * Sets up the background effect entries in leveleffects for the level about to start.
 * SetUpLevelEffects clears two flags on every entry, then either hands off to a world or Obbenex
 * Rush setup method and returns, or falls through to a per-level table. That table walks
 * leveleffects once. A running index, justtoset, together with ActiveLevel, decides each entry's
 * sprite, colours, position, motion, scale cycle and activation round. Each entry then gets
 * UpdateonRoundComplete. The Game1 fields rnd and rnd2 serve as scratch values throughout, and rnd
 * keeps a final value after the method returns.
 */
using Spring.Comms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

using System.Runtime;



namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
        {


        /// <summary>
        /// Reads CurrentWorld, ObbenexRush and ActiveLevel, so those must already hold the values
        /// for the level being entered. The entries of leveleffects are changed in place and no new
        /// ones are created here, so any field a branch does not assign keeps the value left by the
        /// previous setup.
        /// </summary>
        public void SetUpLevelEffects()
            {
            // Reset before the dispatch so that every path, including the early returns below,
            // starts with no colour inversion.
            ColourInversion = 0.0f;

            // Cleared on every entry before any branch runs. The table below sets drawtorectangle
            // back to true only in levels 0 and 1, so no other level inherits it from an earlier
            // setup.
            foreach (Leveleffects dr in leveleffects)
                {
                dr.point = false;
                dr.drawtorectangle = false;
                }

            // The mode check comes before the world checks, so Obbenex Rush overrides whatever
            // CurrentWorld holds. Each handled case returns, and the generic per-level table below
            // runs only for world values other than 0 to 5.
            if (ObbenexRush) { setupObbenexRushEffects(); return; }
            if (CurrentWorld == 0) { SetUpMicroOrganismLevelEffects(); return; }
            if (CurrentWorld == 1) { SetUpOceanLevelEffects(); return; }
            if (CurrentWorld == 2) { SetUpLandLevelEffects(); return; }
            if (CurrentWorld == 3) { SetUpComplexLifeLevelEffects(); return; }
            if (CurrentWorld == 4) { SetUpTimeTrialEffects(); return; }
            if (CurrentWorld == 5) { SetUpUniverseEffects(); return; }

            // Position of dd within leveleffects, starting at 0 and incremented at the end of each
            // pass. Every level block picks an entry's role from this index, so reordering
            // leveleffects changes which entry gets which role.
            int justtoset = 0;

            // Drawn once before the loop so that every strip of level 0 shares one palette. Values
            // 0 to 4 each have their own colour case, and any other value takes the final else,
            // which uses the same colours as case 3.
            int BasicColour = Rnd.Next(0, 6);
            foreach (Leveleffects dd in leveleffects)
                {

                // Level 0: indices 1 to 40 become wide horizontal strips. Index 0 and any index
                // past 40 get activation round 1000 and keep their other fields.
                if (ActiveLevel == 0)
                    {
                    if ((justtoset >= 1) && (justtoset <= 40))
                        {
                        dd.roundnumberwhenactive = 100;
                        dd.colourspeed = 20;
                        // rnd and rnd2 are Game1 fields reused as scratch. Each read in this table
                        // follows a write in the same branch.
                        rnd = Rnd.Next(5, 30);
                        // Width is always twice the height: with rnd = 12 the scale is (120, 60).
                        dd.scale = new Vector2(10 * rnd, 5 * rnd);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        // A random spot within the 800 by 480 range used for positions throughout
                        // this table.
                        dd.location = new Vector2(rnd, rnd2);
                        dd.origin = new Vector2(1.0f, 1.0f);
                        // Every BasicColour case below calls SetAllColours again, and that chain
                        // covers every value, so this call is always replaced.
                        dd.SetAllColours(0, 0, 0, 4, 5, 22);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.DrawRect = Sprite01Rect;
                        // Both DrawToRect and drawtorectangle are set. The reset at the top of the
                        // method clears only drawtorectangle.
                        dd.DrawToRect = true;
                        dd.drawtorectangle = true;
                        dd.tiled = false;
                        dd.bounce = false;
                        // Horizontal speed of 20 to 40 with a random sign and no vertical part, so
                        // the strips drift sideways only.
                        int hl = Rnd.Next(20, 40);
                        if (Rnd.Next(0, 2) == 0) { hl *= -1; }
                        dd.DirVector = new Vector2(hl, 0);

                        if (BasicColour == 0)
                            {
                            dd.SetAllColours(0, 0, 0, 15, 15, 5);
                            }
                        else if (BasicColour == 1)
                            {
                            dd.SetAllColours(0, 0, 0, 4, 18, 18);
                            }
                        else if (BasicColour == 2)
                            {
                            dd.SetAllColours(0, 0, 0, 15, 5, 15);
                            }
                        else if (BasicColour == 3)
                            {
                            dd.SetAllColours(0, 0, 0, 4, 5, 22);
                            }
                        else if (BasicColour == 4)
                            {
                            dd.SetAllColours(0, 0, 0, 4, 22, 5);
                            }
                        else { dd.SetAllColours(0, 0, 0, 4, 5, 22); }
                        }
                    else
                        {
                        // Index 0 and indices above 40 are pushed to round 1000 rather than
                        // switched off, and active is left as it was.
                        dd.roundnumberwhenactive = 1000;
                        }
                    }


                // Level 1: only index 0 becomes a floater, active from round 4. Every other entry
                // is switched off with round 100.
                if (ActiveLevel == 1)
                    {
                    // floater
                    if (justtoset < 1)
                        {
                        dd.Sprite = LeveleffectsSprite01;
                        dd.DrawRect = Sprite01Rect;
                        dd.DrawToRect = true;
                        dd.drawtorectangle = true;
                        dd.SetAllColours(0, 0, 0, 35, 35, 35);
                        // Y and X come from separate draws, giving a random point in the 800 by
                        // 480 area.
                        dd.location.Y = Rnd.Next(0, 480);
                        dd.location.X = Rnd.Next(0, 800);
                        dd.colourspeed = 35;
                        dd.bounce = false;
                        dd.scale = new Vector2(0.7f, 0.7f);

                        // Each axis gets a size of 5 to 10 and its own random sign, so the floater
                        // heads into one of four diagonal quadrants.
                        int dir = Rnd.Next(5, 10);
                        int dir2 = Rnd.Next(5, 10);
                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                        dd.DirVector = new Vector2(dir, dir2);
                        dd.roundnumberwhenactive = 4;
                        }
                    else
                        {
                        // The pair active = false and round 100 is used throughout this table for
                        // entries a level does not need.
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                // Level 2: every entry first gets the floater settings on the next lines, then the
                // index chain sets its activation round. Index 21 is reworked into a tiled bar,
                // and unmatched indices are switched off.
                if (ActiveLevel == 2)
                    {
                    dd.Sprite = LeveleffectsSprite01;
                    dd.SetAllColours(0, 0, 0, 0, 13, 50);
                    dd.location.Y = Rnd.Next(0, 480);
                    dd.location.X = Rnd.Next(0, 800);
                    dd.colourspeed = 50;
                    dd.bounce = false;
                    // Half size, smaller than the 0.7 used by the level 1 floater.
                    dd.scale = new Vector2(0.5f, 0.5f);

                    int dir = Rnd.Next(5, 10);
                    int dir2 = Rnd.Next(5, 10);
                    if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                    if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                    dd.DirVector = new Vector2(dir, dir2);

                    // Indices 0 and 1 give round 2. Each following pair, 3-4, 5-6 up to 17-18,
                    // gives rounds 3 to 10, and 19-20 give round 1. Index 2 matches no range and
                    // reaches the final else.
                    if (justtoset < 2)
                        {
                        dd.roundnumberwhenactive = 2;
                        }

                    else if ((justtoset >= 3) && (justtoset <= 4))
                        {
                        dd.roundnumberwhenactive = 3;
                        }

                    else if ((justtoset >= 5) && (justtoset <= 6))
                        {
                        dd.roundnumberwhenactive = 4;
                        }

                    else if ((justtoset >= 7) && (justtoset <= 8))
                        {
                        dd.roundnumberwhenactive = 5;
                        }

                    else if ((justtoset >= 9) && (justtoset <= 10))
                        {
                        dd.roundnumberwhenactive = 6;
                        }

                    else if ((justtoset >= 11) && (justtoset <= 12))
                        {
                        dd.roundnumberwhenactive = 7;
                        }

                    else if ((justtoset >= 13) && (justtoset <= 14))
                        {
                        dd.roundnumberwhenactive = 8;
                        }

                    else if ((justtoset >= 15) && (justtoset <= 16))
                        {
                        dd.roundnumberwhenactive = 9;
                        }

                    else if ((justtoset >= 17) && (justtoset <= 18))
                        {
                        dd.roundnumberwhenactive = 10;
                        }

                    else if ((justtoset >= 19) && (justtoset <= 20))
                        {
                        dd.roundnumberwhenactive = 1;
                        }

                    else if (justtoset == 21)
                        {
                        // Index 21 loses the random DirVector set above, because it is replaced
                        // with zero below, so this bar does not travel. It uses SetTargetColours
                        // and a speed of 10 instead of SetAllColours.
                        dd.roundnumberwhenactive = 5;
                        dd.Sprite = LeveleffectsSprite02;

                        dd.SetTargetColours(15, 15, 68);
                        dd.speed = 10.0f;

                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;


                        dd.location = new Vector2(400, 240);
                        // Stretched to 800 across and 1 high, centred at (400, 240).
                        dd.scale = new Vector2(800, 1.0f);
                        }
                    else
                        {
                        // Unmatched indices, including 2 and everything above 21, are switched off
                        // even though they received the floater settings above.
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                // Level 3: index 1 gets only the shared settings on the next lines, index 2
                // becomes a tiled backdrop, and indices 4 to 30 become bouncing, scale-cycling
                // floaters. The rest, including 0 and 3, are switched off.
                if (ActiveLevel == 3)
                    {
                    //floater
                    dd.colourspeed = 15;

                    dd.bounce = false;
                    dd.scale = Vector2.One;

                    // Empty branch: apart from the colourspeed, bounce and scale set just above,
                    // index 1 keeps whatever the previous setup left.
                    if (justtoset == 1)
                        {
                        }

                    else if (justtoset == 2)
                        {
                        // Location is set twice in this branch, and the later value (400, 240) is
                        // what remains.
                        dd.location = Vector2.Zero;
                        dd.roundnumberwhenactive = 2;

                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 0, 95, 175);
                        dd.tiled = true;
                        dd.location = new Vector2(400, 240);
                        // A tiled strip 1 wide and 480 high.
                        dd.scale = new Vector2(1.0f, 480);
                        }

                    else if ((justtoset >= 4) && (justtoset <= 30))
                        {
                        dd.location.Y = Rnd.Next(0, 480);
                        dd.location.X = Rnd.Next(0, 800);

                        // Speeds of 5 to 15 per axis with random signs, faster than the level 1
                        // and 2 floaters.
                        int dir = Rnd.Next(5, 15);
                        int dir2 = Rnd.Next(5, 15);
                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                        dd.DirVector = new Vector2(dir, dir2);
                        dd.scale = new Vector2(1.0f, 0.7f);
                        // roundnumberwhenactive is written 1, then 0, then by the index ranges at
                        // the end of this branch. Only the last write counts: 3 for indices 4-10,
                        // 6 for 11-20 and 8 for 21-30.
                        dd.roundnumberwhenactive = 1;

                        dd.bounce = true;
                        dd.roundnumberwhenactive = 0;
                        dd.Sprite = LeveleffectsSprite03;
                        dd.SetAllColours(0, 0, 0, 60, 60, 60);

                        // The starting scale of (1, 0.7) equals scaletargetbig. The two targets
                        // differ only in Y, 1.0 against 0.7.
                        dd.scaletargetsmall = new Vector2(1.0f, 1.0f);
                        dd.scaletargetbig = new Vector2(1.0f, 0.7f);

                        // A pause of 1 to 8, drawn per floater, is copied into both
                        // scalepausestatic and scalepausevalue, so each floater starts with its
                        // pause counter full.
                        rnd = Rnd.Next(1, 9);
                        dd.scalepausestatic = rnd;
                        dd.scalepausevalue = dd.scalepausestatic;
                        dd.tiled = false;
                        dd.scaledirection = 1;
                        dd.scalepausevaluelow = 0.1f;
                        dd.scalespeed = 0.01f;

                        // Replaces the grey set a few lines up, and colourspeed 10 likewise
                        // replaces the 15 set at the start of the level block.
                        dd.SetAllColours(0, 0, 0, 128, 128, 128);
                        dd.colourspeed = 10;

                        if ((justtoset >= 4) && (justtoset <= 10))
                            {
                            dd.roundnumberwhenactive = 3;
                            }
                        if ((justtoset >= 11) && (justtoset <= 20))
                            {
                            dd.roundnumberwhenactive = 6;
                            }
                        if ((justtoset >= 21) && (justtoset <= 30))
                            {
                            dd.roundnumberwhenactive = 8;
                            }
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }



                //*************************Pond

                if (ActiveLevel == 4)
                    {
                    //floater
                    dd.colourspeed = 15;
                    // Defaults for every level 4 entry. Index 1 keeps them, and indices 5 to 20
                    // move their location to (40, 40).
                    dd.location = new Vector2(100, 60);
                    dd.origin = Vector2.Zero;

                    // Index 1 is left inactive with round 2, tiled and sized to
                    // ReferencescreenRes.
                    if (justtoset == 1)
                        {
                        dd.Sprite = LeveleffectsSprite04;
                        dd.roundnumberwhenactive = 2;
                        dd.tiled = true;
                        dd.SetAllColours(0, 0, 0, 0, 14, 0);
                        dd.colourspeed = 15;
                        dd.active = false;
                        dd.scale = ReferencescreenRes;
                        }

                    else if ((justtoset >= 5) && (justtoset <= 20))
                        {
                        dd.location = new Vector2(40, 40);
                        // Integer division: index 5 gives round 2 and index 20 gives round 10, so
                        // two shapes share most rounds.
                        dd.roundnumberwhenactive = justtoset / 2;
                        dd.Sprite = LeveleffectsSprite02;
                        dd.SetAllColours(0, 0, 0, 5, 10, 2);
                        dd.colourspeed = 60;
                        dd.tiled = false;

                        // Scale grows with the index: 5 gives about 3.33 and 20 gives about 13.33.
                        // DirVector is not assigned in this branch, so it keeps its previous
                        // value.
                        dd.scale = new Vector2(justtoset / 1.5f, justtoset / 1.5f);
                        }

                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                //**************************Venus

                if (ActiveLevel == 5)
                    {
                    //floater
                    if ((justtoset >= 0) && (justtoset <= 10))
                        {
                        // Level 5: indices 0 to 10 become bouncing floaters centred at (400, 240),
                        // and everything above 10 is switched off.
                        dd.colourspeed = 100;
                        dd.location = new Vector2(400, 240);
                        dd.origin = new Vector2(400, 240);
                        dd.SetAllColours(0, 0, 0, 70, 35, 0);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.scale = Vector2.One;
                        // The round equals the index, so these floaters appear one at a time from
                        // round 0 to round 10.
                        dd.roundnumberwhenactive = justtoset;

                        // Always true here, since the outer test already requires justtoset >= 0.
                        if ((justtoset >= 0))
                            {
                            rnd = Rnd.Next(5, 10);
                            dd.scale = new Vector2(0.9f, 0.9f);
                            dd.bounce = true;
                            // Speeds of 50 to 90 per axis with random signs, much faster than the
                            // 5 to 10 used by the level 1 and 2 floaters.
                            int dir = Rnd.Next(50, 90);
                            int dir2 = Rnd.Next(50, 90);
                            if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                            if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                            dd.DirVector = new Vector2(dir, dir2);
                            }
                        }



                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }





                //*****************Desert world

                if (ActiveLevel == 6)
                    {
                    // Level 6 defaults. Index 1 is a tiled, bouncing layer, indices 3 to 39 are
                    // movers, and 0, 2 and indices from 40 up are switched off.
                    dd.colourspeed = 45;

                    // Default round for the level. Index 1 keeps it as 1 * 2 = 2, indices 3 to 39
                    // overwrite it with 2, and the other indices get 100, so the doubling only
                    // shows on index 1.
                    dd.roundnumberwhenactive = justtoset * 2;

                    if (justtoset == 1)
                        {
                        //floater
                        dd.colourspeed = 14;
                        dd.scale = Vector2.One;
                        dd.location = new Vector2(400, 240);
                        dd.origin = new Vector2(400, 240);
                        dd.SetAllColours(0, 0, 0, 255, 141, 195);
                        dd.Sprite = LeveleffectsSprite01;
                        // The scale of 0.9 set two lines down replaces the Vector2.One set above.
                        dd.tiled = true;

                        dd.scale = new Vector2(0.9f, 0.9f);
                        dd.bounce = true;
                        }



                    else if ((justtoset > 2) && (justtoset < 40))
                        {

                        // Every mover starts at (0, 0) and spreads out only through its own
                        // DirVector.
                        dd.location = new Vector2(0, 0);
                        dd.SetAllColours(0, 0, 0, 123, 12, 33);
                        dd.Sprite = LeveleffectsSprite02;
                        int dirmulti = Rnd.Next(5, 10);
                        // Origin at the sprite centre. Width and Height are integers, so an odd
                        // size rounds down: 101 gives 50.
                        dd.origin = new Vector2(LeveleffectsSprite02.Width / 2, LeveleffectsSprite02.Height / 2);
                        // Scale of 0.5 to 0.9: dirmulti 7 gives 0.7.
                        dd.scale = new Vector2(dirmulti / 10.0f, dirmulti / 10.0f);

                        dd.bounce = false;

                        int dir = Rnd.Next(30, 50);
                        int dir2 = Rnd.Next(30, 50);

                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                        dd.DirVector = new Vector2(dir, dir2);
                        // All movers share activation round 2.
                        dd.roundnumberwhenactive = 2;
                        }

                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }

                //Effects for Desert world

                if (ActiveLevel == 7)
                    {


                    // Level 7: three layers centred at (400, 240) appear at rounds 0, 2 and 10,
                    // and every other index is switched off.
                    dd.colourspeed = 30;
                    if (justtoset == 1)
                        {
                        dd.roundnumberwhenactive = 0;
                        dd.colourspeed = 14;
                        // Index 1 is sized to ReferencescreenRes and is not tiled, unlike indices
                        // 2 and 3.
                        dd.scale = ReferencescreenRes;
                        dd.location = new Vector2(400, 240);
                        dd.origin = new Vector2(400, 240);
                        dd.SetAllColours(0, 0, 0, 150, 80, 150);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.tiled = false;
                        dd.bounce = true;
                        }
                    else if (justtoset == 2)
                        {
                        dd.roundnumberwhenactive = 2;
                        dd.colourspeed = 14;
                        dd.scale = Vector2.One;
                        dd.location = new Vector2(400, 240);
                        dd.origin = new Vector2(400, 240);
                        dd.SetAllColours(0, 0, 0, 255, 141, 195);
                        dd.Sprite = LeveleffectsSprite02;
                        dd.tiled = true;

                        dd.bounce = true;
                        }
                    else if (justtoset == 3)
                        {
                        // Index 3 comes in last, at round 10, with the slowest colourspeed of the
                        // three layers.
                        dd.roundnumberwhenactive = 10;
                        dd.colourspeed = 5;
                        dd.scale = Vector2.One;
                        dd.location = new Vector2(400, 240);
                        dd.origin = new Vector2(400, 240);
                        dd.SetAllColours(0, 0, 0, 100, 100, 100);
                        dd.Sprite = LeveleffectsSprite04;
                        dd.tiled = true;

                        dd.bounce = true;
                        }

                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                //*****************Desert world more effects

                if (ActiveLevel == 8)
                    {
                    // Level 8: indices 1 to 40 become green horizontal strips. There is no else
                    // branch, so index 0 and indices above 40 keep whatever state they had.
                    if ((justtoset >= 1) && (justtoset <= 40))
                        {
                        // Four per round: indices 1 to 3 give round 0, and index 40 gives round
                        // 10.
                        dd.roundnumberwhenactive = justtoset / 4;
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(5, 30);
                        // Same shape rule as level 0: rnd = 20 gives (200, 100).
                        dd.scale = new Vector2(10 * rnd, 5 * rnd);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, rnd2);
                        dd.origin = new Vector2(1.0f, 1.0f);
                        dd.SetAllColours(0, 0, 0, 5, 22, 7);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.tiled = false;
                        dd.bounce = false;
                        int hl = Rnd.Next(20, 40);
                        if (Rnd.Next(0, 2) == 0) { hl *= -1; }
                        dd.DirVector = new Vector2(hl, 0);
                        }
                    }

                //***************Stomach

                if (ActiveLevel == 9)
                    {
                    //floater
                    dd.Sprite = LeveleffectsSprite01;
                    // Level 9 repeats the level 2 floater pattern in amber, with wider index
                    // bands.
                    dd.SetAllColours(0, 0, 0, 120, 95, 17);
                    dd.location.Y = Rnd.Next(0, 480);
                    dd.location.X = Rnd.Next(0, 800);
                    dd.colourspeed = 30;
                    dd.bounce = false;
                    dd.scale = new Vector2(0.5f, 0.5f);

                    int dir = Rnd.Next(5, 10);
                    int dir2 = Rnd.Next(5, 10);
                    if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                    if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                    dd.DirVector = new Vector2(dir, dir2);



                    // Bands of five: 0-4 give round 2, 5-9 round 3, and so on up to 30-34, which
                    // give round 8. Then 35-49 give round 9, 50-54 round 10 and 55-59 round 1,
                    // index 60 becomes the tiled bar, and anything above 60 is switched off.
                    if (justtoset < 5)
                        {
                        dd.roundnumberwhenactive = 2;
                        }

                    else if ((justtoset >= 5) && (justtoset <= 9))
                        {
                        dd.roundnumberwhenactive = 3;
                        }

                    else if ((justtoset >= 10) && (justtoset <= 14))
                        {
                        dd.roundnumberwhenactive = 4;
                        }

                    else if ((justtoset >= 15) && (justtoset <= 19))
                        {
                        dd.roundnumberwhenactive = 5;
                        }

                    else if ((justtoset >= 20) && (justtoset <= 24))
                        {
                        dd.roundnumberwhenactive = 6;
                        }

                    else if ((justtoset >= 25) && (justtoset <= 29))
                        {
                        dd.roundnumberwhenactive = 7;
                        }

                    else if ((justtoset >= 30) && (justtoset <= 34))
                        {
                        dd.roundnumberwhenactive = 8;
                        }

                    else if ((justtoset >= 35) && (justtoset <= 49))
                        {
                        dd.roundnumberwhenactive = 9;
                        }

                    else if ((justtoset >= 50) && (justtoset <= 54))
                        {
                        dd.roundnumberwhenactive = 10;
                        }

                    else if ((justtoset >= 55) && (justtoset <= 59))
                        {
                        dd.roundnumberwhenactive = 1;
                        }

                    else if (justtoset == 60)
                        {
                        // Index 60 mirrors index 21 of level 2, with a different target colour.
                        dd.roundnumberwhenactive = 5;
                        dd.Sprite = LeveleffectsSprite02;

                        dd.SetTargetColours(240, 70, 20);
                        dd.speed = 10.0f;

                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;


                        dd.location = new Vector2(400, 240);
                        dd.scale = new Vector2(800, 1.0f);
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                //*************bowels

                if (ActiveLevel == 10)
                    {



                    // Level 10: indices 1 to 50 are bouncing blobs using one of two sprites, 76
                    // and 77 are tiled layers, and 0 and 51 to 75 are switched off.
                    if ((justtoset >= 1) && (justtoset <= 50))
                        {
                        // Five per round: index 1 gives round 0, and index 50 gives round 10.
                        dd.roundnumberwhenactive = justtoset / 5;
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(1, 5);
                        // Multiples of 0.3: rnd = 3 gives 0.9.
                        dd.scale = new Vector2(0.3f * rnd, 0.3f * rnd);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, rnd2);
                        dd.origin = new Vector2(1.0f, 1.0f);
                        // One coin flip picks the sprite and its colour together, so each sprite
                        // keeps its own tint.
                        if (Rnd.Next(0, 2) == 0)
                            {
                            dd.Sprite = LeveleffectsSprite01;
                            dd.SetAllColours(0, 0, 0, 70, 70, 20);
                            }
                        else
                            {
                            dd.Sprite = LeveleffectsSprite02;
                            dd.SetAllColours(0, 0, 0, 50, 50, 0);
                            }
                        dd.tiled = false;
                        dd.bounce = true;
                        int dir = Rnd.Next(5, 20);
                        int dir2 = Rnd.Next(5, 20);

                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                        dd.DirVector = new Vector2(dir, dir2);
                        }

                    else if ((justtoset == 76))
                        {
                        dd.roundnumberwhenactive = 3;
                        dd.Sprite = LeveleffectsSprite03;
                        dd.SetAllColours(0, 0, 0, 30, 30, 10);
                        dd.colourspeed = 5;
                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;
                        dd.location = new Vector2(0, 0);
                        // A tiled strip 800 wide and 1 high at the top-left, with origin (1, 1).
                        dd.scale = new Vector2(800, 1.0f);
                        dd.origin = new Vector2(1, 1);
                        }

                    else if ((justtoset == 77))
                        {
                        dd.roundnumberwhenactive = 8;
                        dd.Sprite = LeveleffectsSprite04;
                        dd.SetAllColours(0, 0, 0, 120, 70, 0);
                        dd.colourspeed = 5;
                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;
                        dd.location = new Vector2(0, 0);
                        // A tiled strip 1 wide and 480 high. Origin is not set here, so it keeps
                        // its previous value.
                        dd.scale = new Vector2(1, 480);
                        }

                    else if (justtoset <= 77)
                        {
                        // Reached only by indices not caught above, which are 0 and 51 to 75.
                        // Indices above 77 skip every branch and keep their previous state, apart
                        // from the reset at the top of the method.
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }




                //*************Tonsils with blood cells


                if (ActiveLevel == 11)
                    {
                    // Level 11: indices 1 to 50 are small bouncing cells with a scale cycle, and
                    // 76 and 77 are tiled layers. Indices above 77 keep their previous state.
                    if ((justtoset >= 1) && (justtoset <= 50))
                        {
                        // Five per round: index 4 gives round 0, and index 50 gives round 10.
                        dd.roundnumberwhenactive = justtoset / 5;
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(1, 5);
                        // Scale of 0.1 to 0.4 in steps of 0.1: rnd = 3 gives 0.3.
                        dd.scale = new Vector2(0.1f * rnd, 0.1f * rnd);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, rnd2);
                        dd.origin = new Vector2(1.0f, 1.0f);

                        dd.Sprite = LeveleffectsSprite03;
                        dd.SetAllColours(0, 0, 0, 90, 90, 90);

                        dd.tiled = false;
                        dd.bounce = true;
                        int dir = Rnd.Next(5, 20);
                        int dir2 = Rnd.Next(5, 20);
                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }
                        dd.DirVector = new Vector2(dir, dir2);

                        //Scalify
                        dd.scalecycle = true;
                        // scaletargetbig copies the random starting scale, so each cell cycles
                        // between 0.1 and its own start size, such as 0.3.
                        dd.scaletargetsmall = new Vector2(0.1f, 0.1f);
                        dd.scaletargetbig = dd.scale;
                        // A fresh draw of 1 to 4 feeds all three pause values, so the pause is the
                        // same at both ends of the cycle.
                        rnd = Rnd.Next(1, 5);
                        dd.scalepausestatic = rnd;
                        dd.scalepausevalue = dd.scalepausestatic;
                        dd.scalepausevaluelow = dd.scalepausestatic;
                        dd.scaledirection = 1;
                        dd.scalespeed = 0.01f;
                        }

                    else if ((justtoset == 76))
                        {
                        dd.roundnumberwhenactive = 3;
                        dd.Sprite = LeveleffectsSprite02;
                        dd.SetAllColours(0, 0, 0, 30, 70, 40);
                        dd.colourspeed = 5;
                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;
                        dd.location = new Vector2(0, 0);
                        dd.scale = Vector2.One;
                        // Origin at the sprite centre, using integer halves of Width and Height.
                        dd.origin = new Vector2(dd.Sprite.Width / 2, dd.Sprite.Height / 2);
                        }

                    else if ((justtoset == 77))
                        {
                        dd.roundnumberwhenactive = 7;
                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 10, 30, 10);
                        dd.colourspeed = 5;
                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;
                        dd.location = new Vector2(0, 0);
                        dd.scale = new Vector2(1, 480);
                        }

                    else if (justtoset <= 77)
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }







                //***********************Laus
                if (ActiveLevel == 12)
                    {
                    //floater
                    dd.colourspeed = 15;

                    dd.bounce = false;
                    dd.scale = Vector2.One;

                    // Index 1 is a tiled 1 by 480 backdrop, active from round 0. The next test is
                    // justtoset >= 1, so every index from 2 upward becomes a mover and only index
                    // 0 reaches the final else.
                    if (justtoset == 1)
                        {
                        dd.location = Vector2.Zero;
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 80, 65, 45);
                        dd.tiled = true;
                        dd.location = new Vector2(400, 240);
                        dd.scale = new Vector2(1.0f, 480);
                        }

                    else if (justtoset >= 1)
                        {
                        dd.location.Y = Rnd.Next(0, 480);
                        dd.location.X = Rnd.Next(0, 800);

                        // Speeds of 10 to 25 per axis with random signs.
                        int dir = Rnd.Next(10, 25);
                        int dir2 = Rnd.Next(10, 25);
                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                        dd.DirVector = new Vector2(dir, dir2);


                        rnd = Rnd.Next(5, 11);
                        // Scale of 0.5 to 1.0: rnd = 8 gives 0.8.
                        dd.scale = new Vector2(rnd / 10.0f, rnd / 10.0f);

                        // Ten per round: indices 2 to 9 give round 0, 10 to 19 give round 1, and
                        // so on for every later index, with no upper limit.
                        dd.roundnumberwhenactive = justtoset / 10;

                        dd.bounce = true;
                        dd.Sprite = LeveleffectsSprite03;
                        dd.SetAllColours(0, 0, 0, 60, 60, 60);
                        rnd = Rnd.Next(1, 9);
                        dd.tiled = false;
                        dd.colourspeed = 10;
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                //*************Heart

                if (ActiveLevel == 13)
                    {
                    // Level 13 defaults. Indices 1 to 32 then become vertical bars, and the rest
                    // are switched off.
                    dd.colourspeed = 15;
                    dd.location = new Vector2(100, 60);
                    dd.origin = Vector2.Zero;

                    if ((justtoset >= 1) && (justtoset <= 32))
                        {
                        dd.bounce = false;
                        dd.origin = Vector2.Zero;
                        dd.Sprite = LeveleffectsSprite02;
                        // Four per round: indices 1 to 3 give round 0, and index 32 gives round 8.
                        dd.roundnumberwhenactive = justtoset / 4;
                        dd.tiled = false;
                        dd.SetAllColours(0, 0, 0, 90, 90, 0);
                        dd.colourspeed = 25;
                        dd.active = false;
                        // Bars are 10 wide and 480 high, starting inactive at a random x between 0
                        // and 400.
                        dd.scale = new Vector2(10, 480);
                        rnd = Rnd.Next(0, 400);
                        dd.location = new Vector2(rnd, 0);
                        // A new draw replaces rnd, giving a horizontal speed of 220 to 420 that is
                        // always positive.
                        rnd = Rnd.Next(220, 420);
                        dd.DirVector = new Vector2(rnd, 0);
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }



                //********Capillaries

                if (ActiveLevel == 14)
                    {

                    // Level 14: indices 3 to 50, 48 entries in all, are scale-cycling cells that
                    // all share round 4. Index 2 is a slow mover, index 1 is a tiled backdrop, and
                    // index 0 and indices above 50 are switched off.
                    if ((justtoset >= 3) && (justtoset <= 50))
                        {
                        dd.roundnumberwhenactive = 4;
                        dd.colourspeed = 3;
                        rnd = Rnd.Next(1, 5);
                        // Scale of 0.1 to 0.4, which also becomes scaletargetbig below.
                        dd.scale = new Vector2(0.1f * rnd, 0.1f * rnd);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, rnd2);
                        dd.origin = new Vector2(1.0f, 1.0f);

                        dd.Sprite = LeveleffectsSprite03;
                        dd.SetAllColours(0, 0, 0, 55, 55, 55);

                        dd.tiled = false;
                        dd.bounce = true;
                        int dir = Rnd.Next(5, 20);
                        int dir2 = Rnd.Next(5, 20);
                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }
                        dd.DirVector = new Vector2(dir, dir2);

                        //Scalify
                        dd.scalecycle = true;
                        dd.scaletargetsmall = new Vector2(0.1f, 0.1f);
                        dd.scaletargetbig = dd.scale;
                        rnd = Rnd.Next(1, 5);
                        dd.scalepausestatic = rnd;
                        dd.scalepausevalue = dd.scalepausestatic;
                        dd.scalepausevaluelow = dd.scalepausestatic;
                        dd.scaledirection = 1;
                        // Overrides the bounce = true set a few lines up, so these cells do not
                        // bounce.
                        dd.bounce = false;
                        dd.scalespeed = 0.01f;
                        }
                    else if (justtoset == 2)
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite01;
                        // Unlike most calls in this table, the first three arguments to
                        // SetAllColours are not zero.
                        dd.SetAllColours(55, 20, 0, 55, 55, 55);
                        dd.colourspeed = 2;

                        dd.tiled = false;
                        dd.DirVector = Vector2.Zero;


                        dd.location = new Vector2(40, 40);

                        // Replaces the zero vector set just above, so this entry moves along x at
                        // 8 with no y part.
                        dd.DirVector = new Vector2(8, 0.0f);
                        dd.bounce = false;
                        dd.scale = new Vector2(0.5f, 0.5f);
                        // Origin at the centre of Sprite01, using integer halves of Width and
                        // Height.
                        dd.origin = new Vector2(dd.Sprite.Width / 2, dd.Sprite.Height / 2);
                        }
                    else if (justtoset == 1)
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite02;
                        dd.SetAllColours(100, 50, 0, 5, 5, 30);
                        dd.colourspeed = 2;

                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;


                        dd.location = new Vector2(0, 0);
                        // A tiled layer 1 wide and 800 high, starting from the top-left.
                        dd.scale = new Vector2(1, 800);
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                //*****cerebrum

                if (ActiveLevel == 15)
                    {
                    // Level 15: indices 1 to 9, except 7, become grey columns 50 wide and 240 high
                    // that slide along y at 15 to 35. Index 7 and indices from 10 up reach the
                    // inner else. Index 0 matches nothing and keeps its previous state.
                    if ((justtoset >= 1))
                        {
                        dd.colourspeed = 5;
                        dd.scale = new Vector2(50, 240);

                        dd.Sprite = LeveleffectsSprite01;

                        dd.tiled = false;
                        dd.bounce = false;
                        dd.origin = new Vector2(1, 1);


                        rnd = Rnd.Next(15, 35);

                        dd.DirVector = new Vector2(0, rnd);

                        // Each index puts its column at a fixed x: 1 at 50, 6 at 150, 4 at 250, 2
                        // at 350, 3 at 450, 8 at 550, 5 at 650 and 9 at 750, so the columns sit
                        // 100 apart.
                        if (justtoset == 1)
                            {
                            // Rounds: indices 2 and 3 appear at round 0, 1 at round 1, 4 to 6 at
                            // round 2, and 8 and 9 at round 3.
                            dd.roundnumberwhenactive = 1;
                            dd.colourspeed = 100;

                            dd.location = new Vector2(50, 0);

                            dd.SetAllColours(0, 0, 0, 60, 60, 60);
                            }
                        else if (justtoset == 2)
                            {
                            dd.roundnumberwhenactive = 0;
                            dd.colourspeed = 5;

                            dd.location = new Vector2(350, 0);

                            dd.SetAllColours(0, 0, 0, 110, 110, 110);
                            }
                        else if (justtoset == 3)
                            {
                            dd.roundnumberwhenactive = 0;
                            dd.colourspeed = 5;

                            dd.location = new Vector2(450, 0);
                            dd.SetAllColours(0, 0, 0, 90, 90, 90);
                            }
                        else if (justtoset == 4)
                            {
                            dd.roundnumberwhenactive = 2;
                            dd.colourspeed = 15;
                            dd.location = new Vector2(250, 0);
                            dd.SetAllColours(0, 0, 0, 20, 20, 20);
                            }
                        else if (justtoset == 5)
                            {
                            dd.roundnumberwhenactive = 2;
                            dd.colourspeed = 2;

                            dd.location = new Vector2(650, 0);

                            dd.SetAllColours(0, 0, 0, 80, 80, 80);
                            }
                        else if (justtoset == 6)
                            {
                            dd.roundnumberwhenactive = 2;
                            dd.colourspeed = 25;

                            dd.location = new Vector2(150, 0);
                            dd.SetAllColours(0, 0, 0, 95, 95, 95);
                            }
                        else if (justtoset == 8)
                            {
                            dd.roundnumberwhenactive = 3;
                            dd.colourspeed = 15;
                            dd.location = new Vector2(550, 0);

                            dd.SetAllColours(0, 0, 0, 70, 70, 70);
                            }
                        else if (justtoset == 9)
                            {
                            dd.roundnumberwhenactive = 3;
                            dd.colourspeed = 5;

                            dd.location = new Vector2(750, 0);

                            dd.SetAllColours(0, 0, 0, 40, 40, 40);
                            }

                        else
                            {
                            dd.active = false;
                            dd.roundnumberwhenactive = 100;
                            }
                        }
                    }




                //*************Brain nucleus for healing/ nerve endings

                if (ActiveLevel == 16)
                    {
                    // Level 16: indices 1 to 80 become horizontal strips, green for 1-40 and red
                    // for 41-80. There is no else, so index 0 and indices above 80 keep their
                    // prior state.
                    if ((justtoset >= 1) && (justtoset <= 80))
                        {
                        // Overwritten by the colour branch below for every index from 1 to 80, so
                        // this value never survives.
                        dd.roundnumberwhenactive = justtoset / 4;
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(4, 20);
                        // Square scale of 20 to 95 in steps of 5: rnd = 10 gives (50, 50).
                        dd.scale = new Vector2(5 * rnd, 5 * rnd);
                        rnd = Rnd.Next(0, 800);

                        // The vertical band comes from the index and mirrors around the middle.
                        // Indices 1-9 and 71-80 go to y 0-120, 10-19 and 61-70 to 120-240, 20-29
                        // and 51-60 to 240-360, and 30-50 to 360-480. For example, index 65 lands
                        // in 120-240 and index 60 in 240-360.
                        if ((justtoset < 10) || (justtoset > 70))
                            {
                            rnd2 = Rnd.Next(0, 120);
                            }

                        else if (((justtoset >= 10) && (justtoset < 20)) || (((justtoset <= 70) && (justtoset > 60))))
                            {
                            rnd2 = Rnd.Next(120, 240);
                            }
                        else if (((justtoset >= 20) && (justtoset < 30)) || (((justtoset <= 60) && (justtoset > 50))))
                            {
                            rnd2 = Rnd.Next(240, 360);
                            }
                        else
                            {
                            rnd2 = Rnd.Next(360, 480);
                            }
                        dd.location = new Vector2(rnd, rnd2);
                        dd.origin = new Vector2(1.0f, 1.0f);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.tiled = false;
                        dd.bounce = false;
                        int hl = Rnd.Next(20, 40);
                        if (Rnd.Next(0, 2) == 0) { hl *= -1; }
                        dd.DirVector = new Vector2(hl, 0);

                        if (justtoset <= 40)
                            {
                            // Five per round within each colour: index 23 gives round 4 in green,
                            // and index 63 gives (63 - 40) / 5 = 4 in red, so both halves are
                            // released at the same pace.
                            dd.roundnumberwhenactive = justtoset / 5;
                            dd.SetAllColours(0, 0, 0, 5, 22, 7);
                            }
                        else if ((justtoset > 40) && (justtoset <= 80))
                            {
                            dd.roundnumberwhenactive = (justtoset - 40) / 5;
                            dd.SetAllColours(0, 0, 0, 22, 4, 4);
                            }
                        }
                    }





                //*************Nerve type effect

                if (ActiveLevel == 17)
                    {
                    // Level 17: index 1 is a tiled backdrop, 2 to 20 are vertical bars moving
                    // along negative x, and 21 to 40 are small Sprite03 dots moving along negative
                    // y. There is no else, so other indices keep their previous state.
                    if ((justtoset == 1))
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 80, 45, 45);
                        dd.colourspeed = 100;

                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;

                        dd.location = new Vector2(0, 0);
                        dd.scale = new Vector2(1, 800);
                        }
                    else if (justtoset >= 2 && justtoset <= 20)
                        {
                        // The cast truncates: index 2 gives 1, index 13 gives 10 and index 20
                        // gives 15.
                        dd.roundnumberwhenactive = (int)(justtoset / 1.3f);
                        dd.colourspeed = 20;
                        dd.scale = new Vector2(15, 480);

                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        // Y is fixed at 240, and only x is random.
                        dd.location = new Vector2(rnd, 240);

                        dd.origin = new Vector2(1.0f, 1.0f);
                        dd.SetAllColours(0, 0, 0, 35, 25, 25);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.tiled = false;
                        dd.bounce = false;
                        int hl = Rnd.Next(45, 90);
                        // Always negative, with a size of 45 to 90.
                        hl *= -1;
                        dd.DirVector = new Vector2(hl, 0.0f);
                        }
                    else if (justtoset >= 21 && justtoset <= 40)
                        {
                        // Same pacing as the bars, offset by 20: index 21 gives 0 and index 40
                        // gives 15.
                        dd.roundnumberwhenactive = (int)((justtoset - 20) / 1.3f);
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(1, 5);
                        // Scale of rnd / 15: rnd = 3 gives 0.2.
                        dd.scale = new Vector2(rnd / 15.0f, rnd / 15.0f);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, 240);

                        // Both origin coordinates are taken from the sprite's Width.
                        dd.origin = new Vector2(LeveleffectsSprite03.Width / 2, LeveleffectsSprite03.Width / 2);
                        dd.SetAllColours(0, 0, 0, 35, 25, 25);
                        dd.Sprite = LeveleffectsSprite03;
                        dd.tiled = false;
                        dd.bounce = false;
                        int hl = Rnd.Next(45, 90);
                        hl *= -1;
                        dd.DirVector = new Vector2(0.0f, hl);
                        }
                    }


                //******************Neurone nucleus for healing heart etc

                if (ActiveLevel == 18)
                    {
                    // Level 18: index 2 is a centred pulse whose scale cycles between zero and
                    // (440, 264), index 1 is a tiled full-screen layer, and all others are
                    // switched off.
                    if ((justtoset == 2))
                        {
                        dd.roundnumberwhenactive = 0;


                        dd.colourspeed = 200;

                        dd.SetAllColours(0, 0, 0, 150, 115, 40);


                        dd.Sprite = LeveleffectsSprite02;

                        dd.origin = new Vector2(dd.Sprite.Width / 2, dd.Sprite.Height / 2);
                        dd.location = new Vector2(400, 240);



                        // Starts at the big target, with scaledirection 0. Its scalespeed of 5.8
                        // is far above the 0.01 used for small floaters, because the scale here is
                        // in the hundreds.
                        dd.scale = new Vector2(440, 264);


                        dd.scalecycle = true;
                        dd.scaletargetsmall = new Vector2(0, 0);
                        dd.scaletargetbig = new Vector2(440, 264);
                        dd.scalepausestatic = 1;
                        dd.scalepausevalue = 1;
                        dd.tiled = false;
                        dd.scaledirection = 0;
                        // scalepausevaluelow is 2000, while scalepausestatic and scalepausevalue
                        // are 1.
                        dd.scalepausevaluelow = 2000;
                        dd.scalespeed = 5.8f;
                        }

                    else if (justtoset == 1)
                        {
                        // Index 1 is tiled over ReferencescreenRes, active from round 1 with
                        // colourspeed 200.
                        dd.SetAllColours(0, 0, 0, 20, 20, 10);
                        dd.Sprite = LeveleffectsSprite02;
                        dd.tiled = true;
                        dd.scale = ReferencescreenRes;
                        dd.roundnumberwhenactive = 1;
                        dd.colourspeed = 200;
                        }

                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }



                //****Visual Cortex effects
                if (ActiveLevel == 19)
                    {
                    // Level 19: indices 1 and 2 are tiled layers active from round 0, 3 to 40 are
                    // thin vertical lines that sweep along x while their width cycles, and the
                    // rest are switched off.
                    if (justtoset == 2)
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite01;
                        // Index 2 is a white tiled layer with colourspeed 10. Index 1 below is a
                        // dim one with colourspeed 100.
                        dd.SetAllColours(0, 0, 0, 255, 255, 255);
                        dd.colourspeed = 10;

                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;

                        dd.location = new Vector2(0, 0);
                        dd.scale = new Vector2(1, 1);
                        }
                    else if (justtoset == 1)
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite02;
                        dd.SetAllColours(0, 0, 0, 30, 30, 30);
                        dd.colourspeed = 100;

                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;

                        dd.location = new Vector2(0, 0);
                        dd.scale = new Vector2(1, 1);
                        }

                    else if ((justtoset >= 3) && (justtoset <= 40))
                        {
                        // The cast truncates: index 3 gives 1, and index 40 gives 14.
                        dd.roundnumberwhenactive = (int)(justtoset / 2.8f);
                        dd.colourspeed = 200;
                        rnd = Rnd.Next(5, 15);
                        dd.scale = new Vector2(10, 480);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, 240);
                        dd.origin = new Vector2(1.0f, 1.0f);
                        dd.SetAllColours(0, 0, 0, 30, 30, 30);
                        dd.Sprite = LeveleffectsSprite03;
                        dd.tiled = false;
                        dd.bounce = false;
                        // Speed of 40 to 120 with a random sign.
                        int hl = Rnd.Next(40, 120);
                        if (Rnd.Next(0, 2) == 0) { hl *= -1; }
                        dd.DirVector = new Vector2(hl, 0);







                        dd.scale = new Vector2(10, 480);


                        dd.scalecycle = true;
                        // Width cycles between 0 and a random value of 3 to 10, while height stays
                        // 480. The starting width of 10 set above is at or past the top of that
                        // range.
                        dd.scaletargetsmall = new Vector2(0, 480);
                        rnd = Rnd.Next(3, 10);
                        dd.scaletargetbig = new Vector2(rnd, 480);
                        // This second draw of 4 to 10 becomes scalepausevaluelow a few lines down,
                        // while scalepausestatic is fixed at 1 and scalepausevalue starts at 0.
                        rnd = Rnd.Next(4, 10);
                        dd.scalepausestatic = 1;
                        dd.scalepausevalue = 0;
                        dd.tiled = false;
                        dd.scaledirection = 0;
                        dd.scalepausevaluelow = rnd;
                        dd.scalespeed = 20.0f;
                        dd.scalespeed = 20.0f;
                        }

                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }

                //***********Left and Right Eye Effects

                if (ActiveLevel == 20)
                    {
                    // Level 20: indices 1 and 2 start at the left and right edges and move along
                    // negative x at 450 from round 0. Indices 3 and 4 start at the same edges and
                    // move along positive x from round 3. Indices 5 to 42 are scale-cycling
                    // diagonal movers. There is no else, so other indices keep their previous
                    // state.
                    if ((justtoset == 1) || (justtoset == 2))
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 0, 50, 70);
                        dd.colourspeed = 20;

                        dd.tiled = false;

                        // Origin at the sprite centre, using integer halves of Width and Height.
                        dd.origin = new Vector2(LeveleffectsSprite01.Width / 2, LeveleffectsSprite01.Height / 2);
                        dd.DirVector = Vector2.Zero;

                        dd.Sprite = LeveleffectsSprite01;
                        dd.bounce = false;



                        // Replaces the zero vector set a few lines up.
                        dd.DirVector = new Vector2(-450, 0);

                        dd.scale = new Vector2(1, 1);
                        if (justtoset == 1)
                            {
                            dd.location = new Vector2(0, 240);
                            }
                        else
                            {
                            dd.location = new Vector2(800, 240);
                            }
                        }
                    else if (justtoset == 3 || (justtoset == 4))
                        {
                        dd.origin = new Vector2(LeveleffectsSprite01.Width / 2, LeveleffectsSprite01.Height / 2);

                        dd.roundnumberwhenactive = 3;
                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 50, 0, 90);
                        dd.colourspeed = 20;

                        dd.tiled = false;
                        dd.DirVector = Vector2.Zero;

                        // Replaced below by the edge position chosen from the index.
                        dd.location = new Vector2(400, 240);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.bounce = false;



                        dd.DirVector = new Vector2(450, 0);

                        dd.scale = new Vector2(1, 1);
                        if (justtoset == 3)
                            {
                            dd.location = new Vector2(0, 240);
                            }
                        else
                            {
                            dd.location = new Vector2(800, 240);
                            }
                        }
                    else if ((justtoset >= 5) && (justtoset <= 42))
                        {
                        // Replaced by (1, 1) a few lines down, and the scale (15, 480) is likewise
                        // replaced by (1, 1).
                        dd.origin = new Vector2(LeveleffectsSprite02.Width / 2, LeveleffectsSprite02.Width / 2);
                        // Index 5 gives 3, and index 42 gives 32.
                        dd.roundnumberwhenactive = (int)(justtoset / 1.3f);
                        dd.colourspeed = 20;
                        dd.scale = new Vector2(15, 480);

                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, 240);

                        dd.origin = new Vector2(1.0f, 1.0f);
                        dd.SetAllColours(0, 0, 0, 85, 85, 85);
                        dd.Sprite = LeveleffectsSprite02;
                        dd.tiled = false;
                        dd.bounce = false;
                        int hl = Rnd.Next(35, 60);
                        hl *= -1;
                        // The same negative value on both axes, so each mover travels along the
                        // diagonal on which x and y both decrease.
                        dd.DirVector = new Vector2(hl, hl);
                        dd.scale = new Vector2(1, 1);
                        dd.scalecycle = true;
                        rnd = Rnd.Next(3, 25);
                        // The small target is rnd / 10 and the big one is rnd / 5, so the big
                        // target is always twice the small one: rnd = 10 gives 1.0 and 2.0.
                        dd.scaletargetsmall = new Vector2(rnd / 10.0f, rnd / 10.0f);
                        dd.scaletargetbig = new Vector2(rnd / 5.0f, rnd / 5.0f);
                        rnd = Rnd.Next(0, 2);

                        dd.scalepausestatic = 0.0f;
                        dd.scalepausevalue = 0.0f;
                        dd.tiled = false;
                        dd.scaledirection = 0;
                        dd.scalepausevaluelow = 0.0f;
                        dd.scalespeed = 0.9f;
                        }
                    }

                //Respiratory system colour changes
                if (ActiveLevel == 21)
                    {

                    // Level 21 follows the level 6 layout. Index 1 is a tiled, bouncing layer,
                    // indices 3 to 79 are movers starting at (0, 0), and 0, 2 and indices from 80
                    // up are switched off.
                    dd.colourspeed = 45;

                    if (justtoset == 1)
                        {


                        // Index 1 appears at round 5.
                        dd.roundnumberwhenactive = 5;
                        //floater
                        dd.colourspeed = 14;
                        dd.scale = Vector2.One;
                        dd.location = new Vector2(400, 240);
                        dd.origin = new Vector2(400, 240);
                        dd.SetAllColours(0, 0, 0, 60, 170, 60);

                        dd.Sprite = LeveleffectsSprite01;
                        dd.tiled = true;

                        dd.scale = new Vector2(0.9f, 0.9f);
                        dd.bounce = true;
                        }




                    else if ((justtoset > 2) && (justtoset < 80))
                        {
                        dd.location = Vector2.Zero;
                        dd.SetAllColours(0, 0, 0, 50, 50, 50);
                        dd.Sprite = LeveleffectsSprite02;
                        int dirmulti = Rnd.Next(9, 20);
                        // Scale of 0.9 to 1.9: dirmulti 15 gives 1.5.
                        dd.scale = new Vector2(dirmulti / 10.0f, dirmulti / 10.0f);

                        dd.bounce = false;

                        int dir = Rnd.Next(30, 50);
                        int dir2 = Rnd.Next(30, 50);

                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                        dd.DirVector = new Vector2(dir, dir2);
                        // Eight per round: index 3 gives 0, and index 79 gives 9.
                        dd.roundnumberwhenactive = (int)(justtoset / 8.0f);
                        }

                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                //Inside nasal duct background

                if (ActiveLevel == 22)
                    {
                    // Level 22 repeats the level 5 floaters for indices 0 to 15, with a darker
                    // colour, so the rounds run from 0 to 15.
                    if (justtoset >= 0 && justtoset <= 15)
                        {

                        dd.colourspeed = 100;
                        dd.location = new Vector2(400, 240);
                        dd.origin = new Vector2(400, 240);
                        dd.SetAllColours(0, 0, 0, 50, 25, 0);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.scale = Vector2.One;
                        dd.roundnumberwhenactive = justtoset;

                        // Always true here, since the outer test already requires justtoset >= 0.
                        if ((justtoset >= 0))
                            {
                            rnd = Rnd.Next(5, 10);
                            dd.scale = new Vector2(0.9f, 0.9f);
                            dd.bounce = true;
                            int dir = Rnd.Next(50, 90);
                            int dir2 = Rnd.Next(50, 90);
                            if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                            if (Rnd.Next(0, 2) == 0) { dir *= -1; }


                            dd.DirVector = new Vector2(dir, dir2);
                            }
                        }



                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                //nasal duct effects

                if (ActiveLevel == 23)
                    {

                    // Level 23 defaults. Indices 23 to 44 then become horizontal bars 800 by 10
                    // moving along y, 45 to 66 become small Sprite03 dots, and the rest are
                    // switched off.
                    dd.colourspeed = 15;

                    dd.location = new Vector2(100, 60);
                    dd.origin = Vector2.Zero;

                    if ((justtoset >= 23) && (justtoset <= 44))
                        {
                        dd.bounce = false;
                        dd.origin = Vector2.Zero;
                        dd.Sprite = LeveleffectsSprite02;
                        // One bar per round: index 23 gives round 1, and index 44 gives round 22.
                        dd.roundnumberwhenactive = justtoset - 22;
                        dd.tiled = false;
                        dd.SetAllColours(0, 0, 0, 90, 20, 20);
                        dd.colourspeed = 25;
                        dd.active = false;
                        dd.scale = new Vector2(800, 10);
                        rnd = Rnd.Next(0, 800);
                        // Bars start at x 0 and a random y from 0 to 800, and move along positive
                        // y at 220 to 420.
                        dd.location = new Vector2(0, rnd);
                        rnd = Rnd.Next(220, 420);
                        dd.DirVector = new Vector2(0, rnd);
                        }

                    else if ((justtoset >= 45) && (justtoset <= 66))
                        {
                        dd.bounce = false;
                        dd.origin = new Vector2(LeveleffectsSprite03.Width / 2, LeveleffectsSprite03.Width / 2);
                        dd.Sprite = LeveleffectsSprite03;
                        // Index 45 gives round 1 and index 66 gives round 22, matching the bars
                        // one for one.
                        dd.roundnumberwhenactive = justtoset - 44;
                        dd.tiled = false;
                        dd.SetAllColours(0, 0, 0, 90, 20, 20);
                        dd.colourspeed = 25;
                        dd.active = false;
                        rnd = Rnd.Next(5, 50);
                        // Scale of rnd / 100: rnd = 25 gives 0.25.
                        dd.scale = new Vector2(rnd / 100.0f, rnd / 100.0f);
                        int mx = Rnd.Next(0, 800);
                        int my = Rnd.Next(0, 480);
                        dd.location = new Vector2(mx, my);
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                //Lung sacs
                if (ActiveLevel == 24)
                    {

                    // Level 24: indices 3 to 90 are tiny scale-cycling cells, all active from
                    // round 0. Indices 1 and 2 are two large sprites centred at (400, 800). Index
                    // 0 and indices above 90 are switched off.
                    if ((justtoset >= 3) && (justtoset <= 90))
                        {
                        dd.roundnumberwhenactive = 0;
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(1, 3);
                        // Scale of 0.1 times rnd: rnd = 2 gives 0.2.
                        dd.scale = new Vector2(0.1f * rnd, 0.1f * rnd);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, rnd2);
                        dd.origin = new Vector2(1.0f, 1.0f);

                        dd.Sprite = LeveleffectsSprite03;
                        dd.SetAllColours(0, 0, 0, 110, 110, 110);

                        dd.tiled = false;
                        dd.bounce = true;
                        int dir = Rnd.Next(2, 10);
                        int dir2 = Rnd.Next(2, 10);
                        if (Rnd.Next(0, 2) == 0) { dir2 *= -1; }
                        if (Rnd.Next(0, 2) == 0) { dir *= -1; }
                        dd.DirVector = new Vector2(dir, dir2);

                        //Scalify
                        dd.scalecycle = true;
                        dd.scaletargetsmall = new Vector2(0.1f, 0.1f);
                        dd.scaletargetbig = dd.scale;
                        rnd = Rnd.Next(1, 5);
                        dd.scalepausestatic = rnd;
                        dd.scalepausevalue = dd.scalepausestatic;
                        dd.scalepausevaluelow = dd.scalepausestatic;
                        dd.scaledirection = 1;
                        // Overrides the bounce = true set above.
                        dd.bounce = false;
                        dd.scalespeed = 0.01f;
                        }
                    else if (justtoset == 2)
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 65, 65, 25);
                        dd.colourspeed = 20;

                        dd.tiled = false;
                        dd.DirVector = Vector2.Zero;


                        dd.DirVector = new Vector2(0, 0);
                        dd.bounce = false;
                        dd.scale = new Vector2(1.5f, 1.5f);
                        dd.origin = new Vector2(dd.Sprite.Width / 2, dd.Sprite.Height / 2);
                        // Both large sprites sit at y 800, past the 0 to 480 range used for random
                        // positions elsewhere. Index 1 is slightly larger, at 1.55 against 1.5.
                        dd.location = new Vector2(400, 800);
                        }
                    else if (justtoset == 1)
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 20, 20, 60);
                        dd.colourspeed = 20;

                        dd.tiled = false;
                        dd.DirVector = Vector2.Zero;


                        dd.DirVector = new Vector2(0, 0);
                        dd.bounce = false;
                        dd.scale = new Vector2(1.55f, 1.55f);
                        dd.origin = new Vector2(dd.Sprite.Width / 2, dd.Sprite.Height / 2);
                        dd.location = new Vector2(400, 800);
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }



                //***********************Lung Vains
                if (ActiveLevel == 25)
                    {

                    // Level 25 defaults. Indices 1 to 40 then become moving bars, and the rest are
                    // switched off.
                    dd.colourspeed = 15;

                    dd.location = new Vector2(100, 60);
                    dd.origin = Vector2.Zero;

                    // Indices 1 to 20 become vertical bars 10 by 480 moving along x at 20 to 80 in
                    // either direction.
                    if ((justtoset >= 1) && (justtoset <= 20))
                        {
                        dd.bounce = false;
                        dd.origin = Vector2.Zero;
                        dd.Sprite = LeveleffectsSprite02;
                        // Index 1 gives round 0, and index 20 gives round 15.
                        dd.roundnumberwhenactive = (int)(justtoset / 1.3f);
                        dd.tiled = false;
                        // The green channel is drawn per bar from 0 to 80, with blue fixed at 110.
                        int poob = Rnd.Next(0, 80);
                        dd.SetAllColours(0, 0, 0, 0, poob, 110);
                        dd.colourspeed = 25;
                        dd.active = false;
                        dd.scale = new Vector2(10, 480);
                        rnd = Rnd.Next(0, 400);
                        dd.location = new Vector2(rnd, 0);
                        rnd = Rnd.Next(20, 80);

                        int reonn = Rnd.Next(0, 2);
                        if (reonn == 0)
                            {
                            dd.DirVector = new Vector2(rnd, 0);
                            }
                        else
                            {
                            dd.DirVector = new Vector2(-rnd, 0);
                            }
                        }



                    else if ((justtoset >= 20) && (justtoset <= 40))
                        {
                        // Index 20 is already taken by the first branch, so this branch serves 21
                        // to 40: horizontal bars 800 by 10 moving along y at 20 to 50 in either
                        // direction.
                        dd.bounce = false;
                        dd.origin = Vector2.Zero;
                        dd.Sprite = LeveleffectsSprite02;
                        // Index 21 gives 0, and index 40 gives 15.
                        dd.roundnumberwhenactive = (int)((justtoset - 20) / 1.3f);
                        dd.tiled = false;
                        int eool = Rnd.Next(0, 80);
                        dd.SetAllColours(0, 0, 0, 0, eool, 110);
                        dd.colourspeed = 25;
                        dd.active = false;
                        dd.scale = new Vector2(800, 10);
                        rnd = Rnd.Next(0, 800);
                        dd.location = new Vector2(0, rnd);
                        rnd = Rnd.Next(20, 50);

                        int foof = Rnd.Next(0, 2);
                        if (foof == 0)
                            {
                            dd.DirVector = new Vector2(0, rnd);
                            }
                        else
                            {
                            dd.DirVector = new Vector2(0, -rnd);
                            }
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                // Right cornery thing

                if (ActiveLevel == 26)
                    {

                    // Level 26 defaults. Indices 0 to 80 then become 81 red columns, and indices
                    // above 80 are switched off.
                    dd.colourspeed = 15;

                    dd.location = new Vector2(100, 60);
                    dd.origin = Vector2.Zero;

                    if ((justtoset >= 0) && (justtoset <= 80))
                        {
                        dd.bounce = false;
                        dd.origin = Vector2.Zero;
                        dd.Sprite = LeveleffectsSprite02;
                        dd.roundnumberwhenactive = 0;
                        dd.tiled = false;
                        dd.SetAllColours(0, 0, 0, 200, 20, 20);
                        dd.colourspeed = 40;
                        dd.active = false;
                        dd.scale = new Vector2(10, 480);
                        rnd = Rnd.Next(0, 480);
                        // Columns are spaced at x = index * 10, so index 0 sits at 0 and index 80
                        // at 800, each at a random starting y.
                        dd.location = new Vector2(justtoset * 10, rnd);
                        rnd = Rnd.Next(20, 100);

                        // Always along positive y, at 20 to 100. All columns start inactive with
                        // round 0.
                        dd.DirVector = new Vector2(0, rnd);
                        }

                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }
                    }


                // Left cornery thing

                if (ActiveLevel == 27)
                    {

                    // Level 27 defaults. Indices 1 to 80 burst out from (400, 240), 81 is a
                    // scale-cycling sprite, 83 is a wide strip, and the others, including 82, are
                    // switched off.
                    dd.colourspeed = 15;

                    dd.location = new Vector2(100, 60);
                    dd.origin = Vector2.Zero;

                    if ((justtoset >= 1) && (justtoset <= 80))
                        {
                        dd.bounce = true;
                        dd.origin = Vector2.Zero;
                        dd.Sprite = LeveleffectsSprite02;
                        // Four per round: index 1 gives 0, and index 80 gives 20.
                        dd.roundnumberwhenactive = (int)(justtoset / 4.0f);
                        dd.tiled = false;
                        dd.SetAllColours(0, 0, 0, 70, 70, 0);
                        dd.colourspeed = 25;
                        dd.active = false;
                        rnd = Rnd.Next(5, 10);
                        dd.scale = Vector2.One;
                        rnd = Rnd.Next(0, 400);
                        dd.location = new Vector2(400, 240);
                        int reonn = Rnd.Next(30, 80);
                        int reonn2 = Rnd.Next(30, 80);
                        // rnd picks the quadrant: 0 gives (+, +), 1 gives (+, -), 2 gives (-, -)
                        // and any other value gives (-, +).
                        rnd = Rnd.Next(0, 4); ;
                        if (rnd == 0)
                            {
                            dd.DirVector = new Vector2(reonn, reonn2);
                            }

                        else if (rnd == 1)
                            {
                            dd.DirVector = new Vector2(reonn, -reonn2);
                            }
                        else if (rnd == 2)
                            {
                            dd.DirVector = new Vector2(-reonn, -reonn2);
                            }

                        else
                            {
                            dd.DirVector = new Vector2(-reonn, reonn2);
                            }
                        }
                    else if (justtoset == 81)
                        {
                        // Indices 81 and 83 use colourspeed 500, far above the other values in
                        // this table.
                        dd.colourspeed = 500;

                        dd.bounce = false;
                        dd.origin = new Vector2(LeveleffectsSprite03.Width / 2, LeveleffectsSprite03.Width / 2);
                        dd.Sprite = LeveleffectsSprite03;
                        dd.roundnumberwhenactive = 0;
                        dd.tiled = false;
                        dd.SetAllColours(0, 0, 0, 0, 70, 0);
                        dd.active = false;
                        // Starts at zero and cycles up toward (2, 2). scalepausevalue starts at
                        // 1000, while scalepausestatic is 1.
                        dd.scale = new Vector2(0, 0);
                        dd.location = new Vector2(400, 240);
                        dd.scalecycle = true;
                        dd.scaletargetsmall = new Vector2(0, 0);
                        dd.scaletargetbig = new Vector2(2, 2);
                        dd.scalepausestatic = 1;
                        dd.scalepausevalue = 1000;
                        dd.tiled = false;
                        dd.scaledirection = 1;
                        dd.scalepausevaluelow = 0.0f;
                        dd.scalespeed = 0.03f;
                        }
                    else if (justtoset == 83)
                        {
                        dd.colourspeed = 500;

                        dd.bounce = false;
                        dd.origin = new Vector2(LeveleffectsSprite03.Width / 2, LeveleffectsSprite03.Width / 2);

                        dd.location = new Vector2(400, 240);
                        // Replaced by (800, 1) below, so this entry ends as a strip 800 wide.
                        dd.scale = new Vector2(20, 20);
                        dd.Sprite = LeveleffectsSprite03;


                        dd.roundnumberwhenactive = 0;
                        dd.tiled = false;
                        dd.SetAllColours(0, 0, 0, 140, 70, 0);
                        dd.active = false;
                        dd.scale = new Vector2(800, 1);
                        }
                    else
                        {
                        dd.active = false;
                        dd.roundnumberwhenactive = 100;
                        }


                    }


                //Area above heart effects
                if (ActiveLevel == 28)
                    {
                    // Level 28: index 1 is a tiled backdrop, 2 to 20 are bouncing dots, and 21 to
                    // 60 are non-bouncing dots moving the other way. There is no else, so other
                    // indices keep their state.
                    if ((justtoset == 1))
                        {
                        dd.roundnumberwhenactive = 0;

                        dd.Sprite = LeveleffectsSprite01;
                        dd.SetAllColours(0, 0, 0, 20, 60, 20);
                        dd.colourspeed = 100;

                        dd.tiled = true;
                        dd.DirVector = Vector2.Zero;

                        dd.location = new Vector2(0, 0);
                        dd.scale = new Vector2(1, 800);
                        }
                    else if (justtoset >= 2 && justtoset <= 20)
                        {
                        // Index 2 gives 1, and index 20 gives 10.
                        dd.roundnumberwhenactive = (int)(justtoset / 2.0f);
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(1, 3);
                        dd.scale = new Vector2(rnd / 15.0f, rnd / 15.0f);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, 240);

                        dd.origin = new Vector2(LeveleffectsSprite03.Width / 2, LeveleffectsSprite03.Width / 2);
                        dd.SetAllColours(0, 0, 0, 65, 35, 10);
                        dd.Sprite = LeveleffectsSprite03;
                        dd.tiled = false;
                        dd.bounce = true;
                        int hl = Rnd.Next(70, 140);
                        hl *= -1;
                        // hl is negative, so -hl gives a positive y of 70 to 140, opposite in sign
                        // to indices 21 to 60.
                        dd.DirVector = new Vector2(0.0f, -hl);
                        }
                    else if (justtoset >= 21 && justtoset <= 60)
                        {
                        // Six per round: index 21 gives 0, and index 60 gives 6.
                        dd.roundnumberwhenactive = (int)((justtoset - 20) / 6.0f);
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(1, 3);
                        dd.scale = new Vector2(rnd / 15.0f, rnd / 15.0f);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, 240);

                        dd.origin = new Vector2(LeveleffectsSprite03.Width / 2, LeveleffectsSprite03.Width / 2);
                        dd.SetAllColours(0, 0, 0, 35, 35, 10);
                        dd.Sprite = LeveleffectsSprite03;
                        dd.tiled = false;
                        dd.bounce = false;
                        int hl = Rnd.Next(45, 90);
                        hl *= -1;
                        dd.DirVector = new Vector2(0.0f, hl);
                        }
                    }

                //Spiney effect
                if (ActiveLevel == 29)
                    {
                    // Level 29: indices 1 to 40 are rotating sprites whose x speed depends on
                    // their size, and 81 to 88 are inactive dots. There is no else, so other
                    // indices keep their state.
                    if ((justtoset >= 1) && (justtoset <= 40))
                        {
                        dd.rotation = true;
                        // Ten per round: indices 1 to 9 give 0, and index 40 gives 4.
                        dd.roundnumberwhenactive = justtoset / 10;
                        dd.colourspeed = 20;
                        rnd = Rnd.Next(3, 10);
                        dd.scale = new Vector2(rnd / 10.0f, rnd / 10.0f);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        dd.location = new Vector2(rnd, rnd2);
                        // Replaced a few lines down by an origin taken from half of Width on both
                        // axes.
                        dd.origin = new Vector2(1.0f, 1.0f);
                        dd.SetAllColours(0, 0, 0, 100, 100, 100);
                        dd.Sprite = LeveleffectsSprite01;
                        dd.tiled = false;
                        dd.bounce = false;
                        dd.origin = new Vector2(LeveleffectsSprite01.Width / 2, LeveleffectsSprite01.Width / 2);
                        // Speed is the scale times 250, so larger sprites move faster: a scale of
                        // 0.6 gives an x speed of 150.
                        dd.DirVector = new Vector2(dd.scale.X * 250, 0);
                        }

                    else if ((justtoset >= 81) && (justtoset <= 88))
                        {
                        dd.bounce = false;
                        dd.origin = new Vector2(LeveleffectsSprite03.Width / 2, LeveleffectsSprite03.Width / 2);
                        dd.Sprite = LeveleffectsSprite03;
                        // Index 81 gives 0, and index 88 gives 4.
                        dd.roundnumberwhenactive = (justtoset - 80) / 2;
                        dd.tiled = false;
                        dd.SetAllColours(0, 0, 0, 90, 20, 20);
                        dd.colourspeed = 5;
                        dd.active = false;
                        rnd = Rnd.Next(5, 50);
                        dd.scale = new Vector2(rnd / 100.0f, rnd / 100.0f);
                        int mx = Rnd.Next(0, 800);
                        int my = Rnd.Next(0, 480);
                        dd.location = new Vector2(mx, my);
                        }
                    }

                // Called for every entry after its level block, including entries no block
                // assigned, so it sees the final settings of this pass.
                dd.UpdateonRoundComplete();

                // Advanced after each entry so that the next pass sees the next index.
                justtoset++;
                }


            // rnd is a Game1 field rather than a local, so this final value stays visible after
            // the method returns. It is the result of Rnd.Next(0, 5) on level 0 and -1 on any
            // other level that reaches this point.
            if (ActiveLevel == 0)
                {
                rnd = Rnd.Next(0, 5);
                }
            else
                {
                rnd = -1;
                }

            }



        }
    }
