/*
 * Holds a sprite's position, RGB colour and alpha, eases colour and alpha toward target values
 * over time, and draws textures and text with SpriteBatch. Callers set a target and a duration
 * through SetColours or SetAlpha. They then call UpdateColours once per frame with the elapsed
 * seconds, and the Draw overloads combine GetColour with fAlpha. Colour channels are stored as
 * fractions that GetColour scales to 0–255, while alpha multiplies the whole colour at draw time.
 * The two text helpers use none of this state and only place a string relative to a point.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    // Basic class for all standard game objects
    class GameObject
    {

        #region declarations
        public Vector2 vLocation;
        public bool bActive = false;
        /// <summary>
        /// Current colour channels, stepped toward the fTarget values by UpdateColours and read as
        /// fractions of full intensity.
        /// </summary>
        public float fRed, fGreen, fBlue;

        // Target colors for smooth blend time, time to complete blending transition
        public float fTargetRed, fTargetGreen, fTargetBlue, fColourTransitionTime;

        // Alpha value and target alpha for blend time variable, time to blend to target alpha value
        public float fAlpha, fTargetAlpha, fAlphaTransitionTime;

        // bool to set whether or not to draw from spritesheet or set rectangle
        public bool DrawtoRectangle;

        // rectangle to pull from sprite sheets
        public Rectangle DrawRect;

        /// <summary>
        /// DrawOrigin is the pivot for rotation and scaling that the Draw overloads and
        /// DrawCustomColourNonUniform pass to SpriteBatch.
        /// </summary>
        public float scale; public Vector2 DrawOrigin; public float Rotation;      

        #endregion

        public float LerpTimer;

        /// <summary>
        /// Set values for fading from the current alpha level to a target alpha level over a period of seconds.
        /// </summary>
        /// <param name="AlphaTargetOnly">Only set the target alpha level, leaving the current alpha level as it is.</param>
        /// <param name="blendTime">Time it will take to fade from Current alpha level to Target alpha level.</param>
        /// <param name="CurrentAlpha">Current alpha level.</param>
        /// <param name="AlphaTarget">Target alpha level.</param>
        public virtual void SetAlpha(bool AlphaTargetOnly, float blendTime, float CurrentAlpha = 0, float AlphaTarget = 0)
        {

            // The target and the duration are always replaced, but the current alpha is only
            // overwritten when AlphaTargetOnly is false, so a fade can start from wherever the
            // object already is.
            fTargetAlpha = AlphaTarget;
            fAlphaTransitionTime = blendTime;
            if (!AlphaTargetOnly)
            fAlpha = CurrentAlpha;


        }
        public Color GetColour()
        {
            // The cast truncates, so a channel of 0.5 becomes 127; alpha is left out here and is
            // applied by the draw calls instead.
            return new Color((int)(fRed * 255),(int)(fGreen * 255), (int)(fBlue * 255));
        }

        public virtual void SetColours(bool TargetColoursOnly, float blendTime, float Red, float Green, float Blue, float TargetRed, float TargetGreen, float TargetBlue)
        {

            // As in SetAlpha, the targets and duration are always replaced and the starting
            // channels only when TargetColoursOnly is false, so passing true retargets a running
            // blend from its current colour.
            fColourTransitionTime = blendTime;
            fTargetRed = TargetRed;
            fTargetGreen = TargetGreen;
            fTargetBlue = TargetBlue;
            if (!TargetColoursOnly)
            {
                fRed = Red;

                fGreen = Green;

                fBlue = Blue;
            }
        }

        /// <summary>
        /// Update Alpha and colour values to fade or blend to values.
        /// </summary>
        /// <param name="DeltaTime">Time since last update (seconds).</param>
        public virtual void UpdateColours(float DeltaTime)
        {
            // A zero or negative step leaves colour and alpha untouched.
            if (DeltaTime > 0.0f)
            {
                if ((fRed != fTargetRed) || (fGreen != fTargetGreen) || (fBlue != fTargetBlue))
                {
                    // Each step moves the channel by the remaining gap divided by the remaining
                    // time, which makes the blend linear. With red 0, target 1 and 1 second, a
                    // 0.25 s step gives 0.25 and leaves 0.75 s; the next step adds (0.75 / 0.75) *
                    // 0.25, reaching 0.5.
                    fRed += (fTargetRed - fRed) / fColourTransitionTime * DeltaTime;

                    fGreen += (fTargetGreen - fGreen) / fColourTransitionTime * DeltaTime;

                    fBlue += (fTargetBlue - fBlue) / fColourTransitionTime * DeltaTime;

                    // reduce transition time counter

                    fColourTransitionTime -= DeltaTime;

                    // Once the timer runs out the channels snap to their targets, so float error
                    // or an overshoot on the last step cannot leave them slightly off and keep
                    // this block running.
                    if (fColourTransitionTime < 0.0f)
                    {

                        fColourTransitionTime = 0.0f;

                        fRed = fTargetRed;

                        fGreen = fTargetGreen;

                        fBlue = fTargetBlue;

                    }
                }

                if (fAlpha != fTargetAlpha)
                {

                    // Alpha uses the same linear step and final snap, but with its own timer,
                    // independent of the colour blend.
                    fAlpha += (fTargetAlpha - fAlpha) / fAlphaTransitionTime * DeltaTime;

                    // reduce transition time counter

                    fAlphaTransitionTime -= DeltaTime;

                    if (fAlphaTransitionTime < 0.0f)
                    {

                        fAlphaTransitionTime = 0.0f;

                        fAlpha = fTargetAlpha;
                    }

                }
            }
        }
    

        /// <summary>
        /// The source rectangle and origin come from the caller here rather than from DrawRect and
        /// DrawOrigin. Multiplying the colour by Alpha scales all four channels, which fades the
        /// sprite.
        /// </summary>
        public virtual void DrawCustomColourNonUniformRectangle(SpriteBatch spritebatch, Texture2D SpriteToDraw, Vector2 Location, Vector2 Scale, Color Clr, float Alpha, float DrawRotation, Rectangle rectan, Vector2 ThisDrawOrigin)
        {


            spritebatch.Draw(SpriteToDraw, Location, rectan, Clr * Alpha, DrawRotation, ThisDrawOrigin, Scale, SpriteEffects.None, 0);


        }
        


        public virtual void DrawCustomColourNonUniform(SpriteBatch spritebatch, Texture2D SpriteToDraw, Vector2 Location, Vector2 Scale, Color Clr, float Alpha, float DrawRotation, bool DrawToRect)
        {

            // When DrawToRect is false the whole texture is drawn; otherwise only the DrawRect
            // region is drawn, such as one frame of a sprite sheet.
            if (!DrawToRect)
                spritebatch.Draw(SpriteToDraw, Location, null, Clr * Alpha, DrawRotation, DrawOrigin, Scale, SpriteEffects.None, 0);
            else
                spritebatch.Draw(SpriteToDraw, Location, DrawRect, Clr * Alpha, DrawRotation, DrawOrigin, Scale, SpriteEffects.None, 0);


        }

        

        public virtual void Draw(SpriteBatch spritebatch, Texture2D SpriteToDraw, Vector2 Location, float Scale, float DrawRotation, bool DrawInToRectangle)
        {

            // Uses the object's own colour, fAlpha and DrawRect, then delegates to the full
            // overload.
            Color drawcolour = GetColour();

           this.Draw(spritebatch, SpriteToDraw, Location, Scale, DrawRotation, DrawInToRectangle, DrawRect, fAlpha, drawcolour);
        }

        public virtual void Draw(SpriteBatch spritebatch, Texture2D SpriteToDraw, Vector2 Location, float Scale, float DrawRotation, bool DrawInToRectangle, Rectangle DrawThisRectangle, float Alpha, Color MyColour)
        {

            if (!DrawInToRectangle)
                spritebatch.Draw(SpriteToDraw, Location, null, MyColour * Alpha, DrawRotation, DrawOrigin, Scale, SpriteEffects.None, 0);
            else
                spritebatch.Draw(SpriteToDraw, Location, DrawThisRectangle, MyColour * Alpha, DrawRotation, DrawOrigin, Scale, SpriteEffects.None, 0);


        }

        public void DrawJustifiedText(string stringToDraw, float scale, Vector2 Location, Color clr, float Alpha, SpriteFont BigFont, SpriteBatch spritebatch, Vector2 ScreenResolution, bool DrawWithDropShadow, bool Uppercase)
        {

            if (Uppercase)
                stringToDraw = stringToDraw.ToUpper();

            Vector2 textsize = BigFont.MeasureString(stringToDraw);
            // Subtracting half the measured size times scale centres the text on Location; a
            // 200x40 string at scale 2 starts 200 left of and 40 above it.
            spritebatch.DrawString(BigFont, stringToDraw, new Vector2(Location.X - ((textsize.X / 2) * scale), Location.Y - ((textsize.Y / 2) * scale)), clr * Alpha, 0, new Vector2(0, 0), scale, SpriteEffects.None, 0);


        }

        public void DrawTextWithDropShadow(string stringToDraw, float scale, Vector2 Location, Color clr, float Alpha, SpriteFont ThisFont, SpriteBatch spritebatch, Vector2 ScreenResolution, bool DrawWithDropShadow, bool RightJustified, bool Uppercase)
        {
            Vector2 textsize = Vector2.Zero;

            if (Uppercase)
                stringToDraw = stringToDraw.ToUpper();

            // Without RightJustified, textsize stays zero and Location is the top-left corner.
            // With it, the full scaled size is subtracted, so the text's bottom-right corner lands
            // on Location.
            if (RightJustified)
                textsize = ThisFont.MeasureString(stringToDraw);
           
                // Three black copies are offset by ScreenResolution.X / 400 (2 units at 800 wide)
                // to the left and down, down only, and left only. They are issued before the
                // coloured text so it is drawn over them.
                if (DrawWithDropShadow)
                {
                    spritebatch.DrawString(ThisFont, stringToDraw, new Vector2(Location.X - (ScreenResolution.X / 400), Location.Y + (ScreenResolution.X / 400)) - (textsize * scale), Color.Black * Alpha, 0, new Vector2(0, 0), scale, SpriteEffects.None, 0);
                    spritebatch.DrawString(ThisFont, stringToDraw, new Vector2(Location.X, Location.Y + (ScreenResolution.X / 400)) - (textsize * scale), Color.Black * Alpha, 0, new Vector2(0, 0), scale, SpriteEffects.None, 0);
                    spritebatch.DrawString(ThisFont, stringToDraw, new Vector2(Location.X - (ScreenResolution.X / 400), Location.Y) - (textsize * scale), Color.Black * Alpha, 0, new Vector2(0, 0), scale, SpriteEffects.None, 0);

                }
                spritebatch.DrawString(ThisFont, stringToDraw, Location - (textsize * scale), clr * Alpha, 0, new Vector2(0, 0), scale, SpriteEffects.None, 0);
           
        }


    }
}
