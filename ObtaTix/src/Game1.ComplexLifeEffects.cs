/*
 * Builds the visual effect layers for the current level. One method walks the leveleffects
 * collection in order and keeps a running index i. For each layer, the value of ActiveLevel picks
 * one block of settings, and the layer's index inside that block picks the exact preset. A preset
 * sets the sprite, source rectangle, colours, scale, position, origin, motion vector and round
 * number, and some presets add rotation or scale cycling. Layers a level does not use are switched
 * off with active = false and a round number of 100. Randomised values come from Rnd and are
 * staged in the shared fields rnd and rnd2. Every layer then gets UpdateonRoundComplete after its
 * settings are written.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using SEngine;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Rewrites every layer in leveleffects for the value ActiveLevel holds when it is called.
        /// Nothing is returned; all results are written into the layer objects. Apart from the
        /// shared scratch fields rnd and rnd2, the only Game1 state it reads is ActiveLevel, the
        /// sprite textures, their source rectangles, ReferencescreenRes and Rnd.
        /// </summary>
        public void SetUpComplexLifeLevelEffects()
        {
            // Layer index. It starts at 0 and goes up by one only at the end of the loop body, so
            // inside the body it equals the position of l in the enumeration of leveleffects.
            // Every branch test below compares against it.
            int i = 0;

            // Each pass configures exactly one layer. Levels 0, 1 and 2 are separate if
            // statements. Level 3 begins one if/else-if chain that runs through level 9, and level
            // 10 begins a second chain that runs through level 19. ActiveLevel holds one value, so
            // at most one level block matches a given layer.
            foreach (Leveleffects l in leveleffects)
            {
                #region Level0 off/black
                // Level 0 uses five layers. Layers 1 and 2 are tiled at scale 1, and layers 3, 4
                // and 5 tile the same sprite at scales 1.5, 2 and 2.5. Layer 0 and every layer
                // from 6 on fall through to the disabling branch.
                if (ActiveLevel == 0)
                {
                    
                    if (i == 1)
                    {
                        l.colourspeed = 34;
                        l.scale = new Vector2(800.0f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 155, 25, 0);
                        l.Sprite = LeveleffectsSprite01;


                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        // Replaces the (800, 1) scale assigned a few lines earlier, so this layer
                        // is drawn at scale (1, 1). Later presets in this method repeat the same
                        // pattern.
                        l.scale = new Vector2(1, 1);
                        l.bounce = true;
                        // This background layer gets round number 0. Layer 2 of this level gets
                        // 20000 and layer 5 gets 7000, so the layers do not share a round value.
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i == 2)
                    {
                        l.colourspeed = 36;
                        l.scale = new Vector2(800.0f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 55, 25, 0);
                        l.Sprite = LeveleffectsSprite02;


                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(1, 1);
                        l.bounce = true;
                        l.roundnumberwhenactive = 20000;
                    }
                    else if (i == 3)
                    {
                        // A leading zero has no effect on a C# integer literal, so 06 here is
                        // simply the decimal value 6.
                        l.colourspeed = 06;
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 110, 50, 0);
                        l.Sprite = LeveleffectsSprite02;


                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        // Layers 3, 4 and 5 use the same sprite, rectangle and tiling. Only the
                        // scale (1.5, 2 and 2.5), the colour speed and the round number tell them
                        // apart.
                        l.scale = new Vector2(1.5f, 1.5f);
                        l.roundnumberwhenactive = 2;
                    }
                    else if (i == 4)
                    {
                        l.colourspeed = 06;
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 110, 50, 0);
                        l.Sprite = LeveleffectsSprite02;


                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(2f, 2f);
                        l.roundnumberwhenactive = 7;
                    }
                    else if (i == 5)
                    {
                        l.colourspeed = 36;
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 55, 25, 0);
                        l.Sprite = LeveleffectsSprite02;


                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(2.5f, 2.5f);
                        l.roundnumberwhenactive = 7000;
                    }
                    else //None of the above
                    {
                        // A disabled layer pairs active = false with round number 100. The same
                        // pair closes most of the level blocks below.
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level1 On - deep indigo
                // Level 1 has no disabling branch. Layers 1 and 2 become tiled backgrounds, and
                // every other layer, layer 0 included, goes through the randomised particle branch
                // at the end.
                if (ActiveLevel == 1)
                {

                    if (i == 1)
                    {
                        l.colourspeed = 5;
                        l.scale = new Vector2(1.0f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 46, 38, 30);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(1, 1);
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i == 2)
                    {
                        // Layer 2 and the particle layers set point to true in this level. Layer 1
                        // does not set it.
                        l.point = true;
                        l.colourspeed = 2;
                        l.scale = new Vector2(800f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 30, 20, 10);
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(1, 1);
                        l.bounce = true;
                        l.roundnumberwhenactive = 4;
                    }
                    else //None of the above
                    {
                        l.point = true;
                        l.Sprite = LeveleffectsSprite02;


                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        int ra;
                        l.SetAllColours(0, 0, 0, 70, 70, 70);

                        // Particles start at (400, 240), the centre of the 800 by 480 area that
                        // the coordinates throughout this method assume.
                        l.location.Y = 240;
                        l.location.X = 400;

                        l.colourspeed = 25;
                        l.bounce = true;
                        // The random integer is divided by 100f to give a float scale. A draw of
                        // 10 gives 0.1 on both axes.
                        ra = Rnd.Next(10, 11);
                        l.scale = new Vector2(ra / 100f, ra / 100f); ;
                        int ra2;
                        ra = Rnd.Next(5, 80);
                        ra2 = Rnd.Next(5, 80);

                        int ra3 = 0;
                        ra3 = Rnd.Next(0, 2);
                        l.tiled = false;
                        ra3 = Rnd.Next(0, 2);
                        if (ra3 == 0)
                        {
                            ra2 *= -1;
                        }
                        // Both components come from ra, so the particle moves along the diagonal
                        // at equal speed. A draw of ra = 40 gives the vector (40, 40).
                        l.DirVector = new Vector2(ra, ra);
                        // Integer division groups the particles by tens. Layers 0 to 9 get round
                        // 0, layer 25 gets 2 and layer 57 gets 5.
                        l.roundnumberwhenactive = i/10;
                        // Fixed origin of (128, 128) in the sprite's own pixel coordinates, the
                        // same value the level 3 and level 4 particle setups use.
                        l.origin = new Vector2(128, 128);
                    }
                }
                      
                #endregion

                #region Level2 rainbow
                if (ActiveLevel == 2)
                {
                    // These two defaults are written before the index test. Layer 1 replaces the
                    // colour speed with 14 but keeps the round value, so it ends with round number
                    // 1 * 2 = 2.
                    l.colourspeed = 45;
                    // The i * 2 value survives only on layer 1. The particle branch sets 2 itself,
                    // and the disabling branch sets 100.
                    l.roundnumberwhenactive = i * 2;

                    if (i == 1)
                    {
                        l.colourspeed = 14;
                        l.scale = new Vector2(800.0f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 255, 141, 195);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(1f, 1f);
                        l.bounce = true;
                    }
                    else if (i > 2 && i < 40)
                    {
                        l.location = Vector2.Zero;
                        l.SetAllColours(0, 0, 0, 123, 12, 33);
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        int rx;
                        rx = Rnd.Next(5, 10);
                        // Integer halves of Sprite02Rect's width and height put the origin at the
                        // middle of that rectangle.
                        l.origin = new Vector2(Sprite02Rect.Width / 2, Sprite02Rect.Height / 2);
                        // A draw of rx = 7 gives a uniform scale of 0.7.
                        l.scale = new Vector2(rx / 10f, rx / 10f);
                        l.bounce = false;

                        // rx is reused here as a speed. Each axis then gets its own coin flip for
                        // sign. Draws of 40 and 35 with only the x flip taken give the vector
                        // (-40, 35).
                        rx = Rnd.Next(30, 50);
                        int ry;
                        ry = Rnd.Next(30, 50);
                        if (Rnd.Next(0, 2) == 0)
                        {
                            ry *= -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            rx *= -1;
                        }
                        l.DirVector = new Vector2(rx, ry);
                        l.roundnumberwhenactive = 2;
                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level3 raining
                // Level 3 has one tiled background on layer 0 and horizontal drifting particles on
                // layers 1 to 59. Layers 60 and up are disabled.
                if (ActiveLevel == 3)
                {
                    if (i == 0)
                    {
                        l.colourspeed = 05;
                        // The layer is stretched to 480 on the vertical axis only. UniformRescale
                        // is cleared below, and the origin is set to the same point as the
                        // location, (400, 240).
                        l.scale = new Vector2(1f, 480f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 120, 90, 30);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i < 60)
                    {
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        // The colour components are drawn separately on each call, so every
                        // particle gets its own tint. The middle component comes from a higher
                        // range (20 to 90) than the other two.
                        l.SetAllColours(0, 0, 0, Rnd.Next(0, 30), Rnd.Next(20, 90), Rnd.Next(0, 30));
                        // Every particle starts on the vertical line x = 400 at a random height.
                        l.location.Y = Rnd.Next(0, 480); ;
                        l.location.X = 400;
                        l.colourspeed = 25;
                        l.bounce = false;

                        l.rotation = true;
                        // Each particle spins at its own rate, drawn once here.
                        l.RotationSpeed = Rnd.Next(30, 120);
                        int r;

                        r = Rnd.Next(20, 40);
                        // Dividing by 200f keeps these particles small. A draw of r = 30 gives a
                        // scale of 0.15.
                        l.scale = new Vector2(r / 200f, r / 200f);

                        int ra, ra2;
                        ra = Rnd.Next(5, 100);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;
                        // The motion is purely horizontal and positive. A draw of ra = 30 gives
                        // the vector (300, 0).
                        l.DirVector = new Vector2(ra*10, 0f);
                        // Integer division staggers the particles in groups of three. Layers 1 and
                        // 2 get round 0, layers 3 to 5 get 1, and layer 59 gets 19.
                        l.roundnumberwhenactive = i / 3;

                        // These assignments replace the LeveleffectsSprite02 settings made at the
                        // top of this branch, so the particles are drawn with LeveleffectsSprite03
                        // and Sprite03Rect.
                        l.Sprite = LeveleffectsSprite03;

                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.drawtorectangle = true;
                        l.origin = new Vector2(128, 128);
                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level4 mixed
                else if (ActiveLevel == 4)
                {
                    // Level 4 uses layer 0 as a tiled background and layers 1 to 4 as strips that
                    // slide in from the right. Layers 5 and up are disabled.
                    if (i == 0)
                    {
                        l.point = true;
                        l.colourspeed = 100;
                        l.scale = new Vector2(1f, 1f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 200, 200, 200);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i < 5)
                    {
                        // Each of layers 1 to 4 shows one randomly chosen slice of the Sprite02
                        // area, picked further down in this branch.
                        l.point = true;
                        l.Sprite = LeveleffectsSprite02;


                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;

                        l.SetAllColours(0, 0, 0, 24, 18, 29);
                        // The strip starts at the right edge, x = 800, at a height between the
                        // draw range 0 to 200.
                        l.location.Y = Rnd.Next(0, 200); ;
                        l.location.X = 800;
                        l.colourspeed = 200;
                        l.bounce = false;

                        int r;

                        r = Rnd.Next(20, 80);
                        // Dividing by 20f gives large scales. A draw of r = 40 gives 2.0 on both
                        // axes.
                        l.scale = new Vector2(r / 20f, r / 20f);

                        int ra, ra2;
                        ra = Rnd.Next(5, 40);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;
                        // The unary minus applies before the integer division, and C# division
                        // truncates toward zero. A draw of ra = 25 therefore gives -25 / 2 = -12,
                        // and the vector (-12, 0).
                        l.DirVector = new Vector2(-ra / 2, 0f);

                        // Layers 1 and 2 get round 0, and layers 3 and 4 get round 1.
                        l.roundnumberwhenactive = i / 3;

                        l.drawtorectangle = true;

                        // ra2 is drawn again here to choose one of three 39-pixel-high slices
                        // along the top of Sprite02Rect. They start at offsets 0, 167 and 346 from
                        // its X and are 167, 180 and 147 pixels wide.
                        ra2 = Rnd.Next(0, 3);

                        if (ra2 == 0)
                        {
                            l.DrawRect = new Rectangle(Sprite02Rect.X, Sprite02Rect.Y, 167, 39);
                        }
                        else if (ra2 == 1)
                        {
                            // With ra2 = 1 the slice begins 167 pixels right of Sprite02Rect.X and
                            // is 180 pixels wide. Any value other than 0 or 1 takes the third
                            // slice.
                            l.DrawRect = new Rectangle(Sprite02Rect.X + 167, Sprite02Rect.Y, 180, 39);
                        }
                        else
                        {
                            l.DrawRect = new Rectangle(Sprite02Rect.X + 346, Sprite02Rect.Y, 147, 39);
                        }

                        // The origin is the slice's top-left corner. This replaces any origin the
                        // layer carried in from an earlier call.
                        l.origin = new Vector2(0, 0);
                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level5 pulsing snowflake
                else if (ActiveLevel == 5)
                {
                    
                    // The range test comes first, so layers 3 to 90 become pulsing points. Layers
                    // 2 and 1 then get their own presets. Layer 0 and layers from 91 on are
                    // disabled.
                    if (i >= 3 && i <= 90)
                    {
                        l.roundnumberwhenactive = 0;
                        l.colourspeed = 20;

                        // The shared field rnd holds a draw of 1 or 2 for the starting scale. A
                        // draw of 2 gives (0.2, 0.2).
                        rnd = Rnd.Next(1, 3);
                        l.scale = new Vector2(0.1f * rnd, 0.1f * rnd);

                        // rnd and rnd2 are reused for a random start position inside the 800 by
                        // 480 area.
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        l.location = new Vector2(rnd, rnd2);
                        l.origin = new Vector2(1, 1);
                        l.Sprite = LeveleffectsSprite03;


                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.SetAllColours(0, 0, 0, 110, 110, 110);

                        l.tiled = false;
                        l.bounce = true;

                        int ra, ra2;
                        ra = Rnd.Next(2, 10);
                        ra2 = Rnd.Next(2, 10);

                        if (Rnd.Next(0, 2) == 0)
                        {
                            ra2 *= -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            ra *= -1;
                        }

                        // Both speeds are drawn from the same range, and each axis gets its own
                        // sign flip. For example, draws of 6 and 3 with only the second flip taken
                        // give the vector (6, -3).
                        l.DirVector = new Vector2(ra, ra2);

                        l.scalecycle = true;

                        // The small scale target is fixed at 0.1, and the big target copies the
                        // starting scale. A starting draw of 2 therefore gives targets 0.1 and
                        // 0.2.
                        l.scaletargetsmall = new Vector2(0.1f,0.1f);

                        l.scaletargetbig = l.scale;

                        // rnd is overwritten here. The starting scale has already been copied into
                        // scale and scaletargetbig, so neither changes when rnd is reused for the
                        // pause value.
                        rnd = Rnd.Next(1, 5);

                        l.scalepausestatic = rnd;

                        // All three pause fields start from the same drawn value, for example 3.
                        l.scalepausevalue = l.scalepausestatic;
                        l.scalepausevaluelow = l.scalepausestatic;

                        l.scaledirection = 1;

                        // This replaces the bounce = true set above, so these layers end with
                        // bounce off.
                        l.bounce = false;

                        l.scalespeed = 0.01f;
                    }
                    else if (i == 2)
                    {
                        // Layers 2 and 1 are large, stationary sprites anchored at (400, 800).
                        // They differ only in colour, in scale (1.5 against 1.55) and in layer 2
                        // also setting UniformRescale.
                        l.roundnumberwhenactive = 0;
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.SetAllColours(0, 0, 0, 65, 65, 25);
                        l.colourspeed = 20;

                        l.tiled = false;

                        // Both lines leave the motion at zero, so the layer does not drift.
                        l.DirVector = Vector2.Zero;
                        l.DirVector = new Vector2(0, 0);

                        l.bounce = false;
                        l.scale = new Vector2(1.5f, 1.5f);
                        // The origin is half the texture's own width and height, not half of
                        // Sprite01Rect.
                        l.origin = new Vector2(l.Sprite.Width / 2, l.Sprite.Height / 2);
                        l.location = new Vector2(400, 800);
                        l.UniformRescale = true;
                    }
                    else if (i == 1)
                    {
                        l.roundnumberwhenactive = 0;
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.SetAllColours(0, 0, 0, 20, 20, 60);
                        l.colourspeed = 20;

                        l.tiled = false;

                        l.DirVector = Vector2.Zero;
                        l.DirVector = new Vector2(0, 0);

                        l.bounce = false;
                        l.scale = new Vector2(1.55f, 1.55f);
                        l.origin = new Vector2(l.Sprite.Width / 2, l.Sprite.Height / 2);
                        l.location = new Vector2(400, 800);
                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }

                }
                #endregion

                #region Level6 black hole pulse
                else if (ActiveLevel == 6)
                {

                    // Level 6 repeats the level 5 layout with different numbers. Layers 3 to 50
                    // all share round 4, use a larger scale draw and move faster. Layer 0 and
                    // layers from 51 on are disabled.
                    if (i >= 3 && i <= 50)
                    {
                        l.roundnumberwhenactive = 4;
                        l.colourspeed = 3;

                        // A draw of rnd between 1 and 4 sets the scale, so the largest points here
                        // are bigger than in level 5. A draw of 4 gives (0.4, 0.4).
                        rnd = Rnd.Next(1, 5);
                        l.scale = new Vector2(0.1f * rnd, 0.1f * rnd);

                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        l.location = new Vector2(rnd, rnd2);
                        l.origin = new Vector2(1, 1);
                        l.Sprite = LeveleffectsSprite03;


                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.SetAllColours(0, 0, 0, 55, 55, 55);

                        l.tiled = false;
                        l.bounce = true;

                        int ra, ra2;
                        // Speeds come from a wider range than in level 5. For example, draws of 15
                        // and 8 with no sign flip give the vector (15, 8).
                        ra = Rnd.Next(5, 20);
                        ra2 = Rnd.Next(5, 20);

                        if (Rnd.Next(0, 2) == 0)
                        {
                            ra2 *= -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            ra *= -1;
                        }

                        l.DirVector = new Vector2(ra, ra2);

                        l.scalecycle = true;

                        l.scaletargetsmall = new Vector2(0.1f, 0.1f);

                        // As in level 5, the big target equals the starting scale, so a starting
                        // draw of 4 cycles the targets between 0.1 and 0.4.
                        l.scaletargetbig = l.scale;

                        rnd = Rnd.Next(1, 5);

                        l.scalepausestatic = rnd;

                        l.scalepausevalue = l.scalepausestatic;
                        l.scalepausevaluelow = l.scalepausestatic;

                        l.scaledirection = 1;

                        l.bounce = false;

                        l.scalespeed = 0.01f;
                    }
                    else if (i == 2)
                    {
                        l.roundnumberwhenactive = 0;
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        // Unlike most presets in this method, this layer passes non-zero values in
                        // the first three colour arguments, and so does layer 1 below.
                        l.SetAllColours(55, 20, 0, 55, 55, 55);
                        l.colourspeed = 2;

                        l.tiled = false;

                        l.DirVector = Vector2.Zero;
                        // Layer 2 starts at (40, 40) with a steady motion of (8, 0) along the x
                        // axis.
                        l.location = new Vector2(40, 40);

                        l.DirVector = new Vector2(8, 0);

                        l.bounce = false;
                        l.scale = new Vector2(0.5f, 0.5f);
                        // The origin is taken from Sprite01Rect's dimensions, not from the texture
                        // as in level 5.
                        l.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                    }
                    else if (i == 1)
                    {
                        l.roundnumberwhenactive = 0;
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.SetAllColours(100, 50, 0, 5, 5, 30);
                        l.colourspeed = 2;

                        // Layer 1 is a tiled layer scaled to (1, 800) that stays at the origin and
                        // does not move.
                        l.tiled = true;

                        l.DirVector = Vector2.Zero;
                        l.location = new Vector2(0, 0);
                        l.scale = new Vector2(1, 800);

                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }

                }
                #endregion

                #region Level7 fire
                else if (ActiveLevel == 7)
                {
                    // These three values are written for every layer before the index test. Only
                    // the disabling branch leaves them in place; the other branches overwrite
                    // them.
                    l.colourspeed = 15;

                    l.location = new Vector2(100, 60);
                    l.origin = Vector2.Zero;
                    if (i >= 0 && i <= 80)
                    {

                        // Layers 0 to 80 become thin vertical bars spaced 10 pixels apart that
                        // move downward.
                        l.UniformRescale = true;

                        l.bounce = false;
                        l.origin = Vector2.Zero;

                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.roundnumberwhenactive = 0;
                        l.tiled = false;

                        l.SetAllColours(0, 0, 0, 200, 20, 20);
                        // This replaces the colour speed of 15 set before the index test.
                        l.colourspeed = 40;

                        // The bars are written with active = false and round 0, unlike the
                        // disabling branch, which uses round 100.
                        l.active = false;

                        // Each bar is stretched to 10 by 1680 units.
                        l.scale = new Vector2(10, 1680);

                        rnd = Rnd.Next(0, 480);
                        // The x position follows the index. Layer 30 sits at x = 300 and layer 80
                        // at x = 800, and each bar gets its own random height.
                        l.location = new Vector2(i * 10, rnd);

                        rnd = Rnd.Next(20, 100);
                        // The motion has only a positive y component drawn per bar. A draw of 60
                        // gives the vector (0, 60).
                        l.DirVector = new Vector2(0, rnd);

                    }
                    else if (i == 81)
                    {
                        // Layer 81 is the tiled background for this level. It uses the slowest
                        // colour speed, 1. Layers 82 and up are disabled.
                        l.colourspeed = 1;
                        l.scale = new Vector2(800.0f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 120, 60, 20);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(1, 1);
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level8 jungle
                else if (ActiveLevel == 8)
                {
                    l.colourspeed = 15;

                    l.location = new Vector2(100, 60);
                    l.origin = Vector2.Zero;
                    // Level 8 uses layers 0 to 40 as two groups of bars, a background on layer 81,
                    // and disables every other layer.
                    if (i >= 0 && i <= 40)
                    {

                        l.UniformRescale = true;

                        l.bounce = false;
                        l.origin = Vector2.Zero;

                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        // Integer halves pair up neighbouring layers. Layers 0 and 1 get round 0,
                        // and layers 10 and 11 get round 5.
                        l.roundnumberwhenactive = i / 2;
                        l.tiled = false;
                        
                        l.SetAllColours(0, 0, 0, 50, 50, 30);
                        l.colourspeed = 40;

                        l.active = false;

                        l.scale = new Vector2(0.5f, 0.25f);

                        // The origin is the centre of Sprite02Rect. It replaces the zero origin
                        // set twice above.
                        l.origin = new Vector2(Sprite02Rect.Width / 2, Sprite02Rect.Height / 2);
                        rnd = Rnd.Next(0, 480);
                        // The x position starts at i * 10 and gets 200 added below. Layer 10 ends
                        // at x = 300.
                        l.location = new Vector2(i * 10, rnd);

                        rnd = Rnd.Next(20, 100);
                        l.DirVector = new Vector2(0, rnd);
                        l.location.X += 200;
                        // Layers 21 to 40 form a second group. It restarts the round count from
                        // zero, moves in the opposite direction, sits a further 200 units right
                        // and uses its own colour. Layer 31 ends at x = 310 + 200 + 200 = 710 with
                        // round (31 - 20) / 2 = 5.
                        if (i > 20)
                        {
                            l.roundnumberwhenactive = (i-20) / 2;
                            // Negating the vector turns downward motion into upward motion. A draw
                            // of 60 becomes (0, -60).
                            l.DirVector = -l.DirVector;
                            l.location.X += 200;
                            l.SetAllColours(0, 0, 0, 40, 70, 10);
                        }

                    }
                    else if (i == 81)
                    {
                        // The background layer for this level keeps the common tiled-background
                        // settings with its own colour.
                        l.colourspeed = 1;
                        l.scale = new Vector2(800.0f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 50, 90, 90);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(1, 1);
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else //None of the above
                    {
                        // Layers 41 to 80 and 82 and up end up here.
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level9 ocean
                else if (ActiveLevel == 9)
                {
                    l.colourspeed = 15;

                    l.location = new Vector2(100, 60);
                    l.origin = Vector2.Zero;
                    // Level 9 uses layers 0 to 20 as particles rising from the bottom edge, plus
                    // two tiled backgrounds on layers 81 and 82.
                    if (i >= 0 && i <= 20)
                    {

                        l.UniformRescale = true;

                        l.bounce = false;
                        l.origin = Vector2.Zero;

                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.roundnumberwhenactive = i / 2;
                        l.tiled = false;

                        // The tint values are very small, unlike the 20-to-255 range most presets
                        // here use.
                        l.SetAllColours(0, 0, 0, 1, 6, 3);
                        l.colourspeed = 40;

                        l.active = false;

                        rnd = Rnd.Next(20, 60);
                        // A draw of 40 gives a uniform scale of 0.4.
                        l.scale = new Vector2(rnd / 100f, rnd / 100f);

                        // The origin is the bottom-centre of Sprite02Rect, so the y position of
                        // 480 set below lines the sprite's lower edge up with that value.
                        l.origin = new Vector2(Sprite02Rect.Width / 2, Sprite02Rect.Height );
                        rnd = Rnd.Next(0, 480);
                        // All these particles sit at y = 480. With the 200 added below, layer 12
                        // ends at x = 320 and layer 20 at x = 400.
                        l.location = new Vector2(i * 10, 480);

                        rnd = Rnd.Next(20, 100);
                        // The motion is horizontal and positive. A draw of 50 gives the vector
                        // (50, 0).
                        l.DirVector = new Vector2(rnd, 0);
                        l.location.X += 200;

                    }
                    else if (i == 81)
                    {
                        l.colourspeed = 100;
                        l.scale = new Vector2(800.0f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 20, 90, 40);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(1, 1);
                        l.bounce = true;
                        // Layer 81 is the only layer in this level that sets active = true
                        // explicitly. The particle layers are written as inactive.
                        l.active = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i == 82)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(800.0f, 1f);
                        l.location = new Vector2(0f, 0f);
                        l.SetAllColours(0, 0, 0, 72, 141, 220);
                        l.Sprite = LeveleffectsSprite03;

                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = true;

                        l.scale = new Vector2(1, 1);
                        l.bounce = true;
                        // Layer 82 is a second tiled layer using LeveleffectsSprite03. Its round
                        // number is 5, where layer 81 has 0.
                        l.roundnumberwhenactive = 5;
                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level10
                // This if starts a new chain that runs through level 19. Level 10 has two tiled
                // backgrounds on layers 0 and 1 and rising particles on layers 2 to 59.
                if (ActiveLevel == 10)
                {
                    if (i == 0)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(1f, 480f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 4, 40, 20);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i == 1)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(800f, 1f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 4, 20, 50);
                        // Layer 1 uses the fourth sprite set, LeveleffectsSprite04 with
                        // Sprite04Rect.
                        l.Sprite = LeveleffectsSprite04;

                        l.DrawRect = Sprite04Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i < 60)
                    {
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.SetAllColours(0, 0, 0, 30, 30, 75);
                        l.location.Y = Rnd.Next(0, 480);
                        l.location.X = Rnd.Next(0, 800);
                        
                        l.colourspeed = 25;
                        l.bounce = false;

                        int r;

                        r = Rnd.Next(20, 40);
                        l.scale = new Vector2(r / 100f, r / 100f);
                        // This replaces the random scale on the line above with one that grows
                        // with the index. Layer 19 gets (20 / 50, 20 / 40) = (0.4, 0.5).
                        l.scale = new Vector2((1+i) / 50f, (1+i) / 40f);

                        int ra, ra2;
                        ra = Rnd.Next(5, 100);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;

                        ra2 = Rnd.Next(0, 2);
                        if (ra2 == 0)
                        {
                            r *= -1;
                        }
                        // The negative y value means these particles move opposite to the bars in
                        // the fall presets. Speed grows with the index: ra = 40 on layer 19 gives
                        // (0, -38).
                        l.DirVector = new Vector2(0, -ra * (i / 20f));
                        // Layers 2 to 59 are grouped in threes. Layer 2 gets round 0 and layer 59
                        // gets 19.
                        l.roundnumberwhenactive = i / 3;
                    }
                    else if (i > 60)
                    {
                        // Layers above 60 are disabled with the usual pair.
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level11
                else if (ActiveLevel == 11)
                {
                    // Level 11 has tiled backgrounds on layers 0, 1 and 2 with round numbers 0, 2
                    // and 2, and particles on layers 3 to 99.
                    if (i == 0)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(1f, 480f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 100, 100, 10);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i == 1)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(800f, 1f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 100, 50, 10);
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 2;
                    }
                    else if (i == 2)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(800f, 1f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 80, 160, 5);
                        l.Sprite = LeveleffectsSprite03;

                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 2;
                    }
                    else if (i < 100)
                    {
                        l.Sprite = LeveleffectsSprite04;

                        l.DrawRect = Sprite04Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        // The particle branch draws the fourth sprite set with a dark blue-leaning
                        // tint.
                        l.SetAllColours(0, 0, 0, 10, 10, 30);
                        l.location.Y = Rnd.Next(0, 480);
                        l.location.X = Rnd.Next(0, 800);
                        l.colourspeed = 25;
                        l.bounce = false;

                        int r;

                        r = Rnd.Next(20, 40);
                        l.scale = new Vector2(r / 100f, r / 100f);
                        // As in level 10, the index-based scale replaces the random one. Layer 40
                        // gets (41 / 50, 41 / 40) = (0.82, 1.025).
                        l.scale = new Vector2((1 + i) / 50f, (1 + i) / 40f);

                        int ra, ra2;
                        ra = Rnd.Next(5, 100);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;

                        ra2 = Rnd.Next(0, 2);
                        if (ra2 == 0)
                        {
                            r *= -1;
                        }
                        // Here the y speed is positive, the opposite sign from level 10. ra = 50
                        // on layer 40 gives (0, 100).
                        l.DirVector = new Vector2(0, ra * (i / 20f));
                        // Only two groups form. Layers 3 to 49 get round 0, and layers 50 to 99
                        // get round 1.
                        l.roundnumberwhenactive = i / 50;
                    }
                    else if (i > 60)
                    {
                        // This test is reached only after i < 100 has failed, so it disables
                        // layers from 100 on.
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                }
                #endregion

                #region Level 12 ice and lightning
                else if (ActiveLevel == 12)
                {
                    l.colourspeed = 15;

                    l.location = new Vector2(100, 60);
                    l.origin = Vector2.Zero;
                    // Level 12 uses layers 23 to 44 as horizontal bands and layers 45 to 66 as
                    // small dots. Both sets are written inactive with staggered round numbers.
                    if (i >= 23 && i <= 44)
                    {

                        l.bounce = false;
                        l.origin = Vector2.Zero;

                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        // Layer 23 gets (23 - 22) / 2 = 0, layer 24 gets 1, and layer 44 gets 11.
                        l.roundnumberwhenactive = (i-22) / 2;
                        l.tiled = false;

                        l.SetAllColours(0, 0, 0, 90, 20, 20);
                        l.colourspeed = 25;

                        l.active = false;

                        // Each band is 800 wide and 10 high.
                        l.scale = new Vector2(800, 10);

                       
                        rnd = Rnd.Next(0, 800);
                        // The bands start at x = 0 with a height taken from a 0 to 800 draw.
                        l.location = new Vector2(0, rnd);

                        rnd = Rnd.Next(220, 420);
                        // The downward speed is drawn between 220 and 420, faster than the other
                        // falling presets here.
                        l.DirVector = new Vector2(0, rnd);
                        
                    }
                    // This range test continues the chain above. Its else branch below
                    // therefore runs for every layer outside 23 to 66.
                    else if (i >= 45 && i <= 66)
                    {

                        l.bounce = false;

                        l.Sprite = LeveleffectsSprite03;
                        l.DrawRect = Sprite03Rect;
                        // Both components of the origin use Sprite03Rect's width.
                        l.origin = new Vector2((Sprite03Rect.Width/2),( Sprite03Rect.Width / 2));
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        // Dots restart the stagger. Layer 45 gets 0 and layer 66 gets 11, matching
                        // the band rounds index for index.
                        l.roundnumberwhenactive = (i - 44) / 2;
                        l.tiled = false;

                        l.SetAllColours(0, 0, 0, 90, 20, 20);
                        l.colourspeed = 25;

                        l.active = false;

                        rnd = Rnd.Next(5, 50);
                        // A draw of 20 gives a uniform scale of 0.2.
                        l.scale = new Vector2(rnd / 100f, rnd / 100f);
                        int ra, ra2;
                        ra = Rnd.Next(0, 800);
                        ra2 = Rnd.Next(0, 480);
                        l.location = new Vector2(ra, ra2);

                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }

                }
                #endregion

                #region Level 13 fireflies
                else if (ActiveLevel == 13)
                {

                    // Level 13 uses layers 1 to 40 as spinning sprites, layers 81 to 88 as dots,
                    // and disables the rest.
                    if (i >= 1 && i <= 40)
                    {
                        l.rotation = true;

                        // Groups of ten. Layers 1 to 9 get round 0, and layer 40 gets round 4.
                        l.roundnumberwhenactive = i/10;
                        l.colourspeed = 20;

                        rnd = Rnd.Next(3, 10);
                        // A draw of 6 gives a uniform scale of 0.6.
                        l.scale = new Vector2(rnd / 10f, rnd / 10f);

                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        l.location = new Vector2(rnd, rnd2);
                        l.origin = new Vector2(1, 1);
                        l.SetAllColours(0, 0, 0, 100, 100, 100);
                        l.Sprite = LeveleffectsSprite01;


                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.tiled = false;
                        l.bounce = false;

                        // This replaces the (1, 1) origin set above with a centre built from
                        // Sprite01Rect's width on both axes.
                        l.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Width / 2);
                        
                        l.rotation = true;
                        l.RotationSpeed = Rnd.Next(100, 700);
                        // Horizontal speed is tied to size, so bigger sprites move faster. A scale
                        // of 0.6 gives the vector (150, 0).
                        l.DirVector = new Vector2(l.scale.X * 250, 0);
                        
                        
                    }
                    else if (i >= 81 && i <= 88)
                    {

                        l.bounce = false;

                        l.Sprite = LeveleffectsSprite03;
                        l.DrawRect = Sprite03Rect;
                        l.origin = new Vector2((Sprite03Rect.Width / 2), (Sprite03Rect.Width / 2));
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        // Layer 81 gets round 0, and layer 88 gets round (88 - 80) / 2 = 4.
                        l.roundnumberwhenactive = (i - 80) / 2;
                        l.tiled = false;

                        l.SetAllColours(0, 0, 0, 90, 20, 20);
                        l.colourspeed = 5;

                        l.active = false;

                        rnd = Rnd.Next(5, 50);
                        l.scale = new Vector2(rnd / 100f, rnd / 100f);
                        int ra, ra2;
                        ra = Rnd.Next(0, 800);
                        ra2 = Rnd.Next(0, 480);
                        l.location = new Vector2(ra, ra2);

                    }
                    else //None of the above
                    {
                        // Layer 0, layers 41 to 80 and layers from 89 on are disabled.
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }

                }
                #endregion

                #region Level14 confetti
                else if (ActiveLevel == 14)
                {

                    // Level 14 splits layers 0 to 55 into four bands of roughly eleven. Each band
                    // uses its own sprite, scale formula, direction and round offset. Layers from
                    // 56 on are disabled.
                    if (i <= 22)
                    {
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.SetAllColours(0, 0, 0, 10, 50, 5);
                        l.location.Y = Rnd.Next(0, 480);
                        l.location.X = Rnd.Next(0, 800);
                        l.colourspeed = 25;
                        l.bounce = false;

                        int r;

                        r = Rnd.Next(20, 40);
                        l.scale = new Vector2(r / 100f, r / 100f);
                        // This replaces the random scale above. Layer 0 gets 0.1, and layer 22
                        // gets 2.3 on both axes.
                        l.scale = new Vector2((1 + i) / 10f, (1 + i) / 10f);

                        int ra, ra2;
                        ra = Rnd.Next(5, 100);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;

                        ra2 = Rnd.Next(0, 2);
                        if (ra2 == 0)
                        {
                            r *= -1;
                        }
                        // The factor i / 20f is zero on layer 0, so that layer does not move.
                        // Layer 10 with ra = 40 gets (20, 20).
                        l.DirVector = new Vector2(ra * (i / 20f), ra * (i / 20f));
                        // Each of layers 0 to 22 gets its own round number, equal to its index.
                        l.roundnumberwhenactive = i;
                    }
                    else if (i <= 33)
                    {
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.SetAllColours(0, 0, 0, 20, 70, 10);
                        l.location.Y = Rnd.Next(0, 480);
                        l.location.X = Rnd.Next(0, 800);
                        l.colourspeed = 25;
                        l.bounce = false;

                        int r;

                        r = Rnd.Next(20, 40);
                        l.scale = new Vector2(r / 100f, r / 100f);
                        // The divisor of 90 keeps this band small. Layer 30 gets 31 / 90, about
                        // 0.34.
                        l.scale = new Vector2((1 + i) / 90f, (1 + i) / 90f);

                        int ra, ra2;
                        ra = Rnd.Next(5, 100);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;

                        ra2 = Rnd.Next(0, 2);
                        if (ra2 == 0)
                        {
                            r *= -1;
                        }
                        // The negative x component sends this band the opposite way horizontally
                        // from the first band. Layer 30 with ra = 40 gets (-60, 60).
                        l.DirVector = new Vector2(-ra * (i / 20f), ra * (i / 20f));
                        // Integer division in steps of three starting from 5. Layer 23 gets 5 and
                        // layer 30 gets 5 + 8 / 3 = 7.
                        l.roundnumberwhenactive = 5+((i-22) / 3);

                        l.origin = new Vector2(l.Sprite.Width / 2, l.Sprite.Height / 2);

                    }
                    else if (i <= 44)
                    {
                        l.Sprite = LeveleffectsSprite03;

                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.SetAllColours(0, 0, 0, 25, 80, 15);
                        l.location.Y = Rnd.Next(0, 480);
                        l.location.X = Rnd.Next(0, 800);
                        l.colourspeed = 25;
                        l.bounce = false;

                        int r;

                        r = Rnd.Next(20, 40);
                        l.scale = new Vector2(r / 100f, r / 100f);
                        // The scale is wider on the y axis. Layer 40 gets (41 / 50, 41 / 40).
                        l.scale = new Vector2((1 + i) / 50f, (1 + i) / 40f);

                        int ra, ra2;
                        ra = Rnd.Next(5, 100);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;

                        ra2 = Rnd.Next(0, 2);
                        if (ra2 == 0)
                        {
                            r *= -1;
                        }
                        l.DirVector = new Vector2(ra * (i / 20f), ra * (i / 20f));
                        // Starts at 10. Layer 34 gets 10 and layer 40 gets 10 + 7 / 2 = 13.
                        l.roundnumberwhenactive = 10 + ((i-33) / 2);

                        l.origin = new Vector2(l.Sprite.Width/2, l.Sprite.Height/2);
                    }
                    else if(i<=55)
                    {
                        // Only the last band sets point to true.
                        l.point = true;

                        l.Sprite = LeveleffectsSprite04;

                        l.DrawRect = Sprite04Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.SetAllColours(0, 0, 0, 30, 90, 20);
                        l.location.Y = Rnd.Next(0, 480);
                        l.location.X = Rnd.Next(0, 800);
                        l.colourspeed = 25;
                        l.bounce = false;

                        int r;

                        r = Rnd.Next(20, 40);
                        l.scale = new Vector2(r / 100f, r / 100f);
                        l.scale = new Vector2((1 + i) / 50f, (1 + i) / 40f);

                        int ra, ra2;
                        ra = Rnd.Next(5, 100);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;

                        ra2 = Rnd.Next(0, 2);
                        if (ra2 == 0)
                        {
                            r *= -1;
                        }
                        l.DirVector = new Vector2(-ra * (i / 20f), ra * (i / 20f));
                        // Starts at 15. Layer 45 gets 15 and layer 50 gets 15 + 6 / 2 = 18.
                        l.roundnumberwhenactive = 15 + ((i-44) / 2);

                        // Centre of Sprite04Rect, unlike the two previous bands, which take the
                        // centre from the texture size.
                        l.origin = new Vector2(Sprite04Rect.Width / 2, Sprite04Rect.Height / 2);
                    }
                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }

                }
                #endregion

                #region Level15 air horns
                else if (ActiveLevel == 15)
                {
                    // Level 15 configures layers 1 to 42 only. Layer 0 and layers from 43 on
                    // receive no settings from this block, keep the values they already hold, and
                    // still get the call at the end of the loop.
                    if (i == 1 || i == 2)
                    {
                        l.roundnumberwhenactive = 0;
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.SetAllColours(0, 0, 0, 120, 20, 20);
                        l.colourspeed = 20;

                        l.tiled = false;

                        l.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);

                        l.DirVector = Vector2.Zero;
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.bounce = false;

                        // Layers 1 and 2 share the motion (-450, 0). Layer 1 starts at the left
                        // edge and layer 2 at the right edge, both at y = 120.
                        l.DirVector = new Vector2(-450, 0);
                        l.scale = new Vector2(1, 0.5f);

                        if (i == 1)
                        {
                             l.location = new Vector2(0,120);
                        }
                        else
                        {
                            l.location = new Vector2(800, 120);
                        }
                    }
                    else if (i == 3 || i == 4)
                    {
                        // Layers 3 and 4 become active from round 2 and move at (450, 0) along y =
                        // 360. The first assignment of (400, 360) is replaced below by the edge
                        // positions.
                        l.roundnumberwhenactive = 2;
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.SetAllColours(0, 0, 0, 80, 80, 80);
                        l.colourspeed = 20;

                        l.tiled = false;

                        l.DirVector = Vector2.Zero;

                        l.location = new Vector2(400, 360);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                        l.bounce = false;

                        l.DirVector = new Vector2(450, 0);
                        l.scale = new Vector2(1, 0.5f);

                        if (i == 3)
                        {
                            l.location = new Vector2(0, 360);
                        }
                        else
                        {
                            l.location = new Vector2(800, 360);
                        }

                    }
                    else if (i >=5 && i <= 42)
                    {
                        // Layers 5 to 42 become scale-cycling pulses that all share round 3.
                        l.roundnumberwhenactive = 3;
                        
                        l.colourspeed = 20;

                        l.scale = new Vector2(15, 480);
                        
                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        // Pulses start at a random x on the line y = 240.
                        l.location = new Vector2(rnd, 240);
                        l.origin = new Vector2(1, 1);
                        l.SetAllColours(0, 0, 0, 85, 85, 85);
                        l.Sprite = LeveleffectsSprite02;


                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.origin = new Vector2(Sprite02Rect.Width / 2, Sprite02Rect.Width  / 2);
                        l.tiled = false;
                        l.bounce = false;

                        // Negating the draw makes both components negative and equal. A draw of 40
                        // gives the vector (-40, -40).
                        int ra = Rnd.Next(35, 60);
                        ra *= -1;

                        l.DirVector = new Vector2(ra, ra);
                        
                        // Replaces the (15, 480) scale set at the start of this branch.
                        l.scale = new Vector2(1, 1);

                        l.scalecycle = true;

                        rnd = Rnd.Next(3, 25);
                        // The big target is always twice the small one. A draw of 10 gives targets
                        // 1.0 and 2.0.
                        l.scaletargetsmall = new Vector2(rnd/10f, rnd/10f);
                        l.scaletargetbig = new Vector2(rnd/5f, rnd/5f);

                        rnd = Rnd.Next(0, 2);
                        // All pause values start at zero and scaledirection is 0, unlike levels 5
                        // and 6, which use a drawn pause and direction 1. The scale speed of 0.9
                        // is also much higher there than here.
                        l.scalepausestatic = 0;
                        l.scalepausevalue = 0;
                        l.tiled = false;

                        l.scaledirection = 0;

                        l.scalepausevaluelow = 0;

                        l.scalespeed = 0.9f;
                        // The last origin assignment wins, so the pulse is centred on the texture
                        // size rather than on Sprite02Rect.
                        l.origin = new Vector2(l.Sprite.Width / 2, l.Sprite.Height / 2);
                    }
                }
                #endregion

                #region Level16 space pulses
                else if (ActiveLevel == 16)
                {
                     // Level 16 configures layers 1 to 60. Layer 0 and layers from 61 on are left
                     // as they are apart from the call at the end of the loop.
                     if (i == 1)
                    {
                        l.roundnumberwhenactive = 0;
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.SetAllColours(0, 0, 0, 20, 60, 20);
                        l.colourspeed = 100;

                        l.tiled = true;

                        l.DirVector = Vector2.Zero;
                        l.location = new Vector2(0, 0);

                        // Layer 1 is a stationary tiled layer scaled to (1, 800).
                        l.scale = new Vector2(1, 800);
                    }
                    else if (i >=2 && i <= 20)
                    {
                        l.Sprite = LeveleffectsSprite03;

                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        // Layers 2 and 3 get round 1, and layer 20 gets round 10.
                        l.roundnumberwhenactive = (int)(i / 2f);
                        l.colourspeed = 20;

                        rnd = Rnd.Next(1, 3);
                        // A draw of 1 gives a scale of 1 / 15, about 0.067, and a draw of 2 gives
                        // about 0.13.
                        l.scale = new Vector2(rnd / 15f, rnd / 15f);

                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        l.location = new Vector2(rnd, 240);
                        l.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Width / 2);

                        l.SetAllColours(0, 0, 0, 65, 35, 10);

                        l.tiled = false;
                        l.bounce = true;

                        int ra = Rnd.Next(70, 140);
                        // The draw is negated here and negated again in the vector, so the y speed
                        // ends positive. A draw of 100 gives (0, 100).
                        ra *= -1;
                        l.DirVector = new Vector2(0, -ra);
                    }
                    else if (i >=21 && i <= 60)
                    {
                        l.Sprite = LeveleffectsSprite03;

                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        // Groups of ten starting at layer 21. Layer 21 gets 0 and layer 45 gets
                        // (int)(25 / 10f) = 2.
                        l.roundnumberwhenactive = (int)((i-20) / 10f);
                        l.colourspeed = 20;

                        rnd = Rnd.Next(1, 3);
                        l.scale = new Vector2(rnd / 15f, rnd / 15f);

                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        l.location = new Vector2(rnd, 240);
                        l.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Width / 2);

                        l.SetAllColours(0, 0, 0, 35, 35, 10);

                        l.tiled = false;
                        l.bounce = false;

                        int ra = Rnd.Next(45, 90);
                        // With one negation only, the y speed stays negative. A draw of 60 gives
                        // (0, -60), the opposite direction from layers 2 to 20.
                        ra *= -1;
                        l.DirVector = new Vector2(0, ra);
                    }
                }
                #endregion

                #region Level17 hadoken
                else if (ActiveLevel == 17)
                {

                    // Default colour speed for this level. Layers 1, 2 and 3 replace it, and the
                    // pulse branch sets 20.
                    l.colourspeed = 30;

                     if (i == 1)
                    {
                        l.roundnumberwhenactive = 0;
                        l.colourspeed = 14;
                        // Layer 1 takes its scale from ReferencescreenRes rather than a fixed
                        // number.
                        l.scale = ReferencescreenRes;
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 150, 80, 150);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        
                        l.tiled = false;
                        l.bounce = true;
                    }
                    else if (i == 2)
                    {
                        // Layers 2 and 3 are tiled and become active from rounds 10 and 25.
                        l.roundnumberwhenactive = 10;
                        l.colourspeed = 2;
                        l.scale = new Vector2(1f, 1f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 255, 141, 195);
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        
                        l.tiled = true;
                        l.bounce = true;
                    }
                    else if (i == 3)
                    {
                        l.roundnumberwhenactive = 25;
                        l.colourspeed = 2;
                        l.scale = new Vector2(1f, 1f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 5, 5, 5);
                        l.Sprite = LeveleffectsSprite04;

                        l.DrawRect = Sprite04Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        
                        l.tiled = true;
                        l.bounce = true;
                    }
                    else
                    {
                        // Every layer other than 1, 2 and 3 lands here, layer 0 included, so this
                        // level disables nothing. Layer 0 gets round 0 and layer 9 gets round 4.
                        l.roundnumberwhenactive = i/2;
                        l.colourspeed = 20;

                        l.scale = new Vector2(15, 480);

                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        l.location = new Vector2(rnd, 240);
                        l.origin = new Vector2(1, 1);
                        l.SetAllColours(0, 0, 0, 20, 20, 20);
                        l.Sprite = LeveleffectsSprite03;


                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.tiled = false;
                        l.bounce = false;

                        int ra = Rnd.Next(35, 60);
                        ra *= -1;

                        // A draw of 40 gives (-40, -40), the same equal-component motion as the
                        // level 15 pulses.
                        l.DirVector = new Vector2(ra, ra);

                        l.scale = new Vector2(1, 1);

                        l.scalecycle = true;

                        rnd = Rnd.Next(3, 25);
                        // The same doubling rule as level 15. A draw of 12 gives targets 1.2 and
                        // 2.4.
                        l.scaletargetsmall = new Vector2(rnd / 10f, rnd / 10f);
                        l.scaletargetbig = new Vector2(rnd / 5f, rnd / 5f);

                        rnd = Rnd.Next(0, 2);
                        l.scalepausestatic = 0;
                        l.scalepausevalue = 0;
                        l.tiled = false;

                        l.scaledirection = 0;

                        l.scalepausevaluelow = 0;

                        l.scalespeed = 0.9f;
                        // Replaces the (1, 1) origin from earlier in the branch with the centre of
                        // Sprite03Rect.
                        l.origin = new Vector2(Sprite03Rect.Width / 2, Sprite03Rect.Height / 2);
                    }
                }
                #endregion

                #region Level18 sunlight
                else if (ActiveLevel == 18)
                {

                    l.colourspeed = 15;

                    l.location = new Vector2(100, 60);
                    l.origin = Vector2.Zero;
                    // Level 18 uses layers 1 to 13 as vertical light lines and layers 20 to 33 as
                    // horizontal ones. Everything else is disabled before the shared colour step
                    // below.
                    if (i >= 1 && i <= 13)
                    {

                        l.bounce = false;
                        l.origin = Vector2.Zero;

                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        // Truncating the float quotient staggers the lines. Layer 13 gives 13 /
                        // 2.7, about 4.81, so round 4.
                        l.roundnumberwhenactive = (int)(i/2.7f);
                        l.tiled = false;

                        l.colourspeed = 25;

                        l.active = false;

                        l.scale = new Vector2(3, 800);

                        rnd = Rnd.Next(0, 400); ;
                        l.location = new Vector2(rnd, 0);

                        rnd = Rnd.Next(20, 80);
                        // A coin flip picks the horizontal direction. A draw of 50 gives either
                        // (50, 0) or (-50, 0).
                        int ra = Rnd.Next(0, 2);
                        if (ra == 0)
                        {
                            l.DirVector = new Vector2(rnd, 0);
                        }
                        else
                        {
                            l.DirVector = new Vector2(-rnd, 0);
                        }

                    }
                    else if (i >= 20 && i <= 33)
                    {

                        l.bounce = false;
                        l.origin = Vector2.Zero;

                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        // Restarts the stagger for the second set. Layer 33 gives 13 / 2.7, so
                        // round 4.
                        l.roundnumberwhenactive = (int)((i - 20) / 2.7f);
                        l.tiled = false;

                        l.colourspeed = 25;

                        l.active = false;

                        l.scale = new Vector2(800, 3);

                        rnd = Rnd.Next(0, 800); ;
                        l.location = new Vector2(0, rnd);

                        rnd = Rnd.Next(20, 50);
                        int ra = Rnd.Next(0, 2);
                        if (ra == 0)
                        {
                            l.DirVector = new Vector2(0, rnd);
                        }
                        else
                        {
                            l.DirVector = new Vector2(0, -rnd);
                        }

                    }

                    else //None of the above
                    {
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                    // This runs after the branch chain for every layer in this level, disabled
                    // ones included. It replaces any colours with a single random value in the
                    // fourth argument and zero in the other five.
                    int Color = Rnd.Next(35, 100);
                    l.SetAllColours(0, 0, 0, Color, 0, 0);
                }
                #endregion

                #region Level19 waves
                else if (ActiveLevel == 19)
                {

                    // Level 19 has tiled backgrounds on layers 0, 1 and 2 with rounds 0, 10 and
                    // 15, wide moving bars on layers 3 to 59, and disables layers from 60 on.
                    if (i == 0)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(1f, 480f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 20, 90, 10);
                        l.Sprite = LeveleffectsSprite01;

                        l.DrawRect = Sprite01Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;

                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 0;
                    }
                    else if (i == 1)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(800f, 1f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 5, 40, 5);
                        l.Sprite = LeveleffectsSprite02;

                        l.DrawRect = Sprite02Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 10;
                    }
                    else if (i == 2)
                    {
                        l.colourspeed = 10;
                        l.scale = new Vector2(800f, 1f);
                        l.location = new Vector2(400f, 240f);
                        l.origin = new Vector2(400f, 240f);
                        l.SetAllColours(0, 0, 0, 70, 70, 20);
                        l.Sprite = LeveleffectsSprite03;

                        l.DrawRect = Sprite03Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;
                        l.UniformRescale = false;
                        l.tiled = true;
                        l.bounce = true;
                        l.roundnumberwhenactive = 15;
                    }
                    else if (i < 60)
                    {
                        l.Sprite = LeveleffectsSprite04;

                        l.DrawRect = Sprite04Rect;
                        l.DrawToRect = true;
                        l.drawtorectangle = true;

                        l.SetAllColours(0, 0, 0, 10, 10, 20);
                        l.location.Y = Rnd.Next(0, 480);
                        l.location.X = Rnd.Next(0, 800);
                        l.colourspeed = 25;
                        l.bounce = false;

                        int r;

                        r = Rnd.Next(20, 40);
                        l.scale = new Vector2(r / 100f, r / 100f);
                        // This replaces the random scale with a width that grows with the index
                        // and a fixed height of 4. Layer 10 gets (22, 4).
                        l.scale = new Vector2((1 + i) * 2, 4);

                        int ra, ra2;
                        ra = Rnd.Next(5, 100);
                        ra2 = Rnd.Next(0, 2);
                        l.tiled = false;

                        ra2 = Rnd.Next(0, 2);
                        if (ra2 == 0)
                        {
                            r *= -1;
                        }

                        // The y speed is positive and grows with the index. Layer 10 with ra = 40
                        // gives (0, 20).
                        l.DirVector = new Vector2(0, ra * (i / 20f));
                        // Groups of five. Layers 3 and 4 get round 0, and layer 59 gets round 11.
                        l.roundnumberwhenactive = i / 5;

                        
                    }
                    
                    else //None of the above
                    {
                        // Layers from 60 on are disabled here.
                        l.active = false;
                        l.roundnumberwhenactive = 100;
                    }
                    }
                #endregion

                // Runs for every layer after its settings are written, whatever branch it took.
                // When ActiveLevel matches none of the blocks above, this call is the only thing
                // that happens to each layer.
                l.UpdateonRoundComplete();
                // The only place the index advances, so it has to stay at the end of the loop body
                // for the branch tests to line up with each layer's position.
                i = i + 1;
            }
        }
    }
}
