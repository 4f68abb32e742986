/*
 * A score marker that waits out a delay, then speeds up along a straight line from its spawn point
 * to a fixed point whose X is 20 left of the given position, and switches off when it gets there.
 * Spawn only works on an inactive instance and returns whether it did, so a caller can try several
 * instances in turn. update returns true only on the frame of arrival. draw shows the marker only
 * while it is active.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    class ScoreNumbers:ColoursClass
    {
        Texture2D Sprite;
        Vector2 location;
        float MovementSpeed;
        float acceleration;
        float delay;
        Vector2 TargetLocation;
        Vector2 TravelVector;

        public ScoreNumbers(Texture2D sprite):base()
        {
            active = false;
            Sprite = sprite;
            MovementSpeed = 0f;
            acceleration = 15f;
        }
        public virtual void SetUp()
        {
            active = false;
            MovementSpeed = 0f;
        }
        public virtual bool Spawn(int Delay, Vector2 Location, float DNABallsPos)
        {
            bool ret = false;
            if (!active)
            {
                SetUp();
                SetAllColours(0, 0, 0, 100, 150, 100);
                delay = Delay;
                ret = true;
                location = Location;
                active = true;
                TargetLocation = new Vector2(DNABallsPos - 20, 15);
                // Dividing both parts by 20 scales the vector evenly, so after Normalize only the
                // direction is left. For example, from (100,200) with DNABallsPos 100 the target
                // is (80,15), and the direction is about (-0.107,-0.994).
                TravelVector = new Vector2((TargetLocation.X - Location.X) / 20, (TargetLocation.Y - Location.Y) /20);
                TravelVector.Normalize();
            }
            return ret;
        }
        public bool update(float TimeElapsed)
        {
            bool ret = false;
            if (active)
            {
                if (delay > 0)
                {
                    // The delay counts down ten times faster than TimeElapsed, so a Delay of 5
                    // ends once 0.5 of elapsed time has built up.
                    delay -= TimeElapsed*10;
                }
                else
                {
                    // The speed grows by 15 for each unit of time. The step per update is that
                    // speed times the unit direction, and the step is not scaled by time again.
                    MovementSpeed += acceleration * TimeElapsed;
                    location += new Vector2(TravelVector.X * MovementSpeed, TravelVector.Y * MovementSpeed);
                    // Arrival is checked on X only, and the sign of the direction's X picks which
                    // side counts as reached. When that X is exactly 0, one of the two tests
                    // always holds, so the marker snaps to the target on its first moving update.
                    if ((TravelVector.X >= 0 && location.X >= TargetLocation.X)
                        || (TravelVector.X <= 0 && location.X <= TargetLocation.X))
                    {
                        location.X = TargetLocation.X;
                        location.Y = TargetLocation.Y;
                        SetTargetColours(0, 0, 0);
                        ret = true;
                        active = false;
                        SetUp();
                    }
                    UpdateColours(TimeElapsed,700);
                }
            }
            return ret;
        }
        public virtual void draw(SpriteBatch spriteBatch, Game1 Game1Instance, Texture2D Cell)
        {
            if (active)
            {
                // An origin of (128,128) centres the 255-pixel region on the position.
                spriteBatch.Draw(Cell, Game1Instance.Reposition(location), new Rectangle(0, 512, 255, 255), // sprite bit of sheet to use, sheet is 1024x1024 with each display bit starting at these 2/3 numbers and displaying up to 255 in width and height from there
                    new Color((int)red, (int)green, (int)blue), 0f, new Vector2(128,128), Game1Instance.Rescale(0.05f), SpriteEffects.None, 0f); //rotation isn't used
            }
        }
    }
}
