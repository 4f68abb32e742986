/*
 * Draws on-screen text and an advert overlay, drives background flashes and colour inversion
 * through every ColoursClass in coloursclass, reads touch and mouse input into per-frame arrays,
 * and picks effect sprites for each level. The text helpers draw a drop shadow as three black
 * copies offset by ScreenResolution.X / 400, then the coloured string last. The colour methods
 * share WhitenessofInvert, invertmode, inverted and ColourInversion. FlipColoursForInvert sets
 * ColourInversion, which DoWhiteFlash reads, so a white flash follows whichever inversion was
 * applied last. GetMultiTouch rebuilds both touch arrays on every call, so readers should use them
 * only after it has run that frame.
 */
using System;
using Android.App;
using Android.Content;
using Spring.Comms;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using SEngine;


namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Adverts And Touchscreen
        /// <summary>
        /// Draws HPPAd twice around the same centre with origin (256,256): first at scale 1.5625
        /// tinted dark grey (70,70,70) as a backdrop, then at 0.6 in full colour on top. The text
        /// lines follow, centred horizontally on X 400, 600 or 200 and uppercased by
        /// DrawJustifiedText.
        /// </summary>
        public  void DrawAdvert()
        {
            spritebatch.Draw(HPPAd, Reposition(new Vector2(400, 240)), null, new Color(70, 70, 70), 0, new Vector2(256, 256), Rescale(1.5625f), SpriteEffects.None, 0);
            spritebatch.Draw(HPPAd, Reposition(new Vector2(400, 240)), null, Color.White, 0, new Vector2(256, 256), Rescale(0.6f), SpriteEffects.None, 0);
            // Secondary lines are drawn at 70% white so they read as less important than the
            // headline lines, which are drawn at full white.
            float alpha = 0.7f;
            
            // Each call passes pointSpritebatchbopLayer as the batch and Vector2.One as the
            // resolution with the drop shadow off, so the resolution only matters if a shadow is
            // enabled here later.
            DrawJustifiedText(St01, Rescale(1.7f), Reposition(new Vector2(400, 20)), Color.White, 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);
            DrawJustifiedText(St02, Rescale(1.7f), Reposition(new Vector2(400, 50)), Color.White, 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);
            DrawJustifiedText(St03, Rescale(1f), Reposition(new Vector2(400, 75)), Color.White*alpha, 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);
            DrawJustifiedText(St04, Rescale(1f), Reposition(new Vector2(400, 90)), Color.White * alpha, 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);
            DrawJustifiedText(St05, Rescale(1.3f), Reposition(new Vector2(400, 395)), Color.White * alpha, 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);

            // The right-hand pair is tinted by BtnClr.GetColour() every frame, and the left-hand
            // pair is drawn at half-alpha white, so the two choices read differently.
            DrawJustifiedText(St06, Rescale(1.7f), Reposition(new Vector2(600, 440)), BtnClr.GetColour(), 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);
            DrawJustifiedText(St07, Rescale(1f), Reposition(new Vector2(600, 460)), BtnClr.GetColour(), 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);
            DrawJustifiedText("No Thanks", Rescale(1.7f), Reposition(new Vector2(200, 440)), Color.White * 0.5f, 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);
            DrawJustifiedText("Take me to Obbenex!", Rescale(1f), Reposition(new Vector2(200, 460)), Color.White * 0.5f, 1f, NewFont, pointSpritebatchbopLayer, Vector2.One, false, true);



        }
        #endregion

        #region FadeToBlack

        /// <summary>
        /// Passes the same WhitenessofInvert value to each of the first three channels and zero to
        /// each of the last three, for every entry. ResetToBlackOnTimeUp calls SetTargetColours
        /// instead, which takes only one triple.
        /// </summary>
        public   void BackgroundFadeToBlack()
        {
            foreach (ColoursClass cc in coloursclass)
            {
                cc.SetAllColours(WhitenessofInvert, WhitenessofInvert, WhitenessofInvert, 0, 0, 0);
            }
        }

        /// <summary>
        /// Sets only the target triple to black on each entry and leaves the other colour values
        /// and the active flag unchanged.
        /// </summary>
        public   void ResetToBlackOnTimeUp()
        {
            foreach (ColoursClass cc in coloursclass)
            {
                cc.SetTargetColours(0, 0, 0);
            }
        }

        /// <summary>
        /// Each entry is first set to red over black. When invertmode and inverted are both true,
        /// that call is replaced by one whose last triple is WhitenessofInvert. Active is then set,
        /// so the flash plays even on entries that were idle. This method checks inverted, while
        /// DoWhiteFlash checks ColourInversion.
        /// </summary>
        public   void DoRedFlash()
        {
            foreach (ColoursClass cc in coloursclass)
            {
                cc.SetAllColours(255, 0, 0, 0, 0, 0);


                if (invertmode == true && inverted == true)
                {
                    cc.SetAllColours(255, 0, 0, WhitenessofInvert, WhitenessofInvert, WhitenessofInvert);
                
                }
                
                cc.active = true;
            }
            
        }
        #endregion


        #region UTILITIES

        /// <summary>
        /// Switches the background and the exploding boxes between normal and inverted palettes,
        /// and records the choice in ColourInversion (1 when inverted, 0 otherwise) for
        /// DoWhiteFlash to read.
        /// </summary>
        public   void FlipColoursForInvert()
        {
            if (inverted == true)
            {
                ColourInversion = 1;
                foreach (ColoursClass cc in coloursclass)
                {
                    cc.SetAllColours(0, 0, 0, WhitenessofInvert, WhitenessofInvert, WhitenessofInvert);
                }

                // Only boxes whose target blue is exactly 1 are changed, going to all zeros with a
                // 0.2 transition value. The comparison is an exact float equality.
                for (int i = 0; i < explodingbox.Count; i++)
                {
                    if (explodingbox[i].gmobj.fTargetBlue == 1)
                    {
                        explodingbox[i].gmobj.SetColours(false, 0.2f, 0, 0, 0, 0, 0, 0);
                    }
                }
            }
            else
            {
                // The normal palette reuses BackgroundFadeToBlack. Boxes whose target red and
                // green are both exactly 0 are set back to all ones.
                ColourInversion = 0;
                BackgroundFadeToBlack();

                for (int i = 0; i < explodingbox.Count; i++)
                {
                    if (explodingbox[i].gmobj.fTargetRed == 0 && explodingbox[i].gmobj.fTargetGreen == 0)
                    {
                        explodingbox[i].gmobj.SetColours(false, 0.2f, 1, 1, 1, 1, 1, 1);
                    }
                }
            }

        }

        /// <summary>
        /// Inside each entry the steps run in order, and a later SetAllColours call replaces an
        /// earlier one. With ColourInversion 0 the entry becomes grey (80) over black and
        /// BGFadeSpeed is set to 200. With invertmode on and ColourInversion 1 it becomes grey over
        /// WhitenessofInvert. If CurrentWorld is 0, both are overridden with all zeros. With
        /// ColourInversion 1 and invertmode off, no colours are set and the entry is only
        /// activated.
        /// </summary>
        public   void DoWhiteFlash()
        {

            foreach (ColoursClass cc in coloursclass)
            {
                if (ColourInversion == 0)
                {
                    cc.SetAllColours(80, 80, 80, 0, 0, 0);
                    BGFadeSpeed = 200;
                }

                cc.active = true;


                if (invertmode == true && ColourInversion == 1)
                {
                    cc.SetAllColours(80, 80, 80, WhitenessofInvert, WhitenessofInvert, WhitenessofInvert);

                }
                
                if(CurrentWorld==0)
                {
                    cc.SetAllColours(0, 0, 0, 0, 0, 0);
                }
            }

            
        }

        /// <summary>
        /// Measures the scaled string and raises it by 42% of that height before calling the
        /// overload, which uppercases it. For example, a measured height of 40 at scale 1 raises it
        /// by 16.8. The -= changes only the local copy of Location.
        /// </summary>
        public   void DrawVerticalCentredTextWithDropShadow(string stringToDraw, float scale, Vector2 Location, Color clr, float Alpha, SpriteFont ThisFont, SpriteBatch spritebatch, Vector2 ScreenResolution, bool DrawWithDropShadow = false, bool RightJustified = false)
        {
            //Measure the stringToDraw

            Vector2 Adjustment = ThisFont.MeasureString(stringToDraw) * scale;

            //Now adjust the string accordingly

            DrawTextWithDropShadow(stringToDraw, scale, new Vector2(Location.X, Location.Y -= Adjustment.Y * 0.42f), clr, Alpha, ThisFont, spritebatch, ScreenResolution, DrawWithDropShadow, RightJustified);
        }

        /// <summary>
        /// Forwards with ConvertToUpper set to true, so both shorter overloads always draw
        /// uppercase text.
        /// </summary>
        public   void DrawTextWithDropShadow(string stringToDraw, float scale, Vector2 Location, Color clr, float Alpha, SpriteFont ThisFont, SpriteBatch spritebatch, Vector2 ScreenResolution, bool DrawWithDropShadow = false, bool RightJustified = false)
        {
            DrawTextWithDropShadow(  stringToDraw,   scale,  Location,  clr,  Alpha,  ThisFont,  spritebatch,  ScreenResolution,  DrawWithDropShadow,  RightJustified,  true);
        }

        
        /// <summary>
        /// Draws the rectan region of the texture with a separate X and Y scale, rotation and
        /// origin, using the colour multiplied by Alpha, at layer depth 0.
        /// </summary>
        public virtual   void DrawCustomColourNonUniformRectangle(SpriteBatch spritebatch, Texture2D SpriteToDraw, Vector2 Location, Vector2 Scale, Color Clr, float Alpha, float DrawRotation, Rectangle rectan, Vector2 ThisDrawOrigin)
        {

            spritebatch.Draw(SpriteToDraw,
                Location,
                new Rectangle(rectan.X, rectan.Y, rectan.Width, rectan.Height),
                Clr * Alpha,
                DrawRotation,
                ThisDrawOrigin,
                Scale,
                SpriteEffects.None,
                0);


        }


        /// <summary>
        /// Location is the top-left corner unless RightJustified is set. In that case the unscaled
        /// measurement times scale is subtracted in both axes, so Location becomes the bottom-right
        /// corner. For example, a size of (100,20) at scale 2 draws from Location minus (200,40).
        /// Uppercasing happens before measuring, so the width matches the drawn text.
        /// </summary>
        public   void DrawTextWithDropShadow(string stringToDraw, float scale, Vector2 Location, Color clr, float Alpha, SpriteFont ThisFont, SpriteBatch spritebatch, Vector2 ScreenResolution, bool DrawWithDropShadow, bool RightJustified,bool ConvertToUpper)
        {
            Vector2 Adjustment = Vector2.Zero;

            if (ConvertToUpper == true)
            {
                stringToDraw = stringToDraw.ToUpper();
            }

            if (RightJustified == true)
            {
                Adjustment = ThisFont.MeasureString(stringToDraw);
            }

            // The shadow copies are offset left and down, down only, and left only by
            // ScreenResolution.X / 400 (4.8 units at a width of 1920). They use black times Alpha
            // rather than clr, and they are drawn before the main string.
            if (DrawWithDropShadow == true)
            {
                spritebatch.DrawString(
                ThisFont,
                stringToDraw,
                new Vector2(Location.X - (ScreenResolution.X / 400), Location.Y + (ScreenResolution.X / 400)) - Adjustment * scale,
                Color.Black * Alpha,
                0,
                new Vector2(0, 0),
                scale,
                SpriteEffects.None,
                0);

                spritebatch.DrawString(
                ThisFont,
                stringToDraw,
                new Vector2(Location.X, Location.Y + (ScreenResolution.X / 400)) - Adjustment * scale,
                Color.Black * Alpha,
                0,
                new Vector2(0, 0),
                scale,
                SpriteEffects.None,
                0);

                spritebatch.DrawString(
                ThisFont,
                stringToDraw,
                new Vector2(Location.X - (ScreenResolution.X / 400), Location.Y) - Adjustment * scale,
                Color.Black * Alpha,
                0,
                new Vector2(0, 0),
                scale,
                SpriteEffects.None,
                0);

            }

            spritebatch.DrawString(
                ThisFont,
                stringToDraw,
                
                Location - Adjustment * scale,
                clr * Alpha,
                0,
                new Vector2(0, 0),
                scale,
                SpriteEffects.None,
                0);
        }

        /// <summary>
        /// Lays out three strings side by side, centred as a group on Location.X. For example,
        /// scaled widths of 100, 50 and 30 give a total of 180, so the first string starts at X−90,
        /// the second at X+10 and the third at X+60. With Uppercase set, each string must be
        /// non-null because ToUpper is called on it.
        /// </summary>
        public   void DrawConcatinatedJustifiedText(string FirststringToDraw, float Firstscale, Color Firstclr, float FirstAlpha, string SecondstringToDraw, float Secondscale, Color Secondclr, float SecondAlpha, string ThirdstringToDraw, float Thirdscale, Color Thirdclr, float ThirdAlpha, Vector2 Location, SpriteFont BigFont, SpriteBatch spritebatch,bool Uppercase)
        {
            if (Uppercase == true)
            {
                FirststringToDraw = FirststringToDraw.ToUpper();
                SecondstringToDraw = SecondstringToDraw.ToUpper();
                ThirdstringToDraw = ThirdstringToDraw.ToUpper();
            }
            Vector2 StringMeasurements = BigFont.MeasureString(FirststringToDraw) * Firstscale;
            Vector2 SecondStringMeasurements = BigFont.MeasureString(SecondstringToDraw) * Secondscale;
            Vector2 ThirdStringMeasurements = BigFont.MeasureString(ThirdstringToDraw) * Thirdscale;

            // Only the X part of this centring is kept. The averaged Y is replaced on the next
            // line by Location.Y.
            Vector2 NewFirstLocation = new Vector2(Location.X, Location.Y) - ((StringMeasurements + SecondStringMeasurements + ThirdStringMeasurements) * 0.5f);

            NewFirstLocation.Y = Location.Y;

            // Each piece's top is placed 0.8 of its own scaled height above Location.Y, so pieces
            // at different scales line up near a common lower edge instead of at their tops.
            float HeightAdjust = 0.8f;

            spritebatch.DrawString(
                BigFont,
                FirststringToDraw,
                new Vector2(NewFirstLocation.X, Location.Y - (StringMeasurements.Y * HeightAdjust)),
                Firstclr * FirstAlpha,
                0,
                new Vector2(0, 0),
                Firstscale,
                SpriteEffects.None,
                0);


            spritebatch.DrawString(
                BigFont,
                SecondstringToDraw,
                new Vector2(NewFirstLocation.X + StringMeasurements.X, Location.Y - (SecondStringMeasurements.Y * HeightAdjust)),
                Secondclr * SecondAlpha,
                0,
                new Vector2(0, 0),
                Secondscale,
                SpriteEffects.None,
                0);

            spritebatch.DrawString(
                BigFont,
                ThirdstringToDraw,
                new Vector2(NewFirstLocation.X + StringMeasurements.X + SecondStringMeasurements.X, Location.Y - (ThirdStringMeasurements.Y * HeightAdjust)),
                Thirdclr * ThirdAlpha,
                0,
                new Vector2(0, 0),
                Thirdscale,
                SpriteEffects.None,
                0);
        }

        /// <summary>
        /// Centres the string on Location in both axes. A measured size of (200,40) at scale 1.5
        /// puts the top-left corner at Location minus (150,30). A null string skips uppercasing and
        /// measuring, which leaves Adjustment at zero, and skips the main draw.
        /// </summary>
        public   void DrawJustifiedText(string stringToDraw, float scale, Vector2 Location, Color clr, float Alpha, SpriteFont BigFont, SpriteBatch spritebatch, Vector2 ScreenResolution, bool DrawWithDropShadow = false,bool Uppercase = true)
        {
            if (Uppercase == true)
            {
                if (stringToDraw != null)
                    stringToDraw = stringToDraw.ToUpper();
            }
            Vector2 Adjustment = new Vector2();
            if (stringToDraw != null)
                Adjustment = BigFont.MeasureString(stringToDraw);

            // The same three-copy black shadow as the right-justified helper, offset by
            // ScreenResolution.X / 400 from the centred position.
            if (DrawWithDropShadow == true)
            {

                spritebatch.DrawString(
                BigFont,
                stringToDraw,
                new Vector2(Location.X - ((Adjustment.X / 2) * scale) - (ScreenResolution.X / 400), Location.Y - ((Adjustment.Y / 2) * scale) + (ScreenResolution.X / 400)),
                Color.Black * Alpha,
                0,
                new Vector2(0, 0),
                scale,
                SpriteEffects.None,
                0);

                spritebatch.DrawString(
                BigFont,
                stringToDraw,
                new Vector2(Location.X - ((Adjustment.X / 2) * scale), Location.Y - ((Adjustment.Y / 2) * scale) + (ScreenResolution.X / 400)),
                Color.Black * Alpha,
                0,
                new Vector2(0, 0),
                scale,
                SpriteEffects.None,
                0);

                spritebatch.DrawString(
                BigFont,
                stringToDraw,
                new Vector2(Location.X - ((Adjustment.X / 2) * scale) - (ScreenResolution.X / 400), Location.Y - ((Adjustment.Y / 2) * scale)),
                Color.Black * Alpha,
                0,
                new Vector2(0, 0),
                scale,
                SpriteEffects.None,
                0);

            }
            if (stringToDraw != null)
                spritebatch.DrawString(
                    BigFont,
                    stringToDraw,
                    new Vector2(Location.X - ((Adjustment.X / 2) * scale), Location.Y - ((Adjustment.Y / 2) * scale)),
                    clr * Alpha,
                    0,
                    new Vector2(0, 0),
                    scale,
                    SpriteEffects.None,
                    0);
        }

        /// <summary>The pointer state read each frame; on this host the mouse.</summary>
        public static Func<MouseState> PointerState = Mouse.GetState;
        /// <summary>
        /// The left button's state from the previous call, kept so a mouse press is reported only
        /// on the frame the button goes down.
        /// </summary>
        private bool MouseWasDown;

        /// <summary>
        /// Fills MultiTouchPositionArray with up to four current touch positions in screen pixels,
        /// whatever their state, with unused slots left at (-10000,-10000) far off-screen. It fills
        /// MultiTouchLocationArray with only the touches newly pressed this frame, converted to
        /// reference coordinates. For example, with a 1920x1080 screen and an 800x480 reference, a
        /// press at (960,540) becomes (400,240).
        /// </summary>
        public   void GetMultiTouch()
        {
            var Adjustment = Game1.ScreenResolution;

            TouchCollection touchCollection = TouchPanel.GetState();
            int PressedPoints = 0;
            
            MultiTouchPositionArray = new Vector2[4];

            for (int i = 0; i < 4; i++)
            {
                MultiTouchPositionArray[i] = new Vector2(-10000, -10000);
            }

            var count = 0;

            foreach (TouchLocation tl in touchCollection)
            {
                if (tl.State == TouchLocationState.Pressed)
                {
                    PressedPoints++;
                }

                // Touches beyond the fourth are dropped from the position array but still count
                // toward PressedPoints.
                if (count < 4)
                {
                    MultiTouchPositionArray[count] = tl.Position;
                    count++;
                }

            }

            // With no touch, the mouse is the one touch: held, it has a position; the frame its
            // left button goes down, it is also newly Pressed.
            MouseState Mse = PointerState();
            // The mouse counts as a press only when no touch was seen and the button is down now
            // but was not last time. MouseWasDown must be updated after this test, or the edge
            // would never be detected.
            bool MousePressed = count == 0 && Mse.LeftButton == ButtonState.Pressed && !MouseWasDown;
            MouseWasDown = Mse.LeftButton == ButtonState.Pressed;
            // A held mouse fills slot 0 with its raw position, so dragging looks like a single
            // held touch.
            if (count == 0 && MouseWasDown)
            {
                MultiTouchPositionArray[0] = new Vector2(Mse.X, Mse.Y);
            }

            // Sized for the pressed touches plus one slot for a mouse press. A mouse press
            // requires no touches at all, so index 0 never holds both a mouse press and a touch.
            MultiTouchLocationArray = new Vector2[PressedPoints + (MousePressed ? 1 : 0)];
            if (MousePressed)
            {
                MultiTouchLocationArray[0] = (new Vector2(Mse.X, Mse.Y) / Adjustment) * Game1.ReferencescreenRes;
            }

            // A separate index, because only Pressed touches are copied, so array positions do not
            // follow the collection's order.
            var secondcount = 0;
            foreach (TouchLocation tl in touchCollection)
            {
                if (tl.State == TouchLocationState.Pressed)
                {
                    MultiTouchLocationArray[secondcount] = tl.Position;
                    MultiTouchLocationArray[secondcount] = (MultiTouchLocationArray[secondcount] / Adjustment) * Game1.ReferencescreenRes;
                    secondcount++;
                }
            }
        }
        #endregion

        /// <summary>
        /// Assigns effect texture regions and their atlases to up to four slots for ActiveLevel 0
        /// to 19. A level only writes the slots it lists, so unlisted slots keep whatever an
        /// earlier call left. For example, level 0 sets slots 1 and 2 and leaves Sprite03Rect and
        /// Sprite04Rect unchanged. Any other ActiveLevel value assigns nothing.
        /// </summary>
        public   void PrepareComplexLifeAssets()
        {
            if (ActiveLevel == 0)
            {
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_fibers;
                LeveleffectsSprite02 = EffectAtlus01;
            }
            else if (ActiveLevel == 1)
            {
                Sprite01Rect = effects_gradientfromleft;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_Human;
                LeveleffectsSprite03 = EffectAtlus01;
            }
            else if (ActiveLevel == 2)
            {
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_Platelet;
                LeveleffectsSprite02 = EffectAtlus01;
            }
            else if (ActiveLevel == 3)
            {
                Sprite01Rect = effects_gradientfromleft;
                LeveleffectsSprite01 = EffectAtlus01;
                // Level 3 skips slot 2 and pairs Cells with NumericTileSheet rather than an
                // effects atlus, as level 10 also does.
                Sprite03Rect = Cells;
                LeveleffectsSprite03 = NumericTileSheet;
            }
            else if (ActiveLevel == 4)
            {
                Sprite01Rect = Effects_Hiragana;
                LeveleffectsSprite01 = EffectAtlus04;
                Sprite02Rect = Effects_Clouds;
                LeveleffectsSprite02 = EffectAtlus02;
            }
            else if (ActiveLevel == 5)
            {
                // Levels 5 and 6 assign identical slots, as do levels 7 and 12.
                Sprite01Rect = QuarterCircle;
                LeveleffectsSprite01 = EffectAtlus02;
                Sprite02Rect = effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_Platelet;
                LeveleffectsSprite03 = EffectAtlus01;
            }
            else if (ActiveLevel == 6)
            {
                Sprite01Rect = QuarterCircle;
                LeveleffectsSprite01 = EffectAtlus02;
                Sprite02Rect = effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_Platelet;
                LeveleffectsSprite03 = EffectAtlus01;
            }
            else if (ActiveLevel == 7)
            {
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = whitepixel;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = QuarterCircle;
                LeveleffectsSprite03 = EffectAtlus02;
            }
            else if (ActiveLevel == 8)
            {
                Sprite01Rect = effects_gradientfrombottom;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_fibers;
                LeveleffectsSprite02 = EffectAtlus01;
            }
            else if (ActiveLevel == 9)
            {
                Sprite01Rect = effects_gradientfrombottom;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = Effects_Nessie;
                LeveleffectsSprite02 = EffectAtlus04;
                Sprite03Rect = effects_gradientfromtop;
                LeveleffectsSprite03 = EffectAtlus01;
            }
            // This is a separate if rather than part of the chain above. Because the tested values
            // are distinct, at most one branch runs either way.
            if (ActiveLevel == 10)
            {
                Sprite01Rect = effects_gradientfromleft;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_Mysteron;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = Cells;
                LeveleffectsSprite03 = NumericTileSheet;
                Sprite04Rect = effects_gradientfromtop;
                LeveleffectsSprite04 = EffectAtlus01;
            }
            if (ActiveLevel == 11)
            {
                Sprite01Rect = effects_gradientfromright;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_gradientfrombottom;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromtop;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = downArrow;
                LeveleffectsSprite04 = EffectAtlus01;
            }
            else if (ActiveLevel == 12)
            {
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = whitepixel;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = QuarterCircle;
                LeveleffectsSprite03 = EffectAtlus02;
            }
            else if (ActiveLevel == 13)
            {
                Sprite01Rect = effects_ninja;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite03Rect = QuarterCircle;
                LeveleffectsSprite03 = EffectAtlus02;
            }
            else if (ActiveLevel == 14)
            {
                Sprite01Rect = Effects_AlgaeCell;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_Platelet;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_CrabClaw;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = effects_Human;
                LeveleffectsSprite04 = EffectAtlus01;
            }
            else if (ActiveLevel == 15)
            {
                Sprite01Rect = effects_fibers;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effectsstar;
                LeveleffectsSprite02 = EffectAtlus01;
            }
            // Levels 16 and 17 form their own chain, evaluated after the 11 to 15 chain.
            if (ActiveLevel == 16)
            {
                Sprite01Rect = effects_white2x2;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_Mysteron;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = QuarterCircle;
                LeveleffectsSprite03 = EffectAtlus02;
            }
            else if (ActiveLevel == 17)
            {
                Sprite01Rect = whitepixel;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_Platelet;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = effects_Chemicals;
                LeveleffectsSprite04 = EffectAtlus02;
            }
            if (ActiveLevel == 18)
            {
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = whitepixel;
                LeveleffectsSprite02 = EffectAtlus01;
            }
            else if (ActiveLevel == 19)
            {
                // Only level 19 sets SpecificNumbers, and this method never clears it, so it stays
                // true for later levels unless it is cleared elsewhere.
                SpecificNumbers = true;
                Sprite01Rect = effects_gradientfromright;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_gradientfrombottom;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromtop;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = whitepixel;
                LeveleffectsSprite04 = EffectAtlus01;
                
            }

            

            
        }
    }
}
