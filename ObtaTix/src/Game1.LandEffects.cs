/*
 * Sets up every pooled level effect for the current ActiveLevel. For each effect it picks a sprite
 * and source rectangle, tint colours, colour speed, position, origin, scale, velocity, the bounce
 * and tiling flags, and the round from which it takes part (roundnumberwhenactive). The choice
 * rests on the effect's position in the leveleffects enumeration. Within a level, runs of indices
 * become randomized particles, bars or strips, single indices become tiled layers, and unused
 * indices are parked with active false and round 100. Random values come from the shared Rnd
 * generator, and the rnd and rnd2 members are overwritten as scratch values. After each effect is
 * configured, UpdateonRoundComplete is called on it before the index advances.
 */
using Microsoft.Xna.Framework;

namespace ObtaTix
{
    public partial class Game1
    {
        public void SetUpLandLevelEffects()
        {
		    // b, g and r are reused scratch integers: in several levels b and g hold the
		    // horizontal and vertical speeds, and r holds a 0-or-1 coin flip that decides a sign
		    // or a sprite.
		    int b,g,r;
		    int x,y,c;
            // count is the zero-based position of the current effect in leveleffects and goes up
            // by one at the end of each pass. Every branch below selects by it, so reordering the
            // collection changes which effect plays which role.
            int count = 0;

            Rnd.Next(0, 6);

            // Levels 0 and 8 have their own if blocks, while the other levels form else-if chains.
            // ActiveLevel holds one value, so at most one level block runs per effect. For a value
            // outside 0 to 14, no block runs and the effect keeps its current fields.
            foreach (Leveleffects t in leveleffects)
		    {
                // Level 0 uses indices 0 to 89 as drifting particles, 91 as a bouncing single
                // sprite and 92 as a tiled strip. Index 90 matches none of these tests and is
                // parked together with 93 and above.
                if (ActiveLevel == 0)
                {
                    if (count < 90)
                    {
                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 100, 50, 25);
                        t.SetAllColours(0, 0, 0, 181, 96, 13);
                        // Rnd.Next excludes its upper bound, so positions fall in 0..799 by
                        // 0..479, the 800 by 480 area this method uses throughout.
                        t.location.Y = Rnd.Next(0, 480);
                        t.location.X = Rnd.Next(0, 800);
                        t.colourspeed = 25;
                        t.bounce = false;
                        // x in 50..89 sets the scale, so x = 70 gives 0.7 on both axes. After a
                        // possible sign flip, the same x becomes the horizontal speed, so bigger
                        // particles drift faster sideways.
                        x = Rnd.Next(50, 90);
                        t.scale = new Vector2((float)(x) / 100, (float)(x) / 100);
                        y = Rnd.Next(5, 100);
                        c = Rnd.Next(0, 2);
                        t.tiled = false;
                        // The signs of y and x are flipped on two separate coin flips, so all four
                        // diagonal directions are equally likely. For example, x = 70, y = 40 with
                        // only c == 0 gives a direction of (70, -40).
                        if (c == 0)
                            y *= -1;
                        if (Rnd.Next(0, 2) == 0)
                            x *= -1;
                        t.DirVector = new Vector2(x, y);

                        // Integer division releases the 90 particles ten at a time: indices 0 to 9
                        // get round 0, 10 to 19 get round 1, and 80 to 89 get round 8.
                        t.roundnumberwhenactive = count / 10;
                    }
                    else if (count == 91)
                    {
                        // One bouncing sprite at (240, 400), scaled 1.2 with its origin at the
                        // centre of Sprite02Rect. Its DirVector is zero, and scaling zero by 50
                        // leaves it zero, so this code gives it no drift.
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 40, 20, 10);
                        t.location.Y = 400f;
                        t.location.X = 240f;
                        t.colourspeed = 55;
                        t.bounce = true;
                        x = Rnd.Next(50, 90);
                        t.scale = new Vector2(1.2f, 1.2f);
                        y = Rnd.Next(5, 100);
                        c = Rnd.Next(0, 2);
                        t.tiled = true;
                        if (c == 0)
                            y *= -1;
                        if (Rnd.Next(0, 2) == 0)
                            x *= -1;
                        t.origin = new Vector2((float)Sprite02Rect.Width * 0.5f, (float)Sprite02Rect.Height * 0.5f);
                        t.DirVector = new Vector2(0, 0);
                        t.DirVector *= 50;
                        t.roundnumberwhenactive = 0;
                    }
                    else if (count == 92)
                    {
                        // A tiled strip that is set active here and belongs from round 0. Scale
                        // (1, 480) matches the 480 height used for positions in this method.
                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 90, 70, 20);
                        t.colourspeed = 25;
                        t.active = true;
                        t.scale = new Vector2(1, 480);
                        t.roundnumberwhenactive = 0;
                    }
                    else
                    {
                        // Parking pattern used by every level: the effect is set inactive and
                        // given round 100.
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                // Level 1 first sets shared defaults on every effect, then overrides them by
                // index. Indices 1 to 3 are full-size layers, 5 to 20 are growing sprites, and 0,
                // 4 and 21 upward are parked.
                if (ActiveLevel == 1)
                {
                    t.colourspeed = 15;
                    t.location = new Vector2(100, 60);
                    t.origin = Vector2.Zero;
                    if (count == 1)
                    {
                        t.Sprite = LeveleffectsSprite04;
                        t.DrawRect = Sprite04Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 20, 50, 10);
                        t.colourspeed = 10;
                        t.active = false;
                        // This layer is scaled by ReferencescreenRes, starts inactive here, and is
                        // tied to round 3.
                        t.scale = ReferencescreenRes;
                        t.roundnumberwhenactive = 3;

                    }
                    else if (count == 2)
                    {
                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 50, 50, 0);
                        t.colourspeed = 25;
                        t.active = true;
                        t.scale = new Vector2(1, 480);
                        t.roundnumberwhenactive = 0;
                    }
                    else if (count == 3)
                    {
                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 120, 90, 0);
                        t.colourspeed = 25;
                        t.active = false;
                        // Scale (800, 1) matches the 800 width used for random x positions. This
                        // layer starts inactive and is tied to round 5.
                        t.scale = new Vector2(800, 1);
                        t.roundnumberwhenactive = 5;
                    }
                    else if (count >= 5 && count <= 20)
                    {
                        // Sixteen sprites share position (40, 40). count/2 gives round 2 for index
                        // 5, rounds 3 for 6 and 7, and round 10 for index 20. Their scale is
                        // count/1.5, from 3.33 at index 5 to 13.33 at index 20, so each later
                        // sprite is larger.
                        t.location = new Vector2(40, 40);
                        t.roundnumberwhenactive = (count / 2);
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 5, 10, 2);
                        t.colourspeed = 60;
                        t.tiled = false;
                        t.scale = new Vector2(count / 1.5f, count / 1.5f);
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 2)
                {
                    // Level 2 repeats level 0's layout but with much smaller, half-speed
                    // particles. It adds one larger particle at index 90.
                    if (count < 90)
                    {
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 150, 90, 30);
                        t.location.Y = Rnd.Next(0, 480);
                        t.location.X = Rnd.Next(0, 800);
                        t.colourspeed = 25;
                        t.bounce = false;
                        x = Rnd.Next(50, 90);
                        // Dividing by 500 keeps the scale between 0.1 at x = 50 and 0.178 at x =
                        // 89.
                        t.scale = new Vector2((float)(x) / 500, (float)(x) / 500);
                        y = Rnd.Next(5, 100);
                        c = Rnd.Next(0, 2);
                        t.tiled = false;
                        if (c == 0)
                            y *= -1;
                        if (Rnd.Next(0, 2) == 0)
                            x *= -1;
                        // Both speed components are halved, so x = -60, y = 40 gives (-30, 20).
                        t.DirVector = new Vector2((float)(x) * 0.5f, (float)(y) * 0.5f);

                        t.roundnumberwhenactive = count / 10;
                    }
                    else if (count == 90)
                    {
                        // Index 90 is a single larger particle with origin (256, 256) and scale
                        // x/80, which ranges from 0.625 to about 1.11. It has colourspeed 2 and
                        // joins in round 2.
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 200, 120, 40);
                        t.location.Y = Rnd.Next(0, 480);
                        t.location.X = Rnd.Next(0, 800);
                        t.colourspeed = 2;
                        t.bounce = false;
                        t.origin = new Vector2(256, 256);
                        x = Rnd.Next(50, 90);
                        t.scale = new Vector2((float)(x) / 80, (float)(x) / 80);
                        y = Rnd.Next(5, 100);
                        c = Rnd.Next(0, 2);
                        t.tiled = false;
                        if (c == 0)
                            y *= -1;
                        if (Rnd.Next(0, 2) == 0)
                            x *= -1;
                        t.DirVector = new Vector2(x, y);

                        t.roundnumberwhenactive = 2;
                    }
                    else if (count == 91)
                    {
                        // Same setup as level 0's index 91, except it draws Sprite01 and centres
                        // its origin on Sprite01Rect.
                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 40, 20, 10);
                        t.location.Y = 400f;
                        t.location.X = 240f;
                        t.colourspeed = 55;
                        t.bounce = true;
                        x = Rnd.Next(50, 90);
                        t.scale = new Vector2(1.2f, 1.2f);
                        y = Rnd.Next(5, 100);
                        c = Rnd.Next(0, 2);
                        t.tiled = true;
                        if (c == 0)
                            y *= -1;
                        if (Rnd.Next(0, 2) == 0)
                            x *= -1;
                        t.origin = new Vector2((float)Sprite01Rect.Width * 0.5f, (float)Sprite01Rect.Height * 0.5f);
                        t.DirVector = new Vector2(0, 0);
                        t.DirVector *= 50;
                        t.roundnumberwhenactive = 0;
                    }
                    else if (count == 92)
                    {
                        // Identical to level 0's index 92 strip.
                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 90, 70, 20);
                        t.colourspeed = 25;
                        t.active = true;
                        t.scale = new Vector2(1, 480);
                        t.roundnumberwhenactive = 0;
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 3)
                {
                    // Level 3 uses only 30 particles, released in rounds 0, 1 and 2 by count/10.
                    // Indices 30 to 90 and 94 upward are parked.
                    if (count < 30) 
                    {
                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 13, 148, 190);
                        t.location.Y = Rnd.Next(0, 480);
                        t.location.X = Rnd.Next(0, 800);
                        t.colourspeed = 25;
                        t.bounce = false;
                        // x in 2..14 gives a scale from 0.2 to 1.4 (x = 8 gives 0.8). After
                        // halving, the horizontal speed is only ±1 to ±7, against ±2.5 to ±49.5
                        // vertically, so these particles move mostly up or down.
                        x = Rnd.Next(2, 15);
                        t.scale = new Vector2(x * 0.1f, x * 0.1f);
                        y = Rnd.Next(5, 100);
                        c = Rnd.Next(0, 2);
                        t.tiled = false;
                        if (c == 0)
                            y *= -1;
                        if (Rnd.Next(0, 2) == 0)
                            x *= -1;
                        t.DirVector = new Vector2((float)(x) * 0.5f, (float)(y)  * 0.5f);

                        t.roundnumberwhenactive = count / 10;
                    }
                    else if (count == 91)
                    {
                        // Index 91 is an active tiled strip from round 0. Index 92 is a strip that
                        // starts inactive with round 3, and index 93 is an 800-wide band with
                        // round 6.
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 160, 100, 40);
                        t.colourspeed = 25;
                        t.active = true;
                        t.scale = new Vector2(1, 480);
                        t.roundnumberwhenactive = 0;
                    }
                    else if (count == 92)
                    {
                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 66, 64, 33);
                        t.colourspeed = 25;
                        t.active = false;
                        t.scale = new Vector2(1, 480);
                        t.roundnumberwhenactive = 3;
                    }
                    else if (count == 93)
                    {
                        t.Sprite = LeveleffectsSprite04;
                        t.DrawRect = Sprite04Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 72, 64, 68);
                        t.colourspeed = 25;
                        t.active = false;
                        t.scale = new Vector2(800, 1);
                        t.roundnumberwhenactive = 6;
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 4)
                {
                    // Level 4 resets colour speed, bounce and scale on every effect before the
                    // index-specific setup.
                    t.colourspeed = 15;
                    t.bounce = false;
                    t.scale = Vector2.One;

                    if (count == 1)
                    {
                        // The location is set to zero and then reassigned below, so index 1 ends
                        // up as a tiled strip at (400, 240).
                        t.location = Vector2.Zero;
                        t.roundnumberwhenactive = 0;
                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 80, 65, 45);
                        t.tiled = true;
                        t.location = new Vector2(400, 240);
                        t.scale = new Vector2(1, 480);
                    }
                    else if (count >= 1)
                    {
                        // Index 1 is taken by the branch above, so this branch receives every
                        // index from 2 upward. Only index 0 reaches the parking branch in level 4.
                        t.location.Y = Rnd.Next(0, 480);
                        t.location.X = Rnd.Next(0, 800);

                        // b is the horizontal speed and g the vertical speed, each 10..24. Each is
                        // negated on its own coin flip held in r.
                        b = Rnd.Next(10, 25);
                        g = Rnd.Next(10, 25);
                        r = Rnd.Next(0, 2);

                        if (r == 0) g *= -1;
                        r = Rnd.Next(0, 2);

                        if (r == 0) b *= -1;
                        t.DirVector = new Vector2(b, g);

                        // rnd is not declared in this method, so this assignment writes a member
                        // of Game1. Values 5..10 give a scale from 0.5 to 1.0.
                        rnd = Rnd.Next(5, 11);
                        t.scale = new Vector2(rnd / 10f, rnd / 10f);
                        // The particles are released in batches by count/10: indices 2 to 9 get
                        // round 0, and 10 to 19 get round 1.
                        t.roundnumberwhenactive = count / 10;
                        t.bounce = true;

                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 60, 60, 60);
                        rnd = Rnd.Next(1, 9);
                        t.tiled = false;
                        t.colourspeed = 10;
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 5)
                {
                    // Level 5 turns indices 1 to 32 into tall vertical bars and parks everything
                    // else.
                    t.colourspeed = 15;
                    t.location = new Vector2(100, 60);
                    t.origin = Vector2.Zero;

                    if (count >= 1 && count <= 32)
                    {
                        t.bounce = false;
                        t.origin = Vector2.Zero;
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        // count/4 gives round 0 to indices 1 to 3, round 1 to indices 4 to 7, and
                        // round 8 to index 32.
                        t.roundnumberwhenactive = (count / 4);
                        t.tiled = false;
                        t.SetAllColours(0, 0, 0, 40, 40, 0);
                        t.colourspeed = 25;
                        t.active = false;
                        // With UniformRescale off, scale (10, 480) gives a narrow full-height bar.
                        // Each bar starts at y 0 and a random x in 0..399, and moves right at
                        // 120..219 with no vertical component.
                        t.scale = new Vector2(10, 480);
                        rnd = Rnd.Next(0, 400);
                        t.location = new Vector2(rnd, 0);

                        rnd = Rnd.Next(120, 220);
                        t.DirVector = new Vector2(rnd, 0);

                        t.UniformRescale = false;
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }

                }
                else if (ActiveLevel == 6)
                {
                    // Level 6 makes indices 1 to 15 horizontal streaks, and every other index
                    // becomes a particle, so this level parks no effect.
                    t.colourspeed = 15;
                    t.location = new Vector2(100, 60);
                    t.origin = Vector2.Zero;

                    if (count >= 1 && count <= 15)
                    {
                        t.bounce = false;
                        t.origin = Vector2.Zero;
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.roundnumberwhenactive = 0;
                        t.tiled = false;
                        t.SetAllColours(0, 0, 0, 40, 60, 10);
                        t.colourspeed = 200;
                        t.active = false;
                        // This origin is the centre of the texture itself, found by integer
                        // halving of LeveleffectsSprite02's width and height, not the centre of
                        // Sprite02Rect.
                        t.origin = new Vector2(LeveleffectsSprite02.Width / 2, LeveleffectsSprite02.Height / 2);
                        // Scale (100, 0.3) stretches the sprite into a wide, thin streak centred
                        // at x 400 with a random y. It moves downward at 5..19 per unit.
                        t.scale = new Vector2(100, 0.3f);
                        rnd = Rnd.Next(0, 480);
                        t.location = new Vector2(400, rnd);

                        rnd = Rnd.Next(5, 20);
                        t.DirVector = new Vector2(0, rnd);

                        t.UniformRescale = false;
                        // This replaces the round 0 set above, so streak n appears in round n, one
                        // new streak per round from 1 to 15.
                        t.roundnumberwhenactive = count;
                    }
                    else
                    {
                        // This branch catches index 0 and 16 upward. Scale (x*0.1, x*0.5) with x =
                        // 12 gives (1.2, 6.0), a tall particle. count/8 sends indices 16 to 23 to
                        // round 2.
                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 130, 130, 130);
                        t.location.Y = Rnd.Next(0, 480);
                        t.location.X = Rnd.Next(0, 800);
                        t.colourspeed = 25;
                        t.bounce = false;
                        x = Rnd.Next(10, 20);
                        t.scale = new Vector2((float)(x) * 0.1f, (float)(x) * 0.5f);
                        y = Rnd.Next(5, 100);
                        c = Rnd.Next(0, 2);
                        t.tiled = false;
                        if (c == 0)
                            y *= -1;
                        if (Rnd.Next(0, 2) == 0)
                            x *= -1;
                        t.DirVector = new Vector2(x * 0.5f, y * 0.5f);
                        t.roundnumberwhenactive = count / 8;

                    }

                }
                else if (ActiveLevel == 7)
                {
                    // Level 7 lines up 60 bouncing sprites along the bottom edge (y 480). Indices
                    // 92 and 93 are layers, and the rest are parked.
                    if (count >= 1 && count <= 60)
                    {
                        t.bounce = true;
                        t.origin = Vector2.Zero;
                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.roundnumberwhenactive = 0;
                        t.tiled = false;
                        t.SetAllColours(0, 0, 0, 50, 50, 50);
                        t.colourspeed = 200;
                        t.active = false;
                        // The origin is half the width of Sprite01Rect horizontally and 3 units
                        // above half its height vertically.
                        t.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height * 0.5f-3);
                        rnd = Rnd.Next(0, 800);
                        t.location = new Vector2(rnd, 480);

                        // One draw of rnd, 1..19, sets both speed and size. rnd = 5 gives velocity
                        // (50, 0) and scale (0.5, 1.0), while rnd = 19 gives (190, 0) and (1.9,
                        // 3.8), so larger sprites move faster.
                        rnd = Rnd.Next(1, 20);
                        t.DirVector = new Vector2(rnd * 10, 0);
                        t.scale = new Vector2( rnd / 10f, rnd * 2 / 10f);
                        t.UniformRescale = false;
                        // This overrides the round 0 above: count/6 puts indices 1 to 5 in round
                        // 0, 6 to 11 in round 1, and index 60 in round 10.
                        t.roundnumberwhenactive = count / 6;
                    }
                    else if (count == 92)
                    {
                        // Indices 92 and 93 are a tiled strip and an 800-wide band. Both start
                        // inactive here with round 0.
                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 36, 25, 141);
                        t.colourspeed = 25;
                        t.active = false;
                        t.scale = new Vector2(1, 480);
                        t.roundnumberwhenactive = 0;
                    }
                    else if (count == 93)
                    {
                        t.Sprite = LeveleffectsSprite04;
                        t.DrawRect = Sprite04Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.SetAllColours(0, 0, 0, 40, 40, 35);
                        t.colourspeed = 25;
                        t.active = false;
                        t.scale = new Vector2(800, 1);
                        t.roundnumberwhenactive = 0;
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }


                // Level 8 uses only index 2, a pulsing central sprite, and index 1, a tiled
                // backdrop. All other indices are parked.
                if (ActiveLevel == 8)
                {

                    if (count == 2)
                    {
                        t.roundnumberwhenactive = 0;
                        t.colourspeed = 200;
                        t.SetAllColours(0, 0, 0, 150, 115, 40);
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;

                        // The sprite is centred at (400, 240) about the middle of Sprite02Rect. It
                        // starts at (440, 264), equal to scaletargetbig, with scalecycle on, a
                        // zero small target, and the pause and speed values below.
                        t.origin = new Vector2(Sprite02Rect.Width / 2, Sprite02Rect.Height / 2);
                        t.location = new Vector2(400, 240);
                        t.scale = new Vector2(440, 264);
                        t.scalecycle = true;
                        t.scaletargetsmall = new Vector2(0);
                        t.scaletargetbig = new Vector2(440, 264);
                        t.scalepausestatic = 1.0f;
                        t.scalepausevalue = 1.0f;
                        t.tiled = false;
                        t.scaledirection = 0;
                        t.scalepausevaluelow = 2000;
                        t.scalespeed = 5.8f;
                    }
                    else if (count == 1)
                    {


                        // The backdrop is scaled by ReferencescreenRes with UniformRescale on and
                        // joins in round 1.
                        t.SetAllColours(0, 0, 0, 20, 20, 10);
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = true;
                        t.scale = ReferencescreenRes;
                        t.UniformRescale = true;
                        t.roundnumberwhenactive = 1;
                        t.colourspeed = 200;
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }


                }

                // Level 9 uses index 1 as a backdrop, 2 to 20 as left-moving strips, and 21 to 40
                // as rising specks. Indices 0 and above 40 match no branch, so this level leaves
                // their fields unchanged before UpdateonRoundComplete.
                if (ActiveLevel == 9)
                {
                    if (count == 1)
                    {
                        t.roundnumberwhenactive = 0;
                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 80, 45, 45);
                        t.colourspeed =100;
                        t.tiled = true;
                        t.DirVector = Vector2.Zero;
                        t.location = new Vector2(0, 0);
                        // Scale (1, 800) on a tiled backdrop at the origin, with zero velocity.
                        t.scale = new Vector2(1, 800);
                    }
                    else if (count >= 2 && count <= 20)
                    {
                        // The cast truncates count/1.3: index 2 gets round 1, 13 gets 10, and 20
                        // gets 15. The 19 strips therefore spread over rounds 1 to 15, and some
                        // rounds receive two.
                        t.roundnumberwhenactive = (int)(count / 1.3f);
                        t.colourspeed = 20;
                        // Full-height 15-wide strips centred vertically at y 240 with a random x.
                        // rnd2 is drawn but this branch places them by rnd only.
                        t.scale = new Vector2(15, 480);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);

                        t.location = new Vector2(rnd, 240);
                        t.origin = new Vector2(1, 1);
                        t.SetAllColours(0, 0, 0, 35, 25, 25);

                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = false;
                        t.bounce = false;
                        b = Rnd.Next(45, 90);

                        // Negating b makes every strip move left at 45..89, with no random sign.
                        b *= -1;
                        t.DirVector = new Vector2(b, 0);

                    }
                    else if (count >= 21 && count <= 40)
                    {
                        // Counting from 20 gives round 0 for index 21 and 15 for index 40,
                        // matching the strip schedule above.
                        t.roundnumberwhenactive = (int)((count - 20) / 1.3f);
                        t.colourspeed = 20;
                        rnd = Rnd.Next(1, 5);
                        // rnd 1..4 gives a scale from about 0.067 to 0.267. Both origin components
                        // come from the texture's width.
                        t.scale = new Vector2(rnd / 15f, rnd / 15f);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);

                        t.location = new Vector2(rnd, 240);
                        t.origin = new Vector2(LeveleffectsSprite03.Width / 2, LeveleffectsSprite03.Width / 2);
                        t.SetAllColours(0, 0, 0, 35, 25, 25);

                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.tiled = false;
                        t.bounce = false;
                        b = Rnd.Next(45, 90);

                        b *= -1;
                        // The specks move straight up at 45..89, negative y, with no horizontal
                        // drift.
                        t.DirVector = new Vector2(0, b);

                    }

                }
                else if (ActiveLevel == 10)
                {
                    // Level 10 uses indices 1 to 50 as bouncing mixed particles and 76 to 78 as
                    // tiled layers that join in rounds 3, 8 and 12.
                    if (count >= 1 && count <= 50)
                    {
                        // count/2 puts two particles in most rounds, from round 0 for index 1 up
                        // to round 25 for index 50.
                        t.roundnumberwhenactive = (count / 2);
                        t.colourspeed = 20;
                        rnd = Rnd.Next(1, 5);
                        t.scale = new Vector2(0.3f * rnd, 0.3f * rnd);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);

                        t.location = new Vector2(rnd, rnd2);
                        t.origin = new Vector2(1, 1);

                        // A coin flip picks either Sprite01 with one tint or Sprite02 with
                        // another, about half each.
                        r = Rnd.Next(0, 2);

                        if (r == 0)
                        {
                            t.Sprite = LeveleffectsSprite01;
                            t.DrawRect = Sprite01Rect;
                            t.DrawToRect = true;
                            t.drawtorectangle = true;
                            t.SetAllColours(0, 0, 0, 70, 70, 20);
                        }
                        else
                        {
                            t.Sprite = LeveleffectsSprite02;
                            t.DrawRect = Sprite02Rect;
                            t.DrawToRect = true;
                            t.drawtorectangle = true;
                            t.SetAllColours(0, 0, 0, 50, 50, 0);

                        }

                        t.tiled = false;
                        t.bounce = true;
                        // Each axis gets an independent speed of 5..19, with its sign flipped on
                        // its own coin flip.
                        b = Rnd.Next(5, 20);
                        g = Rnd.Next(5, 20);
                        r = Rnd.Next(0, 2);

                        if (r == 0) g *= -1;
                        r = Rnd.Next(0, 2);

                        if (r == 0) b *= -1;
                        t.DirVector = new Vector2(b, g);
                    }
                    else if (count == 76)
                    {
                        t.roundnumberwhenactive = 3;
                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 30, 30, 10);
                        t.colourspeed = 5;
                        t.tiled = true;
                        t.DirVector = Vector2.Zero;
                        t.location = new Vector2(0, 0);
                        t.scale = new Vector2(800, 1);
                        t.origin = new Vector2(1, 1);
                    }
                    else if (count == 77)
                    {
                        t.roundnumberwhenactive = 8;
                        t.Sprite = LeveleffectsSprite04;
                        t.DrawRect = Sprite04Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 120, 70, 0);
                        t.colourspeed = 5;
                        t.tiled = true;
                        t.DirVector = Vector2.Zero;
                        t.location = new Vector2(0, 0);
                        t.scale = new Vector2(1, 480);
                    }
                    else if (count == 78)
                    {
                        t.roundnumberwhenactive = 12;
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 90, 140, 0);
                        t.colourspeed = 5;
                        t.tiled = true;
                        t.DirVector = Vector2.Zero;
                        t.location = new Vector2(0, 0);
                        t.scale = new Vector2(1, 480);
                    }
                    else if (count <= 77)
                    {
                        // Indices 0 and 51 to 75 reach this branch, and 79 upward reach the next.
                        // Both park the effect.
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 11)
                {
                    // Level 11 follows level 10's layout with smaller particles released five per
                    // round (count/5 gives rounds 0 to 10) and four tint choices. Index 78 is
                    // parked here.
                    if (count >= 1 && count <= 50)
                    {
                        t.roundnumberwhenactive = (count / 5);
                        t.colourspeed = 20;
                        rnd = Rnd.Next(1, 5);
                        // rnd 1..4 gives a scale from 0.05 to 0.2.
                        t.scale = new Vector2(0.05f * rnd, 0.05f * rnd);
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        t.location = new Vector2(rnd, rnd2);
                        t.origin = new Vector2(1, 1);

                        // r in 0..3: values 0 to 2 choose Sprite01 in three different tints, and 3
                        // chooses Sprite02, so Sprite01 comes up three times in four.
                        r = Rnd.Next(0, 4);

                        if (r == 0)
                        {
                            t.Sprite = LeveleffectsSprite01;
                            t.DrawRect = Sprite01Rect;
                            t.DrawToRect = true;
                            t.drawtorectangle = true;
                            t.SetAllColours(0, 0, 0, 57, 28, 04);
                        }
                        else if (r == 1)
                        {
                            t.Sprite = LeveleffectsSprite01;
                            t.DrawRect = Sprite01Rect;
                            t.DrawToRect = true;
                            t.drawtorectangle = true;
                            t.SetAllColours(0, 0, 0, 80, 80, 80);

                        }
                        else if (r == 2)
                        {
                            t.Sprite = LeveleffectsSprite01;
                            t.DrawRect = Sprite01Rect;
                            t.DrawToRect = true;
                            t.drawtorectangle = true;
                            t.SetAllColours(0, 0, 0, 60, 60, 30);

                        }
                        else
                        {
                            t.Sprite = LeveleffectsSprite02;
                            t.DrawRect = Sprite02Rect;
                            t.DrawToRect = true;
                            t.drawtorectangle = true;
                            t.SetAllColours(0, 0, 0, 43, 22, 17);
                        }

                        t.tiled = false;
                        t.bounce = true;
                        b = Rnd.Next(5, 20);
                        g = Rnd.Next(5, 20);
                        r = Rnd.Next(0, 2);

                        if (r == 0) g *= -1;
                        r = Rnd.Next(0, 2);

                        if (r == 0) b *= -1;
                        t.DirVector = new Vector2(b, g);
                    }
                    else if (count == 76)
                    {
                        // Index 76 is an 800-wide band for round 3, and index 77 is a full-height
                        // strip for round 8. Both are static and tiled.
                        t.roundnumberwhenactive = 3;
                        t.Sprite = LeveleffectsSprite03;
                        t.DrawRect = Sprite03Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 50, 25, 0);
                        t.colourspeed = 5;
                        t.tiled = true;
                        t.DirVector = Vector2.Zero;
                        t.location = new Vector2(0, 0);
                        t.scale = new Vector2(800, 1);
                        t.origin = new Vector2(1, 1);
                    }
                    else if (count == 77)
                    {
                        t.roundnumberwhenactive = 8;
                        t.Sprite = LeveleffectsSprite04;
                        t.DrawRect = Sprite04Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 50, 30, 10);
                        t.colourspeed = 5;
                        t.tiled = true;
                        t.DirVector = Vector2.Zero;
                        t.location = new Vector2(0, 0);
                        t.scale = new Vector2(1, 480);
                    }
                    else 
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 12)
                {
                    // Level 12 starts from index 0: indices 0 to 15 launch from the screen centre,
                    // and 77 and 78 are backgrounds.
                    if (count >= 0 && count <= 15)
                    {
                        t.colourspeed = 100;
                        t.location = new Vector2(400, 240);
                        // Location and origin are both (400, 240), the centre of the 800 by 480
                        // area.
                        t.origin = new Vector2(400, 240);

                        t.SetAllColours(0, 0, 0, 25, 12, 0);

                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.scale = Vector2.One;

                        // One sprite is released per round, since index n joins in round n.
                        t.roundnumberwhenactive = count;
                        if (count >= 0)
                        {

                            rnd = Rnd.Next(5, 10);
                            // Every sprite gets scale 0.9 and bounces. Each speed axis is 50..89
                            // with an independent sign, so the sprites spread out from the shared
                            // centre at different diagonals.
                            t.scale = new Vector2(0.9f, 0.9f);
                            t.bounce = true;
                            b = Rnd.Next(50, 90);
                            g = Rnd.Next(50, 90);
                            r = Rnd.Next(0, 2);
                            if (r == 0) g *= -1;
                            r = Rnd.Next(0, 2);
                            if (r == 0) b *= -1;

                            t.DirVector = new Vector2(b, g);
                        }

                    }
                    else if (count == 77)
                    {
                        // Index 77 is a full-height Sprite04 strip and index 78 a Sprite02 layer
                        // scaled by ReferencescreenRes. Both are static, tiled and in round 0.
                        t.roundnumberwhenactive = 0;

                        t.Sprite = LeveleffectsSprite04;
                        t.DrawRect = Sprite04Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 80, 50, 0);


                        t.colourspeed = 100;
                        t.tiled = true;
                        t.DirVector = Vector2.Zero;
                        t.location = new Vector2(0, 0);
                        t.scale = new Vector2(1, 480);
                    }
                    else if (count == 78)
                    {
                        t.roundnumberwhenactive = 0;
                        t.Sprite = LeveleffectsSprite02;
                        t.DrawRect = Sprite02Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;
                        t.SetAllColours(0, 0, 0, 70, 20, 0);
                        t.colourspeed = 100;
                        t.tiled = true;
                        t.DirVector = Vector2.Zero;
                        t.location = new Vector2(0, 0);
                        t.scale = ReferencescreenRes;
                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 13)
                {
                    // Level 13 sends indices 1 to 80 sideways across four horizontal bands and
                    // parks the rest.
                    if (count >= 1 && count <= 80)
                    {
                        t.roundnumberwhenactive = (count / 4);
                        t.colourspeed = 20;
                        rnd = Rnd.Next(4, 20);
                        // rnd 4..19 gives a scale from 20 to 95.
                        t.scale = new Vector2(5 * rnd, 5 * rnd);

                        rnd = Rnd.Next(0, 800);

                        // The band depends on the index, mirrored around the middle. Indices below
                        // 10 or above 70 go to y 0..119, 10 to 19 and 61 to 70 to 120..239, 20 to
                        // 29 and 51 to 60 to 240..359, and 30 to 50 to 360..479. For example,
                        // index 65 lands in 120..239.
                        if ((count < 10) || (count > 70))
                        {
                            rnd2 = Rnd.Next(0, 120);
                        }
                        else if ( ((count >= 10) && (count < 20)) || ((count <= 70) && (count > 60)))
                        {
                            rnd2 = Rnd.Next(120, 240);
                        }
                        else if (((count >= 20) && (count < 30)) || ((count <= 60) && (count > 50)))
                        {
                            rnd2 = Rnd.Next(240, 360);
                        }
                        else
                        {
                            rnd2 = Rnd.Next(360, 480);
                        }

                        t.location = new Vector2(rnd, rnd2);
                        t.origin = new Vector2(1, 1);

                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;

                        t.tiled = false;
                        t.bounce = false;
                        // The movement is horizontal only, at 20..39, left or right on a coin
                        // flip.
                        b = Rnd.Next(20, 40);
                      
                        r = Rnd.Next(0, 2);
                        
                        if (r == 0) b *= -1;
                        t.DirVector = new Vector2(b, 0);

                        // This replaces the count/4 round above. Indices 1 to 40 and 41 to 80 form
                        // two groups with their own tints, each grouped into rounds by fives:
                        // index 7 and index 47 both get round 1.
                        if (count <= 40)
                        {
                            t.roundnumberwhenactive = (count / 5);
                            t.SetAllColours(0, 0, 0, 5, 22, 7);
                        }
                        else if ((count > 40) && (count <= 80))
                        {
                            t.roundnumberwhenactive = ((count - 40) / 5);
                            t.SetAllColours(0, 0, 0, 22, 4, 4);
                        }


                    }
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 14)
                {
                    // Level 14 gives every index from 1 upward a shared falling-column setup, then
                    // places specific columns by index. Index 0 is parked.
                    if (count >= 1)
                    {
                        t.colourspeed = 5;
                        t.scale = new Vector2(50, 240);

                        t.Sprite = LeveleffectsSprite01;
                        t.DrawRect = Sprite01Rect;
                        t.DrawToRect = true;
                        t.drawtorectangle = true;

                        t.tiled = false;
                        t.bounce = false;
                        t.origin = new Vector2(1, 1);
                        rnd = Rnd.Next(15, 35);
                        
                        // The columns fall straight down at 15..34.
                        t.DirVector = new Vector2(0, rnd);
                       
                        // Indices 1 to 6, 8 and 9 each get a column x, a round, a colour speed and
                        // a tint. Index 1 is at x 50 in round 1, indices 2 and 3 are in round 0, 4
                        // to 6 in round 2, and 8 and 9 in round 3. Index 7 and 10 upward keep only
                        // the shared settings above.
                        if (count == 1)
                        {
                            t.roundnumberwhenactive = 1;
                            t.colourspeed = 100;
                            t.location = new Vector2(50, 0 );
                            t.SetAllColours(0, 0, 0, 60, 60, 60);

                            
                        } else if (count == 2)
                        {
                            t.roundnumberwhenactive = 0;
                            t.colourspeed = 5;
                            t.location = new Vector2(350, 0);
                            t.SetAllColours(0, 0, 0, 110, 110, 110);
                            
                           
                        }
                        else if (count == 3)
                        {
                            t.roundnumberwhenactive = 0;
                            t.colourspeed = 5;
                            t.location = new Vector2(450, 0);
                            t.SetAllColours(0, 0, 0, 90, 90, 90);
                           
                        }
                        else if (count == 4)
                        {
                            t.roundnumberwhenactive = 2;
                            t.colourspeed = 15;
                            t.location = new Vector2(250, 0);
                            t.SetAllColours(0, 0, 0, 20, 20, 20);
                          
                        }

                        else if (count == 5)
                        {
                            t.roundnumberwhenactive = 2;
                            t.colourspeed = 2;
                            t.location = new Vector2(650, 0);
                            t.SetAllColours(0, 0, 0, 80, 80, 80);
                            
                        }
                        else if (count == 6)
                        {
                            t.roundnumberwhenactive = 2;
                            t.colourspeed = 25;
                            t.location = new Vector2(150, 0);
                            t.SetAllColours(0, 0, 0, 95, 95, 95);
                            
                        }
                        else if (count == 8)
                        {
                            t.roundnumberwhenactive = 3;
                            t.colourspeed = 15;
                            t.location = new Vector2(550, 0);
                            t.SetAllColours(0, 0, 0, 70, 70, 70);
                            
                        }
                        else if (count == 9)
                        {
                            t.roundnumberwhenactive = 3;
                            t.colourspeed = 5;
                            t.location = new Vector2(750, 0);
                            t.SetAllColours(0, 0, 0, 40, 40, 40);
                           
                        }
                    }
                       
                    else
                    {
                        t.active = false;
                        t.roundnumberwhenactive = 100;
                    }
                }

                // This call runs for every effect, including parked ones and those left untouched
                // because no level block matched.
                t.UpdateonRoundComplete();
                // Advancing count after the call keeps the index in step with the enumeration
                // order that every branch above relies on.
                count++;
            }

        }


    }
}
