/*
 * Floating text label shown next to a number when a chain bonus is earned or a chain is lost.
 * Spawn picks the text and starts a colour fade. Update moves the label upward with growing speed
 * and, once the colour fade ends, starts an alpha fade; when that fade reaches zero the label is
 * deactivated. Draw renders the text. The colour and alpha timing live in a GameObject created by
 * SetUp, so SetUp must be called before Spawn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
    class ChainIcons : ColoursClass
    {
        
        private Vector2 location;

        private float life;
        private Texture2D Sprite;
        private Vector2 Origin;
        private bool Fadingout;
        private String BonusString;
        private Vector2 NumberOffset;
        private float scale;
        /// <summary>
        /// Holds the colour and alpha transitions and does the text drawing.
        /// </summary>
        private GameObject gameobj;
        /// <summary>
        /// Upward step in units per frame; it grows every frame, so the rise speeds up.
        /// </summary>
        private float Acceleration;

        public virtual void SetUp()
        {
            active = false;
            gameobj = new GameObject();
        }

        public virtual void Spawn(Vector2 NumberLocation, Vector2 NumOffset, bool inverted, int BType, bool ChainLost, String Fg41, String Fg42)
        {
            // Nothing is reset when BType is 0 or less and the chain was not lost, so an already
            // active label keeps running unchanged.
            if (BType > 0 | ChainLost)
            {
                Acceleration = 0f;
                location = NumberLocation;
                NumberOffset = NumOffset;

                life = 0.8f;
                active = true;
                Fadingout = false;
                PreparingToDie = false;
                scale = 1.5f;
                gameobj.SetAlpha(false, 0.2f, 0f, 1f);
                gameobj.SetColours(false, 0.3f, 0f, 1f, 0f, 1f, 1f, 1f);
            
                if (ChainLost)
                {
                    BonusString = "";
                    gameobj.SetAlpha(false, 0.2f, 0f, 1f);
                    gameobj.SetColours(false, 0.3f, 1f, 0f, 0f, 1f, 0.1f, 0.1f);
                }
                else
                {
                    if (BType < 24)
                    {


                        // Shows the multiplier one above BType: BType 3 gives Fg41 + " x 4". From
                        // 24 up, the fixed Fg42 text is shown instead.
                        BonusString = Fg41 + " x " + (BType + 1);
                    }
                    else
                    {
                        BonusString = Fg42;
                    }

                }
            }
        }

        public virtual void Update(float TimeElapsed, bool inverted)
        {
            if (active)
            {
                gameobj.UpdateColours(TimeElapsed);

                // The step is per frame, not scaled by time: at 60 frames per second Acceleration
                // grows by about 0.033 each frame and reaches 2 after one second.
                location.Y = location.Y - Acceleration;
                Acceleration = Acceleration + (TimeElapsed * 2);

                // Blue reaching its target marks the end of the colour fade; the flag makes the
                // fade-out start only once.
                if (gameobj.fTargetBlue == gameobj.fBlue && Fadingout == false)
                {
                    Fadingout = true;
                    gameobj.SetAlpha(true, 2f, 1f, 0f);
                }
                // The label deactivates only after its alpha both targets zero and reaches zero.
                if (gameobj.fTargetAlpha == 0f && gameobj.fAlpha == 0f)
                {
                    active = false;
                }
                
            }
        }

        public virtual void Draw(SpriteBatch blendbatch, Game1 Game1Instance, SpriteFont NewFont, Vector2 ScreenResolution, bool inverted, float ColourInversion)
        {
            if (active)
            {
                // Text alpha is capped at 70% of the GameObject alpha. The colour passes through
                // MathStuff.GetInvertedColurPercent with ColourInversion.
                gameobj.DrawJustifiedText(BonusString, Game1Instance.Rescale(scale), 
                    Game1Instance.Reposition(location)+Game1Instance.VectorScaleUniform(NumberOffset, true), 
                    MathStuff.GetInvertedColurPercent(gameobj.GetColour(), ColourInversion), gameobj.fAlpha*0.7f, 
                    NewFont, blendbatch,
                      ScreenResolution, false, false);
            }
        }

    }
}
