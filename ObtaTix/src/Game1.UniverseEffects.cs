/*
 * Sets up and runs the level's background effects. SetUpUniverseEffects walks the leveleffects
 * collection in order and, keyed on ActiveLevel and each item's position, gives every item its
 * sprite, colours, motion, scaling and the round in which it turns on; items a level doesn't use
 * get round 100. SetSurvivalColours later retargets the same items' colours to a palette that
 * differs from the one the previous call stored in pastsurvivalcolourset. UpdateLevelEffects is
 * the per-frame step that advances every item. The setup pass ends each item with
 * UpdateonRoundComplete, so that call sees the item's final settings.
 */
using System.Timers;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //////
        //	Level Effects
        //////

        public void SetUpUniverseEffects()
        {
            // Zero-based position of the current item. It is incremented at the bottom of the loop
            // and drives every per-item choice below.
            int leveleffectloop;
            leveleffectloop = 0;

            Rnd.Next(0, 6);

            int itempercentage, U, D;

            foreach (Leveleffects item in leveleffects)
            {
                // Only levels 0 and 9 call SetUp first. The other branches assign only the fields
                // they list, so any field they leave alone keeps the value the item already holds.
                if (ActiveLevel == 0)
                {
                    item.SetUp();
                    item.UniformRescale = true;

                    // Items 0 to 20, 21 in all, become pulsing discs centred near (400, 370). They
                    // are active from round 0, and every other item is parked at round 100.
                    if (leveleffectloop <= 20)
                    {
                        item.Sprite = LeveleffectsSprite01;
                        item.DrawRect = Sprite01Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.active = true;
                        item.roundnumberwhenactive = 0;
                        item.colourspeed = 90;
                        item.scale = new Vector2(0f, 0f);
                        item.location = new Vector2(400, 370);
                        item.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                        item.scalecycle = true;
                        item.scaletargetsmall = new Vector2(0.001f, 0.001f);
                        item.scaletargetbig = new Vector2(4f, 4f);
                        item.scalepausestatic = 0f;
                        item.scalepausevalue = item.scalepausestatic;
                        item.scalepausevaluelow = item.scalepausestatic;
                        item.scaledirection = 1;
                        // Each item pulses at its own speed, proportional to its index. For
                        // example, item 0 gets 0, item 5 gets 0.1 and item 20 gets 0.4.
                        item.scalespeed = (float)leveleffectloop * 0.02f;
                        item.roundnumberwhenactive = 0;
                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                    // The colour targets are applied to every item in this level, disabled ones
                    // included.
                    item.SetAllColours(0, 0, 0, 2, 2, 5);
                }
                else if (ActiveLevel == 1)
                {
                    item.colourspeed = 15;
                    item.bounce = false;
                    item.scale = Vector2.One;

                    // Item 0 is a tiled backdrop stretched to 480 vertically around the centre
                    // point (400, 240).
                    if (leveleffectloop == 0)
                    {
                        item.location = Vector2.Zero;
                        item.roundnumberwhenactive = 0;
                        item.Sprite = LeveleffectsSprite01;
                        item.DrawRect = Sprite01Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.SetAllColours(0, 0, 0, 120, 30, 30);
                        item.tiled = true;
                        item.active = true;

                        item.location = new Vector2(400, 240);
                        item.scale = new Vector2(1.0f, 480.0f);
                    }
                    else if (leveleffectloop == 1)
                    {
                        // Item 1 starts off the left edge at x = -100 and travels right at 10 per
                        // unit of DirVector. It spins while it moves.
                        item.location.Y = 240f;
                        item.location.X = -100f;

                        U = Rnd.Next(10, 25);
                        D = Rnd.Next(10, 25);

                        if (Rnd.Next(0, 2) == 0)
                        {
                            D*= -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            U*= -1;
                        }
                        item.DirVector = new Vector2(10, 0);

                        rnd = Rnd.Next(5, 11);

                        item.rotation = true;
                        item.RotationSpeed = 30;

                        item.scale = new Vector2(20.0f, 20.0f);
                        item.scale = new Vector2(1f, 0.7f);
                        // Integer truncation makes this 0 for item 1, since 1 / 10 gives 0.1 and
                        // then 0.
                        item.roundnumberwhenactive = (int)((float)leveleffectloop / 10);
                        item.bounce = false;
                        item.Sprite = LeveleffectsSprite03;
                        item.DrawRect = Sprite03Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.SetAllColours(0, 0, 0, 90, 45, 10);
                        rnd = Rnd.Next(1, 9);
                        item.tiled = false;
                        item.colourspeed = 10;
                        item.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Height / 2);
                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 2)
                {
                    item.colourspeed = 15;

                    item.location = new Vector2(100, 60);
                    item.origin = Vector2.Zero;

                    // Items 1 to 80 are 80 particles spawned along y = 480 at a random x. Item 0
                    // falls through to the disabled branch.
                    if (leveleffectloop >= 1 && leveleffectloop <= 80)
                    {
                        item.UniformRescale = true;
                        item.bounce = false;
                        item.origin = Vector2.Zero;
                        item.Sprite = LeveleffectsSprite02;
                        item.DrawRect = Sprite02Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.roundnumberwhenactive = 0;
                        item.tiled = false;

                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, 50, 50, 50);
                        item.colourspeed = Rnd.Next(1, 25);

                        // Every particle starts inactive. It is switched on later by whatever acts
                        // on roundnumberwhenactive, or by the debug override below.
                        item.active = false;

                        rnd = Rnd.Next(5, 10);

                        item.scale = Vector2.One;

                        rnd = Rnd.Next(0, 400);
                        item.location = new Vector2(Rnd.Next(0, 800), 480);

                        U = Rnd.Next(30, 80);
                        D = Rnd.Next(30, 80);
                        rnd = Rnd.Next(0, 2);

                        // Picks the horizontal direction only. Values 0 and 1 give rightward or
                        // leftward drift, and both use -D, so each particle rises, since a
                        // negative Y moves up the screen.
                        if (rnd == 0)
                        {
                            item.DirVector = new Vector2(U, -D);
                        }
                        else if (rnd == 1)
                        {
                            item.DirVector = new Vector2(-U, -D);
                        }
                        else if (rnd == 2)
                        {
                            item.DirVector = new Vector2(-U, -D);
                        }
                        else
                        {
                            item.DirVector = new Vector2(-U, D);
                        }
                    }
                    else if (leveleffectloop == 81)
                    {
                        item.colourspeed = 500;
                        item.Sprite = LeveleffectsSprite03;
                        item.DrawRect = Sprite03Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.bounce = false;
                        item.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Width / 2);
                        item.roundnumberwhenactive = 0;
                        item.tiled = false;

                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, 90, 90, 90);

                        item.active = false;

                        item.scale = new Vector2(1.0f, 1.0f);

                        item.location = new Vector2(400, 1200);
                        item.DirVector = new Vector2(0, -5);

                        item.tiled = false;
                    }
                    else if (leveleffectloop == 83)
                    {
                        item.Sprite = LeveleffectsSprite03;
                        item.DrawRect = Sprite03Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.colourspeed = 500;
                        item.bounce = false;
                        item.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Width / 2);

                        item.location = new Vector2(400, 240);

                        item.scale = new Vector2(20.0f, 20.0f);

                        item.roundnumberwhenactive = 0;
                        item.tiled = false;

                        item.SetAllColours(0, 0, 0, 0, 0, 10);

                        item.active = false;

                        item.scale = new Vector2(800, 1);

                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 3)
                {
                    // Only items 1, 2 and 3 are used. Item 0 and everything from item 4 on are
                    // disabled.
                    if (leveleffectloop == 1)
                    {
                        // Item 1 enters from x = -200 and moves right at 10 per unit.
                        item.colourspeed = 5;
                        item.bounce = false;

                        item.Sprite = LeveleffectsSprite03;
                        item.DrawRect = Sprite03Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Width / 2);

                        item.roundnumberwhenactive = 0;
                        item.tiled = false;

                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, 20, 60, 20);

                        item.active = true;

                        item.scale = new Vector2(1.0f, 1.0f);

                        item.location = new Vector2(-200, 240);
                        item.DirVector = new Vector2(10, 0);

                        item.tiled = false;
                    }
                    else if (leveleffectloop == 2)
                    {
                        // Items 2 and 3 share one setup: a triple-size sprite pivoting on (128,
                        // 128) that moves right from x = -200. They differ only in colour speed (1
                        // and 2) and rotation speed (13 and 10), so they turn out of step.
                        item.colourspeed = 1;
                        item.bounce = false;

                        item.Sprite = LeveleffectsSprite02;
                        item.DrawRect = Sprite02Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.origin = new Vector2(Sprite02Rect.Width / 2, Sprite02Rect.Width / 2);

                        item.roundnumberwhenactive = 0;
                        item.tiled = false;

                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, 10, 10, 30);

                        item.active = true;

                        item.scale = new Vector2(3.0f, 3.0f);

                        item.location = new Vector2(-200, 240);
                        item.DirVector = new Vector2(10, 0);

                        item.tiled = false;
                        item.origin = new Vector2(128f, 128f);
                        item.drawtorectangle = true;
                        item.rotation = true;
                        item.RotationSpeed = 13f;
                    }
                    else if (leveleffectloop == 3)
                    {
                        item.colourspeed = 2;
                        item.bounce = false;

                        item.Sprite = LeveleffectsSprite02;
                        item.DrawRect = Sprite02Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.origin = new Vector2(Sprite02Rect.Width / 2, Sprite02Rect.Width / 2);

                        item.roundnumberwhenactive = 0;
                        item.tiled = false;

                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, 10, 10, 30);

                        item.active = true;

                        item.scale = new Vector2(3.0f, 3.0f);

                        item.location = new Vector2(-200, 240);
                        item.DirVector = new Vector2(10, 0);

                        item.tiled = false;
                        item.origin = new Vector2(128f, 128f);
                        item.drawtorectangle = true;
                        item.rotation = true;
                        item.RotationSpeed = 10f;
                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 4)
                {
                    item.colourspeed = 15;

                    item.location = new Vector2(100, 60);
                    item.origin = Vector2.Zero;

                    // Items 1 to 80 are bouncing particles launched from the centre point (400,
                    // 240).
                    if (leveleffectloop >= 1 && leveleffectloop <= 80)
                    {
                        item.bounce = true;
                        item.origin = Vector2.Zero;
                        item.Sprite = LeveleffectsSprite02;
                        item.DrawRect = Sprite02Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        // Releases four particles per round. Items 1 to 3 get round 0, items 4 to
                        // 7 round 1, and item 80 round 20.
                        item.roundnumberwhenactive = (int)((float)leveleffectloop / 4);
                        item.tiled = false;

                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, 90, 70, 0);
                        item.colourspeed = 25;

                        item.active = false;

                        rnd = Rnd.Next(5, 10);

                        item.scale = Vector2.One;

                        rnd = Rnd.Next(0, 400);
                        item.location = new Vector2(400, 240);

                        U = Rnd.Next(30, 80);
                        D = Rnd.Next(30, 80);
                        // Each of the four values picks one diagonal quadrant, signing U and D so
                        // the particles scatter in all directions from the centre.
                        rnd = Rnd.Next(0, 4);

                        if (rnd == 0)
                        {
                            item.DirVector = new Vector2(U, D);
                        }
                        else if (rnd == 1)
                        {
                            item.DirVector = new Vector2(U, -D);
                        }
                        else if (rnd == 2)
                        {
                            item.DirVector = new Vector2(-U, -D);
                        }
                        else
                        {
                            item.DirVector = new Vector2(-U, D);
                        }
                    }
                    else if (leveleffectloop == 81)
                    {
                        item.colourspeed = 500;
                        item.bounce = false;
                        item.Sprite = LeveleffectsSprite03;
                        item.DrawRect = Sprite03Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Width / 2);
                        item.roundnumberwhenactive = 0;
                        item.tiled = false;

                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);
                        itempercentage = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, 0, 70, 0);

                        item.active = false;

                        item.scale = new Vector2(0f, 0f);
                        item.location = new Vector2(400, 240);
                        item.scalecycle = true;
                        item.scaletargetsmall = new Vector2(0.0f, 0.0f);
                        item.scaletargetbig = new Vector2(2f, 2f);
                        item.scalepausestatic = 1f;
                        item.scalepausevalue = 1000f;
                        item.tiled = false;
                        item.scaledirection = 1;
                        item.scalepausevaluelow = 0f;
                        item.scalespeed = 0.03f;

                    }
                    else if (leveleffectloop == 83)
                    {
                        item.colourspeed = 500;
                        item.bounce = false;

                        item.location = new Vector2(400, 240);

                        item.scale = new Vector2(20.0f, 20.0f);

                        item.Sprite = LeveleffectsSprite03;
                        item.DrawRect = Sprite03Rect;
                        item.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Width / 2);
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.roundnumberwhenactive = 0;
                        item.tiled = false;

                        item.SetAllColours(0, 0, 0, 140, 70, 0);

                        item.active = false;

                        item.scale = new Vector2(800, 1);

                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 5)
                {
                    // Items 0 to 19 are layered spinning discs, all centred on (400, 240) around
                    // the pivot (512, 512).
                    if (leveleffectloop < 20)
                    {
                        item.bounce = false;

                        item.origin = new Vector2(512f, 512f);

                        item.Sprite = LeveleffectsSprite01;
                        item.DrawRect = Sprite01Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.roundnumberwhenactive = (int)((float)leveleffectloop / 4);
                        item.tiled = false;

                        // Red, green and blue targets are each drawn from their own narrow range,
                        // so every layer gets a slightly different warm tint.
                        int U_R = Rnd.Next(80, 120);
                        int D_R = Rnd.Next(80, 90);
                        int D_G = Rnd.Next(60, 70);

                        item.SetAllColours(0, 0, 0, U_R, D_R, D_G);

                        item.colourspeed = 5;

                        item.active = false;

                        rnd = Rnd.Next(5, 10);

                        // Layers grow with their index, from 0 for item 0 through 0.5 for item 10
                        // to 0.95 for item 19, so later layers are larger.
                        item.scale = Vector2.One * ((float)leveleffectloop / 20);

                        rnd = Rnd.Next(0, 400);
                        item.location = new Vector2(400, 240);
                        // Integer division releases four layers per round. Items 0 to 3 get round
                        // 0, and items 16 to 19 get round 4.
                        item.roundnumberwhenactive = leveleffectloop / 4;
                        item.rotation = true;

                        item.RotationSpeed = Rnd.Next(4, 12);
                        item.UniformRescale = true;
                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 6)
                {
                    // Items 0 to 17 are bubbles that start below the visible area at y = 600 and
                    // rise.
                    if (leveleffectloop < 18)
                    {
                        item.colourspeed = 500;
                        item.bounce = false;

                        item.Sprite = LeveleffectsSprite03;
                        item.DrawRect = Sprite03Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Width / 2);

                        // Three bubbles per round: items 0 to 2 get round 0, and items 15 to 17
                        // get round 5.
                        item.roundnumberwhenactive = leveleffectloop / 3;
                        item.tiled = false;


                        // Each bubble gets an independent random red, green and blue target.
                        int Rand1 = Rnd.Next(0, 100);
                        int Rand2 = Rnd.Next(0, 100);
                        int Rand3 = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, Rand1, Rand2, Rand3);

                        item.active = false;

                        // Rand2 is reused here as the size draw and turned into a uniform scale.
                        // For example, a draw of 35 gives 0.35.
                        Rand2 = Rnd.Next(10, 60);

                        item.scale = new Vector2((float)Rand2 / 100, (float)Rand2 / 100);

                        item.location = new Vector2(Rnd.Next(0, 800), 600);

                        // A negative Y component sends the bubble upward, at a random speed of 5
                        // or more.
                        item.DirVector = new Vector2(0, -Rnd.Next(5, 10));

                        item.tiled = false;
                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 7)
                {
                    // Items 0 to 7 are spinning centred discs with a muted grey target colour.
                    if (leveleffectloop < 8)
                    {
                        item.Sprite = LeveleffectsSprite01;
                        item.DrawRect = Sprite01Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;

                        item.colourspeed = 5;
                        item.SetAllColours(0, 0, 0, 20, 20, 17);
                        item.active = false;
                        item.location = new Vector2(400, 240);

                        item.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                        item.rotation = true;
                        item.RotationSpeed = Rnd.Next(2, 15);

                        // Two discs per round, so rounds 0 to 3 cover the eight items.
                        item.roundnumberwhenactive = leveleffectloop / 2;

                        // A draw of 73, for example, gives a uniform scale of 0.73.
                        float scalemodifier1 = Rnd.Next(50, 100) * 0.01f;
                        item.scale = new Vector2(scalemodifier1, scalemodifier1);

                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 8)
                {
                    // Items 0 to 19 are small spinning discs fired outward from the centre with a
                    // random velocity on each axis.
                    if (leveleffectloop < 20)
                    {
                        item.Sprite = LeveleffectsSprite01;
                        item.DrawRect = Sprite01Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;

                        int Rand1 = Rnd.Next(0, 100);
                        int Rand2 = Rnd.Next(0, 100);
                        int Rand3 = Rnd.Next(0, 100);

                        item.SetAllColours(0, 0, 0, Rand1, Rand2, Rand3);

                        item.active = false;
                        item.location = new Vector2(400, 240);

                        item.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                        item.rotation = true;

                        item.bounce = false;
                        item.DirVector = new Vector2(Rnd.Next(-30, 30), Rnd.Next(-30, 30));

                        item.RotationSpeed = Rnd.Next(15, 45);

                        // Two discs per round: items 0 and 1 get round 0, and items 18 and 19 get
                        // round 9.
                        item.roundnumberwhenactive = leveleffectloop / 2;


                        // The factor is 0.001 rather than 0.01, which keeps these discs small. For
                        // example, a draw of 120 gives 0.12.
                        float scalemodifier1 = Rnd.Next(50, 180) * 0.001f;
                        item.scale = new Vector2(scalemodifier1, scalemodifier1);

                    }
                    else if (leveleffectloop == 83)
                    {
                        item.colourspeed = 1;
                        item.bounce = false;

                        item.location = new Vector2(400, 240);
                        item.Sprite = LeveleffectsSprite02;
                        item.DrawRect = Sprite02Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.origin = new Vector2(Sprite02Rect.Width / 2, Sprite02Rect.Width / 2);

                        item.roundnumberwhenactive = 0;
                        item.tiled = true;

                        item.SetAllColours(0, 0, 0, 10, 10, 50);

                        item.active = true;

                        item.scale = new Vector2(800, 1);
                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 9)
                {
                    item.SetUp();
                    item.UniformRescale = true;

                    // Items 0 to 45, 46 in all, are pulsing discs scattered at random over the
                    // 800-by-480 area. They drift and bounce.
                    if (leveleffectloop <= 45)
                    {
                        item.Sprite = LeveleffectsSprite01;
                        item.DrawRect = Sprite01Rect;
                        item.DrawToRect = true;
                        item.drawtorectangle = true;
                        item.active = false;
                        item.bounce = true;
                        item.DirVector = new Vector2(Rnd.Next(-30, 30), Rnd.Next(-30, 30));
                        
                        item.roundnumberwhenactive = 0;
                        item.colourspeed = 90;

                        // Rand2's upper bound is Rand1, which ties green to red and gives the
                        // discs warm tints.
                        int Rand1 = Rnd.Next(0, 100);
                        int Rand2 = Rnd.Next(0, Rand1);
                        int Rand3 = Rnd.Next(0, 0);

                        item.SetAllColours(0, 0, 0, Rand1, Rand2, Rand3);

                        item.scale = new Vector2(0f, 0f);
                        item.location = new Vector2(Rnd.Next(0, 800), Rnd.Next(0, 480));

                        item.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                        item.scalecycle = true;

                        item.scaletargetsmall = new Vector2(0.001f, 0.001f);

                        // Each disc pulses up to its own peak size. For example, a draw of 8 gives
                        // a peak of 0.5 on both axes.
                        float scaletargetbigmod = (float)Rnd.Next(1, 16)/16f;
                        
                        item.scaletargetbig = new Vector2(scaletargetbigmod, scaletargetbigmod);
                        item.scalepausestatic = 0f;
                        item.scalepausevalue = item.scalepausestatic;
                        item.scalepausevaluelow = item.scalepausestatic;
                        item.scaledirection = 1;
                        // A draw of 8 gives a pulse speed of 0.05.
                        item.scalespeed = (float)Rnd.Next(1, 16) / 160;
                        // One disc per round: item 0 appears in round 0 and item 45 in round 45.
                        item.roundnumberwhenactive = leveleffectloop;
                    }
                    else
                    {
                        item.active = false;
                        item.roundnumberwhenactive = 100;
                    }
                }

                // In debug mode every item the level uses, meaning every item below the round-100
                // marker, is switched on immediately at round 0, so the whole layout can be seen
                // at once. Disabled items stay off.
                if (DebugMode == true)
                {
                    if(item.roundnumberwhenactive<100)
                    {
                        item.roundnumberwhenactive = 0;
                        item.active = true;
                    }
                }

                // Runs after the level branch and the debug override, so it sees each item's final
                // settings.
                item.UpdateonRoundComplete();

                leveleffectloop++;

            }
        }

        /// <summary>
        /// Changes the colour theme of all effects, making sure it differs from the previous call's
        /// choice. The choice is kept in pastsurvivalcolourset between calls.
        /// </summary>
        public void SetSurvivalColours()
        {
            int surcol;

            surcol = pastsurvivalcolourset;
            int U = 7;

            // Redraws until the result differs from the stored previous choice. If the stored
            // value lies outside the drawn range, the first draw is accepted.
            while (surcol == pastsurvivalcolourset)
            {
                surcol = Rnd.Next(0, U);
            }

            pastsurvivalcolourset = surcol;

            int leveleffectloop = 0;

            // Every item starts from the same chosen set. Only the first two items can vary, as
            // described below.
            foreach (Leveleffects item in leveleffects)
            {
                bool breaker = true;
                int loopcolour = surcol;

                // The loop normally runs once. It repeats only for item 0, when that item rerolls
                // its colour set.
                while (breaker == true)
                {
                    if (loopcolour == 0)
                    {
                        item.SetTargetColours(15, 15, 5);
                    }
                    else if (loopcolour == 1)
                    {
                        item.SetTargetColours(4, 18, 18);
                    }
                    else if (loopcolour == 2)
                    {
                        item.SetTargetColours(15, 5, 15);
                    }
                    else if (loopcolour == 3)
                    {
                        item.SetTargetColours(4, 5, 22);
                    }
                    else if (loopcolour == 4)
                    {
                        item.SetTargetColours(4, 22, 5);
                    }
                    else if (loopcolour == 5)
                    {
                        item.SetTargetColours(4, 5, 22);
                    }
                    else
                    {
                        item.SetTargetColours(20, 10, 2);
                    }

                    // Items 0 and 1 each have a chance to be brighter or dimmer than the rest. A 1
                    // doubles their target colour, a 2 halves it, and any other value leaves it as
                    // is.
                    if (leveleffectloop <= 1)
                    {
                        int chanceofaddedbrightness = Rnd.Next(0, 4);

                        if (chanceofaddedbrightness == 1)
                        {
                            item.targetred *= 2;
                            item.targetgreen *= 2;
                            item.targetblue *= 2;
                        }
                        else if (chanceofaddedbrightness == 2)
                        {
                            item.targetred *= 0.5f;
                            item.targetgreen *= 0.5f;
                            item.targetblue *= 0.5f;
                        }
                    }

                    // Item 0, on its first pass, flips a coin to pick a new random set and go
                    // round again. For example, with surcol at 2 and a reroll to 4, the second
                    // pass applies (4, 22, 5). Since 4 is not 2, the loop then stops, and items
                    // from 1 on use (15, 5, 15). If the reroll lands on surcol again, the coin is
                    // flipped once more.
                    if (leveleffectloop == 0 && loopcolour == surcol)
                    {
                        if (Rnd.Next(0, 2) == 0)
                        {
                            loopcolour = Rnd.Next(0, U);
                        }
                        else
                        {
                            breaker = false;
                        }
                    }
                    else
                    {
                        breaker = false;
                    }
                }
                leveleffectloop++;
            }
        }

        /// <summary>
        /// The per-frame step advances every effect by DeltaTime. GetMenuScaleModifier is called
        /// once per item, in collection order.
        /// </summary>
        public void UpdateLevelEffects(float DeltaTime)
        {
            foreach (Leveleffects item in leveleffects)
            {
                item.Update(DeltaTime, GetMenuScaleModifier());
            }
        }
    }
}
