/*
 * Sets up the effect objects in leveleffects for the level chosen by ActiveLevel, which has its
 * own block for each value from 0 to 14. SetUpOceanLevelEffects walks the collection in order and
 * keeps a running index, count, that gives each effect its role. Low indices usually become tiled
 * backdrop bands stretched across an 800 by 480 area. A middle range becomes sprites with random
 * placement, size and direction, and indices past a level's range are mostly switched off with
 * active = false and round value 100. Random values come from Rnd, and the class fields rnd and
 * rnd2 are overwritten as scratch along the way. Each effect's UpdateonRoundComplete runs right
 * after that effect is configured, and only then does the index advance.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        // Set up levels
        public void SetUpOceanLevelEffects()
        {
            // Scratch values shared by all branches. TravelDirectionLeftRightNumber holds
            // coin-flip draws from Rnd.Next(0, 2), redd usually holds a size or speed draw, and xd
            // holds a speed draw. Each branch assigns them before it reads them.
            int TravelDirectionLeftRightNumber;

            int redd;
            int xd;
            int iRNG;
                                        

        // Position of the current effect in leveleffects, and the key for every branch below.
        // Reordering the collection changes which effect becomes a backdrop and which become
        // movers.
        int count = 0;

            //for testing proposes
            iRNG = Rnd.Next(0, 6);
            // Each effect is rewritten in place, and the loop never adds or removes items. The
            // number of effects configured is fixed by what leveleffects already holds, and a
            // level range that runs past that count is never reached.
            foreach (Leveleffects effect in leveleffects)
            {

   

                // Level 0 sets up these roles: index 0 is a vertical band, index 1 is a horizontal
                // band, and indices 2 to 59 start as drifting Sprite02 movers. Indices 31 to 59 of
                // those movers are then reworked further down into rotating Sprite03 sprites, and
                // indices above 60 are disabled.
                if (ActiveLevel == 0)
                {
                    if (count == 0) 
                    {
                        effect.colourspeed = 10;
                        // Scale (1, 480), with origin and location both at (400, 240), stretches
                        // the sprite into a full-height band centred on the 800 by 480 area that
                        // the random positions elsewhere also use.
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        // In every call in this method the first three arguments are zero and only
                        // the last three change per effect.
                        effect.SetAllColours(0, 0, 0, 4, 40, 20);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        // The backdrop gets round value 0. The movers below get values derived
                        // from count, and disabled effects get 100.
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count == 1)
                    {
                        effect.colourspeed = 10;
                        // The transposed scale (800, 1) crosses index 0's vertical band with a
                        // horizontal band at the same centre.
                        effect.scale = new Vector2(800f, 1f);
                        effect.location = new Vector2(400f,  240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 4, 20, 50);
                        effect.Sprite = LeveleffectsSprite04;
                        effect.DrawRect = Sprite04Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
             
                    }                    
                    else if (count < 60)
                    {

                        // Indices 2 to 59 all run through this branch. Those from 31 up then have
                        // part of these settings replaced by the separate if that follows.
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 30,30,75);
                      

                        // Random start anywhere inside the 800 by 480 area.
                        effect.location.Y = Rnd.Next(0, 480);
                        effect.location.X = Rnd.Next(0, 800);

                        effect.colourspeed = 25;
                        effect.bounce = false;
                        redd = Rnd.Next(20, 40);
                        // A single percentage draw sets both axes: redd = 30 gives scale (0.30,
                        // 0.30).
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);
                        xd = Rnd.Next(5, 100);
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        effect.tiled = false;
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            redd = redd * -1;
                        }
                        // Movement is along Y only, with speed xd. xd is never negated in this
                        // level, so DirVector has a non-negative Y: xd = 40 gives (0, 40).
                        effect.DirVector = new Vector2(0f, xd);
                        // Integer division groups the indices in threes: index 2 gets 0, indices 3
                        // to 5 get 1, and index 59 gets 19.
                        effect.roundnumberwhenactive = count/3;
                    }
                    // This is a new if, not part of the chain above. Indices 31 to 59 keep the
                    // location, DirVector and bounce from the Sprite02 branch, and then this block
                    // replaces their sprite, colours, origin, rotation, scale and round value.
                    if (count < 60 && count > 30)
                    {
                        effect.SetAllColours(0, 0, 0, 30, 70, 45);
                        effect.Sprite = LeveleffectsSprite03;
                        effect.DrawRect = Sprite03Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        // Fixed origin of (128, 128) for the rotating sprites, in place of the
                        // default kept by the Sprite02 branch.
                        effect.origin = new Vector2(128, 128);
                        // Each rotating sprite gets its own RotationSpeed from the draw, so they
                        // do not turn in step.
                        effect.RotationSpeed = Rnd.Next(50, 100);
                        effect.rotation = true;
                        // Shrinks the scale already drawn in the branch above instead of drawing a
                        // new one: a draw of 30 becomes 0.30 * 0.7 = 0.21.
                        effect.scale = effect.scale * .7f;
                        // Restarts the grouping for this subset. Index 45 first got 45 / 3 = 15
                        // above and now gets (45 - 30) / 3 = 5, so the rotating sprites span round
                        // values 0 to 9.
                        effect.roundnumberwhenactive = (count-30) / 3;
                    }
                    else if (count > 60)
                    {
                        // Disabled effects also get round value 100 together with active = false.
                        // Every level that disables effects here pairs the two settings.
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }

                else if (ActiveLevel == 1)
                {
                    // Level 1 has one vertical backdrop at index 0. Indices 1 to 59 become movers
                    // that all start at the centre, and the rest are disabled.
                    if (count == 0)
                    {
                        // A slower colourspeed of 5 than level 0's backdrop of 10.
                        effect.colourspeed = 5;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 4, 40,40);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count < 60)
                    {

                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        // Each of the three colour values is drawn on its own, so every mover gets
                        // an individual random tint.
                        effect.SetAllColours(0, 0,0,Rnd.Next(0,70),Rnd.Next(0,70),Rnd.Next(0,70));

                        // Every mover starts at (400, 240), the same point the backdrop is centred
                        // on, so they spread out from the middle.
                        effect.location.Y = 240;
                        effect.location.X =400;
                      
                        effect.colourspeed = 25;
                        effect.bounce = false;
                          redd = Rnd.Next(20, 40);
                          // Dividing by 200 instead of 100 halves the size range compared with
                          // level 0: a draw of 30 gives 0.15.
                          effect.scale = new Vector2((float)redd / 200, (float)redd / 200);
                        xd = Rnd.Next(5, 100);
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        effect.tiled = false;
                        // The first coin flip sets the sign of the speed. A draw of 0 turns xd =
                        // 40 into -40.
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                         
                            xd = -xd;
                        }
                          // A second, independent coin flip picks the axis: 0 gives vertical
                          // motion (0, xd) and 1 gives horizontal motion (xd, 0). For example, xd
                          // = -40 with a second draw of 1 gives DirVector (-40, 0).
                          TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                             effect.DirVector = new Vector2(0f, xd);
                        }
                        else if (TravelDirectionLeftRightNumber == 1)
                        {
                             effect.DirVector = new Vector2(xd, 0f);
                        }
                
                        // Groups of three: indices 1 and 2 get 0, indices 3 to 5 get 1, and index
                        // 59 gets 19.
                        effect.roundnumberwhenactive = count / 3;

                        // Origin is half the width and half the height of Sprite02Rect, which is
                        // the centre of that source rectangle.
                        effect.origin = new Vector2(Sprite02Rect.Width/ 2,Sprite02Rect.Height/2);
                    }
                    else
                    {
                        // Indices 60 and above are switched off.
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }                  
                }
                else if (ActiveLevel == 2)
                {

                    // Level 2 has no disabling branch. Indices 0 and 1 are crossed backdrop bands,
                    // and every later index in leveleffects becomes a mover.
                    if (count == 0 )
                    {
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 50, 100, 100);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count == 1 )
                    {
                        // Same horizontal band as level 0's index 1, with a different tint.
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(800f, 1f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 24, 23, 73);
                        effect.Sprite = LeveleffectsSprite04;
                        effect.DrawRect = Sprite04Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;                       
                        effect.roundnumberwhenactive = 0;
                        
                        
                    }
                    else
                    {
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 236, 147, 41);
                        // A coin flip of 0 replaces the tint just set with (128, 128, 128), so
                        // about half of the movers end up with each colour.
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            effect.SetAllColours(0, 0, 0, 128, 128, 128);
                        }

                        // Random start anywhere inside the 800 by 480 area.
                        effect.location.Y = Rnd.Next(0, 480);
                        effect.location.X = Rnd.Next(0, 800);

                        effect.colourspeed = 25;
                        effect.bounce = false;
                        redd = Rnd.Next(20, 40);
                        // A draw of 25 gives scale (0.25, 0.25).
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);
                        xd = Rnd.Next(5, 100);
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        effect.tiled = false;
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {

                            redd = redd * -1;
                        }
                             // Equal X and Y components give a diagonal path: xd = 20 gives
                             // DirVector (20, 20). xd is never negated in this level, so every
                             // mover takes the same diagonal direction, at different speeds.
                             effect.DirVector = new Vector2(xd, xd);
                          
                        // Groups of three from index 2 upward: index 2 gets 0, indices 3 to 5 get
                        // 1, and so on with no upper cap.
                        effect.roundnumberwhenactive = count / 3;
                    }


                  
                }
                else if (ActiveLevel == 3)
                {

                    // Level 3 first gives every effect the same defaults. The index branches below
                    // then override them or leave them in place.
                    effect.colourspeed = 15;
                    effect.bounce = false;
                    effect.scale = Vector2.One;

                    
                    // Index 2, not index 0, holds the backdrop in this level. Later assignments in
                    // this block win, so it ends at location (400, 240) with round value 0.
                    if (count == 2)
                    {
                        effect.location = Vector2.Zero;
                        effect.colourspeed = 5;
                        effect.roundnumberwhenactive = 2;
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 0, 95, 175);
                        effect.tiled = true;
                        effect.location = new Vector2(400, 240);
                        effect.scale = new Vector2(1f, 480f);
                        effect.roundnumberwhenactive = 0;

                    }

                    else if (count >= 4 && count <= 30)
                    {
                        effect.Sprite = LeveleffectsSprite03;
                        effect.DrawRect = Sprite03Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;

                        effect.UniformRescale = true;
                                         
                        int RndSpeed = Rnd.Next(5, 15);
                        int RndSpeed2 = Rnd.Next(5, 15);
                        // Each component gets its own sign flip; the first flip negates RndSpeed2
                        // and the second negates RndSpeed. Take draws of 8 and 12 with flips of 0
                        // and then 1: the result is DirVector (8, -12).
                        if (Rnd.Next(0, 2) == 0)
                        {
                            RndSpeed2 = RndSpeed2 * -1;
                        }
                        if (Rnd.Next(0, 2) == 0)
                        {
                            RndSpeed = RndSpeed * -1;
                        }
                        
                        effect.location.Y = Rnd.Next(0, 480);
                        effect.location.X = Rnd.Next(0, 800);
                        
                        effect.DirVector = new Vector2(RndSpeed,RndSpeed2);
                        // The start value equals scaletargetbig. The two scale targets set below
                        // differ only in Y, one at 1 and one at 0.7.
                        effect.scale = new Vector2(1f, 0.7f);

                        // Both round values are replaced by the range checks below, which together
                        // cover every index from 4 to 30.
                        effect.roundnumberwhenactive = 1;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                        effect.SetAllColours(0, 0, 0, 60, 60, 60);
                        effect.scalecycle = true;
                        effect.scaletargetsmall = new Vector2(1f, 1f);
                        effect.scaletargetbig = new Vector2(1f, 0.7f);
                        rnd = Rnd.Next(1, 9);

                        // The later call wins, so these movers end with (128, 128, 128) and
                        // colourspeed 10 rather than the values set earlier.
                        effect.SetAllColours(0, 0, 0, 128, 128, 128);
                        effect.colourspeed = 10;
                        
                        // Three bands of round values: index 7 gets 3, index 15 gets 6 and index
                        // 25 gets 8.
                        if (count >= 4 && count <= 10)
                        {
                            effect.roundnumberwhenactive = 3;
                        }
                        if (count >= 11 && count <= 20)
                        {
                            effect.roundnumberwhenactive = 6;
                        }
                        if (count >= 21 && count <= 30)
                        {
                            effect.roundnumberwhenactive = 8;
                        }

                      
                    }
                    else if (count != 1)
                    {
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                
               
                }

                else if (ActiveLevel == 4)
                {
                    // Level 4 stacks three tiled layers at indices 0 to 2, with round values 0, 6
                    // and 12. Indices 3 to 35 become movers.
                    if (count == 0)
                    {
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 221, 84, 24);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count == 1)
                    {
                        effect.location = Vector2.Zero;
                        effect.colourspeed = 30;
                        effect.Sprite = LeveleffectsSprite04;
                        effect.DrawRect = Sprite04Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 122, 111, 68);                        
                        effect.tiled = true;
                        effect.location = new Vector2(0f, 0f);
                        // Index 1 is an 800-wide band anchored at (0, 0) rather than centred.
                        // Index 2 below repeats this layout with Sprite03 and its own tint.
                        effect.scale = new Vector2(800f, 1f);
                        effect.roundnumberwhenactive = 6;
                    }
                    else if (count == 2)
                    {
                        effect.location = Vector2.Zero;
                        effect.colourspeed = 30;
                        effect.Sprite = LeveleffectsSprite03;
                        effect.DrawRect = Sprite03Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 196, 81,24);
                        effect.tiled = true;
                        effect.location = new Vector2(0f, 0f);
                        effect.scale = new Vector2(800f, 1f);
                        effect.roundnumberwhenactive = 12;
                    }
                    else if (count < 36)
                    {

                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 55, 55, 55);

                        effect.location.Y = Rnd.Next(0, 480);
                        effect.location.X = Rnd.Next(0, 800);

                        // Movers here use colourspeed 35, higher than the backdrop layers.
                        effect.colourspeed = 35;
                        effect.bounce = false;
                        // Every mover gets a fixed scale of 1.7 instead of a random size.
                        effect.scale = new Vector2(1.7f, 1.7f);                      

                        // redd becomes the X speed and xd the Y speed, each with its own sign.
                        // With redd = 7 and xd = 6 and flips of 0 and then 1, xd becomes -6 and
                        // the result is DirVector (7, -6).
                        redd = Rnd.Next(5, 10);
                        xd = Rnd.Next(5, 10);
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            xd = xd * -1; 
                        }
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            redd = redd * -1;
                        }
                        effect.DirVector = new Vector2(redd, xd);
                        // Pairs instead of threes: index 3 gets 1, indices 4 and 5 get 2, and
                        // index 35 gets 17.
                        effect.roundnumberwhenactive = count / 2;
                    }
                    else
                    {
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 5)
                { 
                    
                    // Level 5 uses indices 1 to 40 as stretched Sprite01 shapes that slide
                    // sideways. Index 0 and every index above 40 are disabled.
                    if (count >= 1 && count <= 40)
                    {
                        
                         // Groups of four: indices 1 to 3 get 0, indices 4 to 7 get 1, and index
                         // 40 gets 10.
                         effect.roundnumberwhenactive = count/4;
                        effect.colourspeed = 20;
                        // rnd and rnd2 are class members, not locals declared here, so these draws
                        // overwrite their stored values.
                        rnd = Rnd.Next(5, 30);
                        // A draw of 12 gives scale (120, 60). Every shape keeps a 2:1
                        // width-to-height ratio.
                        effect.scale = new Vector2(10*rnd,5*rnd);

                        rnd = Rnd.Next(0, 800);
                        rnd2 = Rnd.Next(0, 480);
                        
                        effect.location = new Vector2(rnd, rnd2);
                        // Origin (1, 1), close to the top-left corner, unlike the centred origins
                        // of the other levels' backdrops.
                        effect.origin = new Vector2(1, 1);
                        effect.SetAllColours(0, 0, 0, 5,22, 7);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;       
                        effect.tiled = false;
                        effect.bounce = false;
                        redd = Rnd.Next(20, 40);

                        int dirrnd = Rnd.Next(0, 2);
                        if (dirrnd == 0)
                        {
                            redd = redd * -1;     
                        }
                        // Motion is horizontal only, with a random sign: redd = 25 and dirrnd = 0
                        // give DirVector (-25, 0).
                        effect.DirVector = new Vector2(redd, 0);                            
                    }
                    else
                    {
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                
                }
                else if (ActiveLevel == 6)
                {
                    // Level 6 builds a centred stack. Index 0 is a horizontal band, and indices 1
                    // to 29 are Sprite02 copies at the centre whose size grows with the index.
                    if (count == 0)
                    {
                        effect.colourspeed = 5;
                        effect.scale = new Vector2(800f, 1f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 4, 40, 40);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count < 30)
                    {

                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 10, 10, 1);

                        effect.location.Y = 240;
                        effect.location.X = 400;
                        effect.colourspeed = 25;
                        effect.bounce = false;
                        redd = Rnd.Next(20, 40);
                        // Scale is count / 6 as a float: index 3 gives 0.5, index 12 gives 2.0 and
                        // index 29 gives about 4.83.
                        effect.scale = new Vector2((float)count/6, (float)count / 6);
                        effect.tiled = false;
                        // With location (400, 240) and origin (128, 128), every copy shares the
                        // same anchor point, so the copies differ only in size.
                        effect.origin = new Vector2(128, 128);
                        // Every index gets its own round value, one below the index: index 1 gets
                        // 0 and index 29 gets 28.
                        effect.roundnumberwhenactive =count-1;
                    }
                    else
                    {
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 7)
                {
                    // Level 7 puts a vertical backdrop at index 0 and uses indices 1 to 59 as
                    // small movers heading right. The rest are disabled.
                    if (count == 0)
                    {
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 30, 45, 60);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count < 60)
                    {
                        effect.colourspeed = Rnd.Next(1, 15);
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 45, 45, 45);

                        effect.location.Y = Rnd.Next(0, 480);
                        effect.location.X = Rnd.Next(0, 800);

                        // Every level 7 mover ends with colourspeed 15, because this assignment
                        // comes after the random one above.
                        effect.colourspeed = 15;
                        effect.bounce = false;
                        redd = Rnd.Next(5, 30);
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);
                        // One draw sets both size and speed, so bigger sprites move faster. redd =
                        // 20 gives scale 0.20 and DirVector (40, 0). redd is not negated, so the
                        // motion is always to the right.
                        effect.DirVector = new Vector2(redd * 2, 0f);
                        // Every mover gets round value 0, instead of the staggered values used in
                        // the other levels.
                        effect.roundnumberwhenactive = 0;
                    }
                    else
                    {
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 8)
                {
                
                // Level 8 swaps the roles of the two sprites: the backdrop at index 0 uses
                // Sprite02, and indices 1 to 44 are Sprite01 movers.
                if (count == 0)
                    {
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 26,94, 116);
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count < 45)
                    {
                        effect.colourspeed = 10;
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 205, 91, 64);

                        effect.location.Y = Rnd.Next(0, 480);
                        effect.location.X = Rnd.Next(0, 800);

                        effect.colourspeed = 15;
                        // Unlike most levels, these movers have bounce set to true.
                        effect.bounce = true;
                         effect.scale = new Vector2(0.4f,0.4f);                      
                   
                        redd = Rnd.Next(5, 10);
                        xd = Rnd.Next(5, 10);
                        // The same pattern of two independent sign flips as level 4: xd = 8 and
                        // redd = 6 with flips of 1 and then 0 give DirVector (-6, 8).
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            xd = xd * -1;
                        }
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            redd = redd * -1;
                        }
                        effect.DirVector = new Vector2(redd, xd);
                       // Groups of three: indices 1 and 2 get 0, and index 44 gets 14.
                       effect.roundnumberwhenactive  = count / 3;
                       // Origin at the centre of Sprite01Rect, half its width and half its height.
                       effect.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                    }
                    else
                    {
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }

                else if (ActiveLevel == 9)
                {

                    // Level 9 has a horizontal Sprite02 band at index 0 and Sprite01 movers at
                    // indices 1 to 24. The rest are disabled.
                    if (count == 0)
                    {
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(800f, 1f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 26, 94, 116);
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count < 25)
                    {
                        effect.colourspeed = 10;
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 205, 91, 64);

                        //random location on screen
                        effect.location.Y = Rnd.Next(0, 480);
                        effect.location.X =  Rnd.Next(0, 800);

                        // colourspeed 8 replaces the 10 set a few lines above.
                        effect.colourspeed = 8;
                        effect.bounce = false;
                        redd = Rnd.Next(5, 10);
                        xd = Rnd.Next(5, 10);
                        effect.scale = new Vector2(1f,1f);                              
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);//random dir up down
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            xd = xd * -1;
                        }
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);//random dir left right
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            redd = redd * -1;
                        }
                        // redd is the X speed and xd is the Y speed, with the signs set by the two
                        // flips above.
                        effect.DirVector = new Vector2(redd, xd);
                        effect.origin = new Vector2(Sprite01Rect.Width / 2, Sprite01Rect.Height / 2);
                        // Groups of five: indices 1 to 4 get 0, indices 5 to 9 get 1, and index 24
                        // gets 4.
                        effect.roundnumberwhenactive = count / 5;
                    }
                    else
                    {
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }


                // A new if, not an else if, after the chain above. ActiveLevel holds a single
                // value, so at most one level block still changes each effect.
                if (ActiveLevel == 10)
                {
                    // Level 10 has a centred vertical band, a second vertical band anchored at (0,
                    // 0) with round value 4, and left-moving Sprite01 movers at indices 2 to 99.
                    if (count == 0)
                    {
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 4, 20, 30);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count == 1)
                    {
                        effect.colourspeed = 30;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(0f, 0f);
                        effect.origin = new Vector2(0f, 0f);
                        effect.SetAllColours(0, 0, 0, 10, 90, 180);
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 4;
                    }
                    else if (count < 100)
                    {
                        effect.colourspeed = Rnd.Next(1, 15);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 150, 150, 150);

                        effect.location.Y = Rnd.Next(0, 480);
                        effect.location.X = Rnd.Next(0, 800);

                        // The fixed 15 here replaces the random colourspeed drawn above.
                        effect.colourspeed = 15;
                        effect.bounce = false;
                        redd = Rnd.Next(100, 120);
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);

                      
                        // redd = 110 gives scale 1.10 and DirVector (-220, 0). The factor of -2
                        // sends every mover left, and bigger ones move faster.
                        effect.DirVector = new Vector2((-2)*redd, 0f);                      


                        // Groups of twenty: indices 2 to 19 get 0, indices 20 to 39 get 1, and
                        // index 99 gets 4.
                        effect.roundnumberwhenactive = count / 20;
                    }
                    else
                    {
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }
                if (ActiveLevel == 11)//silver 
                {
                    // Level 11 has an 800-wide Sprite04 band at (0, 0) for index 0. Indices 1 to
                    // 49 start on the Y = 480 line at a random X and move right, and the rest are
                    // disabled.
                    if (count == 0)
                    {
                        effect.colourspeed = 4;
                        effect.scale = new Vector2(800f, 1f);
                        effect.location = new Vector2(0f, 0f);
                        effect.origin = new Vector2(0f, 0f);
                        effect.SetAllColours(0, 0, 0, 100, 80 ,120);
                        effect.Sprite = LeveleffectsSprite04;
                        effect.DrawRect = Sprite04Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count < 50)
                    {
          
                        effect.colourspeed = Rnd.Next(1, 15);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 0, 20, 40);

                        // All movers share Y = 480 and differ only in X.
                        effect.location.Y = 480f;
                        effect.location.X = Rnd.Next(0, 800);


                        effect.bounce = false;
                        redd = Rnd.Next(30, 200);
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);

                      
                        // redd = 100 gives scale 1.00 and DirVector (200, 0). Bigger sprites move
                        // faster, and all of them move right.
                        effect.DirVector = new Vector2(2 * redd, 0f);
                        effect.origin = new Vector2(128,256);

                        // Groups of three: indices 1 and 2 get 0, and index 49 gets 16.
                        effect.roundnumberwhenactive = count / 3;
                    }
                    else
                    {
                        effect.SetAllColours(0, 0, 0, 100, 100, 180);
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 12) 
                {
                    // Level 12 gives its backdrop round value 5 rather than 0. Indices 1 to 99 all
                    // start at X = 1 and move right.
                    if (count == 0)
                    {
                        effect.colourspeed = 20;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 60,20,100);
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 5;
                    }
                    else if (count < 100)
                    {
                        
                        effect.colourspeed = Rnd.Next(100);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 20, 20, 20);
                        effect.location.Y = Rnd.Next(0, 400);
                        // Every mover starts at the same X, with only Y drawn at random.
                        effect.location.X = 1f;
                        
                        effect.bounce = false;
                        redd = Rnd.Next(30, 100);
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);
                        // redd is drawn twice here. The first draw, for example 50, sets scale
                        // 0.50; the assignment inside the constructor then takes a fresh draw, say
                        // 25, used only as the X speed for DirVector (25, 0). Size and speed are
                        // therefore unrelated in this level.
                        effect.DirVector = new Vector2((redd = Rnd.Next(10, 40)), 0f);
                        // Origin (512, 0), the same value level 13 uses for its left-edge movers.
                        effect.origin = new Vector2(512f, 0f);

                        // Indices 1 to 50 get round value 0, and indices 51 to 99 get 7.
                        effect.roundnumberwhenactive = 0;
                        if (count > 50)
                        effect.roundnumberwhenactive = 7;
                    }
                    else
                    {
                        effect.SetAllColours(0, 0, 0, 100, 100, 180);
                        effect.active = false;
                        effect.roundnumberwhenactive = 100;
                    }
                }
                else if (ActiveLevel == 13)
                {


                    // Level 13 has no backdrop and no disabled effects. Indices 0 to 49 start at X
                    // = 1 as in level 12, and every index from 50 up becomes a Sprite02 mover on
                    // the Y = 480 line.
                    if (count < 50)
                    {

                        effect.colourspeed = Rnd.Next(100);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 10, 40, 10);
                        effect.location.Y = Rnd.Next(0, 400);
                        effect.location.X = 1f;

                        effect.bounce = false;
                        redd = Rnd.Next(30, 100);
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);
                        // As in level 12, scale and X speed come from separate draws. A speed draw
                        // of 5 gives DirVector (5, 0).
                        effect.DirVector = new Vector2((redd = Rnd.Next(1, 20)), 0f);
                        effect.origin = new Vector2(512f, 0f);

                        // Groups of ten: indices 0 to 9 get 0, and index 49 gets 4.
                        effect.roundnumberwhenactive = count / 10;
                    }
                    else
                    {
                        effect.colourspeed = Rnd.Next(1, 15);
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 0, 20 ,10);

                        effect.location.Y = 480f;
                        effect.location.X = Rnd.Next(0, 800);


                        effect.bounce = false;
                        redd = Rnd.Next(30, 200);
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);


                        // redd = 150 gives scale 1.50 and DirVector (300, 0), so bigger sprites
                        // move right faster.
                        effect.DirVector = new Vector2(2 * redd, 0f);
                           effect.origin = new Vector2(128,256);
                        // The grouping restarts at index 50: index 50 gets 0, index 65 gets 1 and
                        // index 99 gets 4.
                        effect.roundnumberwhenactive = (count - 50) / 10;
                    }

                }
                  else if (ActiveLevel == 14)
                {
                    // Level 14 has crossed Sprite01 and Sprite04 bands at indices 0 and 1. Every
                    // other index leaves from the centre with PreparingToDie set and round value
                    // 0.
                    if (count == 0)
                    {
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(1f, 480f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 20, 20, 30);
                        effect.Sprite = LeveleffectsSprite01;
                        effect.DrawRect = Sprite01Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else if (count == 1)
                    {
                        effect.colourspeed = 10;
                        effect.scale = new Vector2(800f, 1f);
                        effect.location = new Vector2(400f, 240f);
                        effect.origin = new Vector2(400f, 240f);
                        effect.SetAllColours(0, 0, 0, 20, 20, 30);
                        effect.Sprite = LeveleffectsSprite04;
                        effect.DrawRect = Sprite04Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.UniformRescale = false;
                        effect.tiled = true;
                        effect.bounce = true;
                        effect.roundnumberwhenactive = 0;
                    }
                    else 
                    {
                        effect.colourspeed =5;
                        effect.Sprite = LeveleffectsSprite02;
                        effect.DrawRect = Sprite02Rect;
                        effect.DrawToRect = true;
                        effect.drawtorectangle = true;
                        effect.SetAllColours(0, 0, 0, 205, 91, 64);

                        effect.location.Y = 240;
                        effect.location.X = 400;

                        effect.bounce = true;
                        // PreparingToDie is set only in this level's movers.
                        effect.PreparingToDie = true;

                        // redd first sets the size, where a draw of 60 gives scale 0.60. It is
                        // then reused as the X speed after a new draw.
                        redd = Rnd.Next(20, 100);
                        effect.scale = new Vector2((float)redd / 100, (float)redd / 100);
                        redd = Rnd.Next(5, 10);
                        xd = Rnd.Next(5, 10);
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            xd = xd * -1;
                        }
                        TravelDirectionLeftRightNumber = Rnd.Next(0, 2);
                        if (TravelDirectionLeftRightNumber == 0)
                        {
                            redd = redd * -1;
                        }
                        // With redd = -7 and xd = 9 after the flips, DirVector is (-7, 9).
                        effect.DirVector = new Vector2(redd, xd);


                        // A fixed origin of (20, 20) for every mover in this level.
                        effect.origin = new Vector2(20, 20);
                        effect.roundnumberwhenactive = 0;
                    }
                }
            


                // Runs once for each effect, whichever branch ran. When ActiveLevel is outside 0
                // to 14, no fields change but this call still happens.
                effect.UpdateonRoundComplete();
                // The index advances after the call, so the next effect is matched against the
                // next position.
                count++;
        }

        }


    }
}
