/*
 * Prepares and runs the end-of-level sequence and sets up the animated background effects for each
 * level. SetUpMicroOrganismLevelEffects walks the leveleffects collection once. Keyed on
 * ActiveLevel and each element's position, it turns elements into tiled bands, moving particles or
 * switched-off slots, and gives each a round number. SetUpNewMissionResultsScreen is the entry to
 * the results screen: it resets the results state and bumps the play count, and on a win or in
 * survival calls SetUpNewHighScoreandAwardKnowledge to store the score, unlock the next level and
 * add knowledge before saving. UpdateMissionResultsScreen then runs each frame. It calls PlayMusic
 * to fade and restart the soundtrack, animates the rank count-up toward NewRank and leaves the
 * screen on tap, back or confirm, reading the Game1 fields the setup call prepared.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Audio;
using ObtaTix;
using ObtaTix.Audio;
using Microsoft.Xna.Framework.Media;
using ObtaTix.Engine.Localization;
using Microsoft.Xna.Framework.Input;


namespace ObtaTix
{
    public partial class Game1
    {
        /// <summary>
        /// Gives each leveleffects element a role for the current level from its zero-based
        /// position TextureToUse. Position 0, and on some levels 1 or 2, becomes a tiled band from
        /// LeveleffectsSprite02 or LeveleffectsSprite03. Positions up to a per-level limit become
        /// LeveleffectsSprite01 particles with a random start and DirVector, and later positions
        /// are switched off. Levels outside 0 to 9 match no branch, so their elements get only the
        /// two resets at the top of the loop.
        /// </summary>
        public void SetUpMicroOrganismLevelEffects()
        {
            // Reused for every element; Rnd.Next excludes its upper bound, so Rnd.Next(5, 10)
            // yields 5 to 9 and Rnd.Next(0, 2) is a coin flip.
            int speed, Dir, DirOrSpeed;
            // Counts elements as the loop runs, so it always equals the current element's index in
            // leveleffects.
            int TextureToUse = 0;
            int RandomTexture = Rnd.Next(0, 6);
            foreach (Leveleffects L in leveleffects)
            {
                // Defaults applied before each branch: band branches turn UniformRescale off
                // again, and every branch except the switched-off one sets drawtorectangle back to
                // true.
                L.UniformRescale = true;
                L.drawtorectangle = false;
              
                // Level 0 uses only three elements: tiled bands at positions 0 and 1, one from
                // each band sprite, and a single rotating particle at position 2.
                if (ActiveLevel == 0)
                {
                    if (TextureToUse == 0)
                    {
                        L.colourspeed = 22;
                        L.scale = new Vector2(800, 1f);
                        L.location = new Vector2(0, 0);
                        L.origin = new Vector2(400f, 0);
                        L.SetAllColours(0, 0, 0, 80, 20, 80);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        // Bands here get round 0, switched-off slots get 100, and particles on
                        // other levels get a fraction of their position.
                        L.roundnumberwhenactive = 0;

                    }
                    else if (TextureToUse == 1)
                    {
                        L.colourspeed = 15;
                        L.scale = new Vector2(800f, 15f);
                        L.location = new Vector2(0, 0);
                        L.origin = new Vector2(0, 0);
                        L.SetAllColours(0, 0, 0, 30, 50, 70);
                        L.Sprite = LeveleffectsSprite03;
                        L.DrawRect = Sprite03Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;

                    }
                    else if (TextureToUse == 2)
                    {
                        L.Sprite = LeveleffectsSprite01;
                        L.SetAllColours(0, 0, 0, 55, 55, 120);
                        // Random start inside an 800 by 480 area: X is 0 to 799 and Y is 0 to 479
                        // because the upper bounds are excluded.
                        L.location.Y = Rnd.Next(0, 480);
                        L.location.X = Rnd.Next(0, 800);
                        L.colourspeed = 55;
                        L.bounce = false;
                        L.rotation = true;
                        L.RotationSpeed = 30f;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        // Centering the origin on Sprite01Rect makes the particle rotate about its
                        // middle.
                        L.origin = new Vector2(Sprite01Rect.Width * 0.5f, Sprite01Rect.Height * 0.5f);
                        L.scale = new Vector2(0.2f, 0.2f);
                        // Both components are 5 to 9 in size and each gets its own random sign, so
                        // speed 7 and Dir -6 give DirVector (7, -6), one of four diagonal drifts.
                        speed = Rnd.Next(5, 10);
                        Dir = Rnd.Next(5, 10);

                        if (Rnd.Next(0, 2) == 0)
                        {
                            Dir = Dir * -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            speed = speed * -1;
                        }

                        L.DirVector = new Vector2(speed, Dir);
                        L.roundnumberwhenactive = 0;


                    }

                    else
                    {

                        // Every position past the last used one is switched off and given round
                        // 100.
                        L.active = false;
                        L.roundnumberwhenactive = 100;
                    }


                }
                else if (ActiveLevel == 1)
                {
                    // Level 1 has one band at position 0, and positions 1 to 49 become particles
                    // moving only along Y.
                    if (TextureToUse == 0)
                    {

                        L.colourspeed = 26;
                        L.scale = new Vector2(800f, 1f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 4, 4, 45);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;

                    }
                    else if (TextureToUse < 50)
                    {
                        L.Sprite = LeveleffectsSprite01;
                        L.SetAllColours(0, 0, 0, 10, 10, 75);
                        L.location.Y = Rnd.Next(0, 480);
                        L.location.X = Rnd.Next(0, 800);
                        L.colourspeed = 15;
                        L.bounce = false;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        speed = Rnd.Next(20, 40);
                        // Scale comes from speed before its sign flip, so a draw of 30 gives scale
                        // 0.3; DirVector has X 0 and Y from 5 to 99.
                        L.scale = new Vector2(((float)speed / 100f), ((float)speed / 100f));
                        Dir = Rnd.Next(5, 100);
                        DirOrSpeed = Rnd.Next(0, 2);
                        L.tiled = false;

                        if (Rnd.Next(0, 2) == 0)
                        {
                            speed = speed * -1;
                        }
                        L.DirVector = new Vector2(0, Dir);
                        // Integer division staggers particles in groups of five: positions 1 to 4
                        // get round 0, 5 to 9 get round 1, and 49 gets round 9.
                        L.roundnumberwhenactive = (TextureToUse / 5);


                    }

                    else
                    {

                        L.active = false;
                        L.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 2)
                {
                    // Level 2 has one band and makes positions 1 to 29 bouncing, rotating
                    // particles.
                    if (TextureToUse == 0)
                    {

                        L.colourspeed = 10;
                        L.scale = new Vector2(800f, 1f);
                        L.location = new Vector2(400f, 240f);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 89, 105, 9);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;
                    }
                    else if (TextureToUse < 30)
                    {
                        // colourspeed is assigned again below, so 15 is the value that stays.
                        L.colourspeed = 10;
                        L.Sprite = LeveleffectsSprite01;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.SetAllColours(0, 0, 0, 105, 209, 00);
                        L.location.Y = Rnd.Next(0, 480);
                        L.location.X = Rnd.Next(0, 800);
                        L.colourspeed = 15;
                        L.bounce = true;
                        L.scale = new Vector2(0.3f, 0.3f);
                        speed = Rnd.Next(5, 10);
                        Dir = Rnd.Next(5, 10);

                        if (Rnd.Next(0, 2) == 0)
                        {
                            Dir = Dir * -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            speed = speed * -1;

                        }
                        L.DirVector = new Vector2(speed, Dir);
                        // Positions pair up by round: 1 gives 0, 2 and 3 give 1, and 29 gives 14.
                        L.roundnumberwhenactive = (TextureToUse / 2);
                        L.rotation = true;
                        // Each particle spins at its own rate, 15 to 34.
                        L.RotationSpeed = Rnd.Next(15, 35);
                        L.origin = new Vector2(Sprite01Rect.Width * 0.5f, Sprite01Rect.Height * 0.5f);
                    }
                    else
                    {

                        L.active = false;
                        L.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 3)
                {
                    // Level 3 has vertical bands (scale 1 by 480) at positions 0 and 1, and
                    // particles at 2 to 59.
                    if (TextureToUse == 0)
                    {

                        L.colourspeed = 15;
                        L.scale = new Vector2(1f, 480f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 104, 76, 94);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;
                    }
                    else if (TextureToUse == 1)
                    {
                        L.colourspeed = 5;
                        L.scale = new Vector2(1f, 480f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 104, 20, 30);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;

                    }
                    else if (TextureToUse < 60)
                    {
                        L.colourspeed = 10;
                        L.Sprite = LeveleffectsSprite01;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.SetAllColours(0, 0, 0, 130, 00, 45);
                        L.location.Y = Rnd.Next(0, 480);
                        L.location.X = Rnd.Next(0, 800);
                        L.colourspeed = 15;
                        L.bounce = false;
                        L.scale = new Vector2(0.1f, 0.1f);
                        speed = Rnd.Next(40, 180);


                        // Negated unconditionally, so every particle on this level moves toward
                        // negative X at 40 to 179 with no vertical part.
                        speed = (speed * -1);


                        L.DirVector = new Vector2(speed, 0);
                        // Groups of four: positions 2 and 3 get round 0, and 59 gets round 14.
                        L.roundnumberwhenactive = (TextureToUse / 4);


                    }
                    else
                    {

                        L.active = false;
                        L.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 4)
                {
                    // Level 4 has one vertical band, and positions 1 to 59 become rotating
                    // particles with rounds in groups of four (1 to 3 give 0, 59 gives 14).
                    if (TextureToUse == 0)
                    {

                        L.colourspeed = 10;
                        L.scale = new Vector2(1f, 480f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 5, 35, 65);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;
                    }
                    else if (TextureToUse < 60)
                    {
                        L.colourspeed = 10;
                        L.Sprite = LeveleffectsSprite01;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.SetAllColours(0, 0, 0, 30, 30, 40);
                        L.location.Y = Rnd.Next(0, 480);
                        L.location.X = Rnd.Next(0, 800);
                        L.colourspeed = 15;
                        L.bounce = false;
                        L.scale = new Vector2(0.4f, 0.4f);
                        // speed is 5 to 10 and Dir 5 to 24, each with an independent random sign
                        // below.
                        speed = Rnd.Next(5, 11);
                        Dir = Rnd.Next(5, 25);

                        if (Rnd.Next(0, 2) == 0)
                        {
                            Dir = Dir * -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            speed = speed * -1;

                        }
                        L.DirVector = new Vector2(speed, Dir);
                        L.roundnumberwhenactive = (TextureToUse / 4);
                        L.origin = new Vector2(Sprite01Rect.Width * 0.5f, Sprite01Rect.Height * 0.5f);
                        // Spin rate for this level is 50 to 99.
                        L.RotationSpeed = Rnd.Next(50, 100);
                        L.rotation = true;

                    }
                    else
                    {

                        L.active = false;
                        L.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 5)
                {
                    // Level 5 has one band and just three particles, at positions 1 to 3.
                    if (TextureToUse == 0)
                    {

                        L.colourspeed = 40;
                        L.scale = new Vector2(1f, 480f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 80, 30, 30);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;
                    }
                    else if (TextureToUse < 4)
                    {
                        // The 70 set here is replaced by the 15 assigned below.
                        L.colourspeed = 70;
                        L.Sprite = LeveleffectsSprite01;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.SetAllColours(0, 0, 0, 30, 30, 0);
                        L.location.Y = Rnd.Next(0, 480);
                        L.location.X = Rnd.Next(0, 800);
                        L.colourspeed = 15;
                        L.bounce = false;
                        L.scale = new Vector2(0.4f, 0.4f);
                        speed = Rnd.Next(5, 11);
                        Dir = Rnd.Next(5, 25);

                        if (Rnd.Next(0, 2) == 0)
                        {
                            Dir = Dir * -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            speed = speed * -1;

                        }
                        L.DirVector = new Vector2(speed, Dir);
                        // The round equals the position, so one particle appears in each of rounds
                        // 1, 2 and 3.
                        L.roundnumberwhenactive = (TextureToUse);



                    }
                    else
                    {

                        L.active = false;
                        L.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 6)
                {
                    // Level 6 has a vertical Sprite02 band at 0, a horizontal Sprite03 band at 1,
                    // and particles at positions 2 to 98.
                    if (TextureToUse == 0)
                    {

                        L.colourspeed = 40;
                        L.scale = new Vector2(1f, 480f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 30, 20, 10);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;
                    }
                    else if (TextureToUse == 1)
                    {
                        L.colourspeed = 10;
                        L.scale = new Vector2(800f, 1f);
                        L.location = new Vector2(400f, 240f);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 30, 20, 10);
                        L.Sprite = LeveleffectsSprite03;
                        L.DrawRect = Sprite03Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;

                    }
                    else if (TextureToUse < 99)
                    {
                        L.colourspeed = 70;
                        L.Sprite = LeveleffectsSprite01;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.SetAllColours(0, 0, 0, 30, 30, 0);
                        L.location.Y = Rnd.Next(0, 480);
                        L.location.X = Rnd.Next(0, 800);
                        L.colourspeed = 15;
                        L.bounce = false;
                        L.scale = new Vector2(1f, 1f);
                        speed = Rnd.Next(70, 200);
                        Dir = Rnd.Next(70, 300);
                        DirOrSpeed = Rnd.Next(0, 2);
                        // Dir is always negated, so every particle moves toward negative Y at 70
                        // to 299, and the X of DirVector is 0.
                        Dir = (Dir * -1);
                        L.DirVector = new Vector2(0, Dir);
                        // Groups of three: position 2 gets round 0, and 98 gets round 32.
                        L.roundnumberwhenactive = (TextureToUse / 3);



                    }
                    else
                    {

                        L.active = false;
                        L.roundnumberwhenactive = 100;
                    }
                }
                // A new if chain starts here rather than continuing the one above; ActiveLevel can
                // match only one value, so each element still takes at most one level branch.
                if (ActiveLevel == 7)
                {
                    // Level 7 has no band and no cut-off: every element, including position 0,
                    // becomes a bouncing particle.
                    L.Sprite = LeveleffectsSprite01;
                    L.DrawRect = Sprite01Rect;
                    L.DrawToRect = true;
                    L.drawtorectangle = true;
                    L.SetAllColours(0, 0, 0, 10, 30, 10);
                    L.location.Y = Rnd.Next(0, 480);
                    L.location.X = Rnd.Next(0, 800);
                    L.colourspeed = 15;
                    L.bounce = true;
                    speed = Rnd.Next(20, 40);
                    // The first speed draw only sets the scale (0.2 to 0.39); speed is then
                    // redrawn at 50 to 199 for the horizontal velocity.
                    L.scale = new Vector2(((float)speed / 100f), ((float)speed / 100f));
                    speed = Rnd.Next(50, 200);
                    Dir = Rnd.Next(50, 200);
                    int Direction = Rnd.Next(0, 2);
                    L.tiled = false;
                    if (Direction == 0)
                    { Dir = Dir * -1; }
                    if (Rnd.Next(0, 2) == 0)
                    {
                        speed = speed * -1;
                    }
                    L.DirVector = new Vector2(speed, Dir);
                    // Groups of eight: positions 0 to 7 get round 0, and 8 to 15 get round 1.
                    L.roundnumberwhenactive = (TextureToUse / 8);

                }
                else if (ActiveLevel == 8)
                {
                    // Level 8 has a band at position 0, and every other element becomes a
                    // particle.
                    if (TextureToUse == 0)
                    {

                        L.colourspeed = 10;
                        L.scale = new Vector2(800, 1f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 178, 98, 136);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = 0;
                    }
                    else
                    {
                        L.colourspeed = 200;
                        L.Sprite = LeveleffectsSprite01;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.SetAllColours(0, 0, 0, 123, 12, 33);
                        // Particles start at (0, 0) rather than a random spot, and all of them get
                        // round 10 whatever their position.
                        L.location.Y = 0;
                        L.location.X = 0;
                        L.bounce = false;
                        speed = Rnd.Next(5, 10);
                        // Width / 2 is integer division on the rectangle's int size, so an odd
                        // width rounds down before the Vector2 is built.
                        L.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                        // A speed of 5 to 9 gives scale 0.5 to 0.9; speed is then redrawn at 30 to
                        // 49 for the velocity.
                        L.scale = new Vector2((float)speed / 10, (float)speed / 10);
                        speed = Rnd.Next(30, 50);
                        Dir = Rnd.Next(30, 50);

                        if (Rnd.Next(0, 2) == 0)
                        {
                            Dir = Dir * -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            speed = speed * -1;
                        }
                        L.DirVector = new Vector2(speed, Dir);
                        L.roundnumberwhenactive = 10;

                    }
                }
                else if (ActiveLevel == 9)
                {
                    // Level 9 puts bands at positions 0 and 2; position 1 fails both band tests
                    // and takes the particle branch along with every position from 3 on.
                    if (TextureToUse == 0)
                    {
                        L.colourspeed = 40;
                        L.scale = new Vector2(1f, 480f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 120, 60, 00);
                        L.Sprite = LeveleffectsSprite02;
                        L.DrawRect = Sprite02Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = (0);

                    }
                    else if (TextureToUse == 2)
                    {
                        L.colourspeed = 4;
                        L.scale = new Vector2(1f, 480f);
                        L.location = new Vector2(400, 240);
                        L.origin = new Vector2(400f, 240f);
                        L.SetAllColours(0, 0, 0, 190, 80, 00);
                        L.Sprite = LeveleffectsSprite03;
                        L.DrawRect = Sprite03Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.UniformRescale = false;
                        L.tiled = true;
                        L.bounce = true;
                        L.roundnumberwhenactive = (0);
                    }
                    else
                    {
                        L.Sprite = LeveleffectsSprite01;
                        L.DrawRect = Sprite01Rect;
                        L.DrawToRect = true;
                        L.drawtorectangle = true;
                        L.SetAllColours(255, 0, 0, 10, 10, 10);
                        L.location.Y = Rnd.Next(0, 480);
                        L.location.X = Rnd.Next(0, 800);
                        L.colourspeed = 140;
                        L.bounce = true;
                        speed = Rnd.Next(2, 8);
                        // The scale is the raw draw, 2 to 7, unlike the fractional scales used on
                        // other levels.
                        L.scale = new Vector2(speed, speed);
                        speed = Rnd.Next(50, 300);
                        Dir = Rnd.Next(50, 300);
                        DirOrSpeed = Rnd.Next(0, 2);
                        L.tiled = false;
                        // DirOrSpeed is the coin flip that sets the sign of Dir; speed gets its
                        // own flip below.
                        if (DirOrSpeed == 0)
                        {

                            Dir = Dir * -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            speed *= -1;
                        }
                        L.DirVector = new Vector2(speed, Dir);
                        // Pairs of positions share a round: 1 gives 0, 3 gives 1, and 4 and 5 give
                        // 2.
                        L.roundnumberwhenactive = (TextureToUse / 2);

                    }


                }

                // Called once per element, after all of that element's fields are assigned for
                // this level.
                L.UpdateonRoundComplete();
                // Must stay the last step of the loop body so every branch above sees this
                // element's own position.
                TextureToUse++;

            }

        }

        /// <summary>
        /// Fades the MediaPlayer volume down on each call while musicstart is set, then restarts
        /// the soundtrack at MaxVolume with the song from SetUpSoundMusic. With CustomSountrackOLD
        /// set, it only clears the two flags. With only CustomSoundtrack set, it does nothing and
        /// leaves the flags unchanged.
        /// </summary>
        public void PlayMusic()
        {
            if (CustomSountrackOLD != true)
            {
                if (CustomSoundtrack != true && musicstart == true)
                {
                    // The fade is scaled by DeltaTime: with VolumeSpeed 2 and DeltaTime 0.016 the
                    // volume drops 0.032 a frame, so a volume of 1 reaches 0 in about 32 calls.
                    Volume -= VolumeSpeed * DeltaTime;

                    // Clamping makes the exact Volume == 0 test below reachable; otherwise the
                    // volume would step past zero and the restart would never run.
                    if (Volume < 0)
                    {
                        Volume = 0;
                    }

                    MediaPlayer.Volume = Volume;

                    if (Volume == 0)
                    {
                        if (MusicActive == true)
                        {
                            // Volume is reset before the call so the new song is handed MaxVolume
                            // rather than silence.
                            Volume = MaxVolume;
                            MediaPlayer.Stop();
                            MusicManager.PlaySpecificSong(SetUpSoundMusic(), Volume);
                        }
                        // Clearing musicstart ends the fade for later calls. This also happens
                        // when MusicActive is false, and then the player stays at volume 0 with no
                        // new song.
                        modestart = false;
                        musicstart = false;
                    }
                }
            }
            else
            {
                modestart = false;
                musicstart = false;
            }


        }

        /// <summary>
        /// Records the result of a normal level: stores a better score, works out NewRank, unlocks
        /// the following level and adds knowledge to TotalKnowledge. SetUpNewMissionResultsScreen
        /// calls it after raising NumberOfTimesPlayed, so a first play reads 1 here.
        /// </summary>
        public void SetUpNewHighScoreandAwardKnowledge()
        {
            if (ObbenexRush == true)
            {
                // Rush mode uses its own scoring routine and skips everything below.
                SetUpRushHighScoreandAwardKnowledge();

            }
            else
            {

                // LevelScores holds 40 slots per world, so world 2, level 5 uses slot 85. The test
                // is strictly greater, so matching the stored score neither replaces it nor sets
                // NewHighScoreAttained; the fraction of CurrentScore is dropped.
                if ((int)CurrentScore> LevelScores[(CurrentWorld * 40) + ActiveLevel].Score)
                {
                    OldScore = LevelScores[(CurrentWorld * 40) + ActiveLevel].Score;
                    NewHighScoreAttained = true;
                    LevelScores[(CurrentWorld * 40) + ActiveLevel].Score = (int)CurrentScore;
                }
                // NewRank comes from this run's score, whether or not it beat the stored one.
                NewRank = GetRank(CurrentWorld, ActiveLevel, (int)CurrentScore, true);

                // Knowledge falls off with replays: first play 100, second 75, third 50, and every
                // later play 25; a count of 0 would also land on 25.
                if (LevelScores[(CurrentWorld * 40) + ActiveLevel].NumberOfTimesPlayed == 1)
                {
                    TimesPlayedMultiplier = 100;
                }
                else if (LevelScores[(CurrentWorld * 40) + ActiveLevel].NumberOfTimesPlayed == 2)
                {
                    TimesPlayedMultiplier = 75;

                }
                else if (LevelScores[(CurrentWorld * 40) + ActiveLevel].NumberOfTimesPlayed == 3)
                {
                    TimesPlayedMultiplier = 50;

                }
                else
                {
                    TimesPlayedMultiplier = 25;
                }

                // The next slot is touched only while ActiveLevel is below this world's count in
                // NumberofLevelsPerworld. NewLevelUnlockedThisTime records whether that slot was
                // locked before it is unlocked here. Otherwise the flag keeps the false set
                // earlier by SetUpNewMissionResultsScreen.
                if (ActiveLevel < NumberofLevelsPerworld[CurrentWorld])
                {
                    if (LevelScores[(CurrentWorld * 40) + ActiveLevel + 1].isLocked == true)
                    {
                        NewLevelUnlockedThisTime = true;
                    }
                    else
                    {
                        NewLevelUnlockedThisTime = false;
                    }
                    LevelScores[(CurrentWorld * 40) + ActiveLevel + 1].isLocked = false;
                }

                // Base award is rank times multiplier: rank 3 on a second play gives 3 × 75 = 225.
                NewKnowledge = (NewRank * (TimesPlayedMultiplier));

                // Each point of UnlockedKnowledgeBonus adds ten percent: with a bonus of 2, 225 /
                // 100 × 20 = 45 is added for 270, and the cast drops any fraction.
                NewKnowledge += (int)((((float)NewKnowledge / 100f) * ((float)UnlockedKnowledgeBonus * 10f)));

                // Time attack runs still set NewRank and unlock the next level but award no
                // knowledge.
                if (TimeAttack == true)
                {
                    NewKnowledge = 0;
                }
                Knowledgeearned = NewKnowledge;
                TotalKnowledge += NewKnowledge;
                // TotalKnowledge is capped at 99999; once at the cap, further awards leave it
                // unchanged, which SetUpNewMissionResultsScreen then treats as no new knowledge.
                TotalKnowledge = Math.Min(TotalKnowledge, 99999);
            }

        }

        /// <summary>
        /// Entry point for the results screen when a level ends. It always builds the rounds text,
        /// positions the menu and plays the menu button effects. The rest runs only when
        /// LevelActiveWonOrFailed is 1 or more: it resets the count-up state and, on a win or in
        /// survival, awards, saves and reports the score.
        /// </summary>
        public void SetUpNewMissionResultsScreen()
        {
            // Cleared first because SetUpNewHighScoreandAwardKnowledge sets it only when there is
            // a next level to unlock.
            NewLevelUnlockedThisTime = false;
            GetRoundsRemainingString();

            MenuTargetOrigin.SetMenuTargetOriginX(ReturnFromPerksMenuX);
            MenuOrigin.X = ReturnFromPerksMenuX;
            MenuTargetAlpha = 1f;
            OldScore = (int)CurrentScore;
            TempLevel = ActiveLevel;
            if (TimeAttack == true)
            {
                // LevelTimes is indexed by ActiveLevel alone, not by world.
                OldScore = LevelTimes[ActiveLevel];


            }
            if (LevelActiveWonOrFailed >= 1)
            {

                // Five fresh colour objects, updated each frame in UpdateMissionResultsScreen
                // while the rank count-up runs.
                for (int i = 0; i < 5; i++)
                {
                    ResultsTextColour[i] = new GameObject();
                    ResultsTextColour[i].SetColours(false, 0f, 1f, 1f, 1f, 1f, 1f, 1f);

                }
                Knowledgeearned = 0f;
                 KnowledgeTransferPauseTimerPause = 1.5f;
                DNAGrowth = new Vector2(0f, 0f);
                DNATargetGrowth = new Vector2(0f, 0f);
                freezezoomblendspeed = 0.02f;
                // Captured before any award so the comparison below can tell whether this run
                // added knowledge.
                OldKnowledge = TotalKnowledge;
                OldRank = GetRank(CurrentWorld, ActiveLevel, 0, false);
                // Raised before the award so the replay multiplier counts this play: the first
                // finished play reads 1 and earns the full 100.
                LevelScores[(CurrentWorld * 40) + ActiveLevel].NumberOfTimesPlayed += 1;
                NewHighScoreAttained = false;
                ResultsRetyrAlphaForFadeOut = 1f;
                TargetResultsRetyrAlphaForFadeOut = 1f;
                FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed = false;

                // Survival runs are scored even when the state is not LevelWon.
                if (LevelActiveWonOrFailed == Gamestates.LevelWon || survivalmode == true)
                {

                    SetUpNewHighScoreandAwardKnowledge();

                    if (TimeAttack == true)
                    {
                        // The NewHighScoreAttained set by the score check is discarded; in time
                        // attack only a faster time counts.
                        NewHighScoreAttained = false;
                        OldScore = LevelTimes[ActiveLevel];
                        // Elapsed time is 60 minus TimeRemainingScale.X, cut to whole
                        // milliseconds: 12.34567 remaining gives 47654.33, cast to 47654, then
                        // 47.654 seconds.
                        float TempSeconds = (int)((60f - TimeRemainingScale.X) * 1000);
                        TempSeconds = TempSeconds * 0.001f;
                        // A strictly lower time replaces the stored one; an equal time does not.
                        if (TempSeconds < LevelTimes[ActiveLevel])
                        {
                            LevelTimes[ActiveLevel] = TempSeconds;
                            NewHighScoreAttained = true;
                        }
                    }
                    // Saving is skipped under FlagSettings.DisableSave, but the achievement check
                    // and the game service submission below still run.
                    if (FlagSettings.DisableSave == false)
                    {
                        SaveScores();

                    }

                    CheckLevelsCompleteAchievements();
                    SaveScoreToPlatformGameService();

                }
                
                StartWorld_Chain_Zoom = 2;

                // NewKnowedgeEarned gates the rank count-up in UpdateMissionResultsScreen; it is
                // false on unscored losses, in time attack, and when TotalKnowledge was already at
                // its cap.
                if (OldKnowledge != TotalKnowledge)
                {

                    NewKnowedgeEarned = true;


                }
                else
                {

                    NewKnowedgeEarned = false;
                }
                // State 0 with the timer at 0 restarts the rank count-up, and resultsAlpha fades
                // in from 0 toward 1.
                ResultsScreenState = 0;
                ResultsscreenTimer = 0;
                resultsAlpha = 0f;
                ResultsTargetAlpha = 1f;

                // Selected balls start at rank 0 so the count-up can raise them one step at a time
                // to NewRank.
                foreach (DNAMenuBalls D in menuballs)
                {
                    if (D.selected == true)
                    {
                        D.Rank = 0;
                    }

                }

                // A state value of 2 zeroes NewRank after knowledge was already computed from it,
                // so the count-up takes no steps in that case.
                if (LevelActiveWonOrFailed == 2)
                {
                    NewRank = 0;
                }

            }
            SetUpSoundMenuButtonEffects(true);

        }

        /// <summary>
        /// Builds RoundsRemainingString from NumberOfRoundsRemaining, through Localization.GetText
        /// when FlagSettings.Platform_UsingLocalizedText is set and through Localize otherwise.
        /// </summary>
        public void GetRoundsRemainingString()
        {
            if (FlagSettings.Platform_UsingLocalizedText == true)
            {
                // More than three rounds shows the actual number; counts of 2 and 3 both take the
                // fixed two-round text, 1 has its own, and 0 or less uses the last-round text.
                if (NumberOfRoundsRemaining > 3)
                {
                    // The count is placed between two separately looked-up fragments.
                    RoundsRemainingString = Localization.GetText("You ran out of time with ", (int)StringID.Rounds_RanOut) + NumberOfRoundsRemaining + Localization.GetText(" rounds remaining.", (int)StringID.Rounds_RoundsRemain);
                }
                else if (NumberOfRoundsRemaining > 1)
                {
                    RoundsRemainingString = Localization.GetText("You ran out of time with only 2 rounds remaining.", (int)StringID.Round_2RoundRemain);
                }
                else if (NumberOfRoundsRemaining == 1)
                {
                    RoundsRemainingString = Localization.GetText("You ran out of time with only 1 round remaining.", (int)StringID.Round_1RoundRemain);
                }
                else
                {
                    RoundsRemainingString = Localization.GetText("You ran out of time on the last round.", (int)StringID.Rounds_LastRoundRemain);
                }
            }
            else
            {
                if (NumberOfRoundsRemaining > 3)
                {
                    // Here the count goes through a string.Format placeholder in one looked-up
                    // string instead.
                    RoundsRemainingString = string.Format(Localize(StringID.RoundsRemainingMany), NumberOfRoundsRemaining);
                }
                else if (NumberOfRoundsRemaining > 1)
                {
                    RoundsRemainingString = Localize(StringID.RoundsRemainingTwo);
                }
                else if (NumberOfRoundsRemaining == 1)
                {
                    RoundsRemainingString = Localize(StringID.RoundsRemainingOne);
                }
                else
                {
                    RoundsRemainingString = Localize(StringID.RoundsRemainingZero);
                }
            }
        }

        /// <summary>
        /// Runs each frame while the results screen is shown, after SetUpNewMissionResultsScreen.
        /// It keeps the music fade going, animates the rank count-up, updates the controller retry
        /// selection and leaves the screen on tap, back or confirm.
        /// </summary>
        public void UpdateMissionResultsScreen()
        {
         
            PlayMusic();
           
            // Cleared by SetUpNewMissionResultsScreen; it becomes true as soon as any
            // MultiTouchLocationArray entry has a non-negative X, and nothing here clears it
            // again.
            if (FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed == false)
            {
                for (int a = 0; a < MultiTouchLocationArray.Count(); a++)
                {
                    if (MultiTouchLocationArray[a].X >= 0)
                    {
                        FingerHasbeenreleasedSinceZoomAllowingPlayToBepressed = true;
                    }

                }
            }

            // Rush results are handled separately; everything else below, including the timer,
            // runs only in normal mode.
            if (ObbenexRush == true)
            {
                UpdateRushResults();
            }
            else
            {
                // resultsAlpha moves toward ResultsTargetAlpha within 0 to 1; the tap exit below
                // waits until it passes 0.5.
                UpdateBlend(ref resultsAlpha, ResultsTargetAlpha, 0, 1, 2f);

                // The count-up runs only when this run added knowledge, or in time attack unless
                // the state is LevelLostVictory.
                if (NewKnowedgeEarned == true || (TimeAttack == true &&
                    LevelActiveWonOrFailed != Gamestates.LevelLostVictory))
                {
                     for (int a = 0; a < 5; a++)
                {
                    ResultsTextColour[a].UpdateColours(DeltaTime);
                }
                if (ResultsScreenState == 0)
                {
                    foreach (DNAMenuBalls D in menuballs)
                    {

                        // Progress is ResultsscreenTimer / RankTimerDefault × NewRank. A ball
                        // steps up, at most once per frame, when its rank is below progress and
                        // progress has not passed NewRank. With RankTimerDefault 1 and NewRank 3,
                        // a timer of 0.5 gives progress 1.5 and rank 0 becomes 1. Once the timer
                        // passes 1, progress exceeds 3 and no more steps happen.
                        if (D.selected == true && D.Rank < (ResultsscreenTimer / RankTimerDefault) * NewRank
                            && !((ResultsscreenTimer / RankTimerDefault) * NewRank >NewRank))
                        {
                            PlaySoundEffect(SFXExplosion, .5f, -1, false);

                            // Sounds depend on the rank before the increment, so the first three
                            // steps get growing chords and later steps only the explosion sound.
                            if (D.Rank == 0)
                            {
                                PlaySoundEffect(SFXBackButton, 1f, 0, true);
                            }
                            if (D.Rank == 1)
                            {
                                PlaySoundEffect(SFXBackButton, .5f, 0, true);
                                PlaySoundEffect(SFXConfirm, .5f, 0, true);
                            }
                            if (D.Rank == 2)
                            {
                                PlaySoundEffect(SFXBackButton, .3f, 1, true);
                                PlaySoundEffect(SFXConfirm, .3f, 1, true);
                                PlaySoundEffect(SFXConfirm, .4f, 1, true);
                            }
                            D.Rank++;

                            // count < 33 is tested first, so once 33 spawns succeed,
                            // SpawnExplodingShit is not called for the rest of the list. The burst
                            // X uses the rank after the increment, so rank 2 gives 400.
                            int count = 0;
                            foreach (ExplodingThing E in explodingthings)
                            {
                                if (count < 33 && E.SpawnExplodingShit(new Vector2(D.Rank * 50 + 300, 260), Vector2.Zero, Rnd, .05f, .4f, 300f, 400f) == true)
                                {
                                    count++;
                                }

                            }



                        }

                    }

                }
                }
                // For a win the && skips the call; otherwise controllermatrix.UpdateResults runs
                // every frame, and a true result plays the button sound.
                if(LevelActiveWonOrFailed!=Gamestates.LevelWon && controllermatrix.UpdateResults(obbenexplayer, DeltaTime,CurrentWorld==4))
                {
                    PlayButtonSound(0, false, true, 1f, 0.6f);

                }

                bool Confirmpressed = obbenexplayer.inputmap.CheckActivate(true, Player_Dir.GamePadButtonType.Confirm);

                // && binds tighter than ||, so a tap counts when both X and Y exceed 200, and the
                // tap or back button only works once resultsAlpha is past 0.5. Confirm with
                // RetrySelection 2, or the gamepad Back button, exits at any alpha.
                if ((resultsAlpha > .5f && (TapLocation.X > 200f && TapLocation.Y > 200f || BackButtonPressed)) ||
                    (Confirmpressed == true && controllermatrix.RetrySelection == 2 || obbenexplayer.inputmap.CheckActivate(true,Player_Dir.GamePadButtonType.Back))
                    )
                {
                    // Called before ExitToDNABalls, and its result is kept for the check below.
                    bool ZoomToZygote = CheckUnlockAndZoomToZygote();
                    BypassMissionInfo = false;

                    ExitToDNABalls();
                    if (ZoomToZygote == true && 
                        LevelActiveWonOrFailed != Gamestates.LevelLostVictory)
                    {
                        // The zygote return comes after ExitToDNABalls and is skipped for
                        // LevelLostVictory; BypassMissionInfo, cleared above, is set only on this
                        // path.
                        GoBackToZygoteScreen();
                        BypassMissionInfo = true;

                    }

                }
                
                // Advanced last, so the first frame's count-up sees a timer of 0 and awards
                // nothing yet; it keeps growing in every results state.
                ResultsscreenTimer += DeltaTime;
            }
        }
    }
}
