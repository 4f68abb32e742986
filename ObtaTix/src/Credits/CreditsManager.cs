/*
 * Shows credits that scroll vertically in a loop. The constructor builds the entries, lays them
 * out once to get the total height, and sets up a back button. Each update moves one shared offset
 * by stick input, finger drag, a decaying fling or a slow default drift, then wraps it so the list
 * repeats. Drawing adds that offset to every entry. Tapping the back button or pressing Back sets
 * game1.mode to 0.
 */
using ObtaTix.Player_Dir;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;


namespace ObtaTix.Credits
{
    class CreditsManager
    {

        private List<CreditsDisplayEntry> credits;

        /// <summary>
        /// CurrentOffset is added to every entry's Y, and FullHeight is the laid-out height of the
        /// whole list. DragLastFrame and DragTwoFramesAgo hold recent drag speeds in units per
        /// second; AutoSpeed is the speed the list coasts at after a drag ends.
        /// </summary>
        private float FullHeight,CurrentOffset,DragLastFrame,DragTwoFramesAgo,AutoSpeed;
        /// <summary>
        /// Ignores a drag that was already active when the screen opened, until that drag has ended
        /// once.
        /// </summary>
        private bool stillHeldFromStart;

        private Vector2 BackButtonLoc; 
        private Vector2 BackButtonSize; 

        public CreditsManager(Game1 game1)
        {
            // Layout needs the list, so Build must come first.
            Build();
            SetPositionsOnRotate();

            this.BackButtonLoc = new Vector2(70,470-5);
            this.BackButtonSize = new Vector2(100,30);

            this.stillHeldFromStart = true;
        }

        public void UpdateCreditsManager(float DeltaTime, Vector2[] MultiTouchLocationArray, Game1 game1, Obbenex_Player obbenexplayer)
        {
            game1.UpdateLevelEffects(DeltaTime);
            if (this.stillHeldFromStart && !game1.dragactive)
            {
                this.stillHeldFromStart = false;
            }

            // The stick takes priority over touch. At full deflection, the offset moves 400 units
            // per second.
            if (obbenexplayer.inputmap.YStickValue != 0)
            {
                float Multiplier = obbenexplayer.inputmap.YStickValue * 2;
                CurrentOffset += (200 * DeltaTime) * Multiplier;
            }
            else
            {
                // While dragging, the offset follows the drag delta directly. AutoSpeed takes the
                // speed from two frames back, so the fling is not taken from the drag's final
                // frame. For example, a delta of 5 at DeltaTime 0.016 is 312.5 per second, within
                // the ±500 clamp.
                if (game1.dragactive && !this.stillHeldFromStart)
                {
                    float Speed = game1.DragDelta.Y;

                    CurrentOffset += Speed;

                  
                    this.AutoSpeed = this.DragTwoFramesAgo;

                    this.DragTwoFramesAgo = this.DragLastFrame;
                    this.DragLastFrame = MathHelper.Clamp(Speed / DeltaTime, -500, 500);

                }
                else
                {
                    // Not dragging: a speed of magnitude 30 or less gives way to a constant drift
                    // of -30 per second. Above that, the clamp yields the sign of AutoSpeed, so it
                    // loses 1000 per second toward zero while moving the offset. For example, 500
                    // at DeltaTime 0.016 drops to 484 and moves the offset by about 7.7.
                    float sc = -30;
                    this.DragLastFrame = 0;
                    this.DragTwoFramesAgo = 0;

                    if (Math.Abs(this.AutoSpeed) > Math.Abs(sc))
                    {
                        this.AutoSpeed -= MathHelper.Clamp(this.AutoSpeed,-1,1) * 1000 * DeltaTime;

                        this.CurrentOffset += this.AutoSpeed * DeltaTime;
                    }
                    else
                    {
                        CurrentOffset += sc * DeltaTime;
                    }
                    
                   

                }
            }
                // Wraps by FullHeight plus the screen height so the list re-enters from the other
                // edge. With FullHeight 300 and a screen height of 480, an offset of -301 becomes
                // 479.
                if (CurrentOffset < -FullHeight)
                {
                    CurrentOffset += FullHeight + Game1.ReferencescreenRes.Y;
                }
                else if (CurrentOffset > Game1.ReferencescreenRes.Y)
                {
                    CurrentOffset -= FullHeight + Game1.ReferencescreenRes.Y;
                }

            // The tap hit-tests the back button's rectangle. The tap and the Back button can both
            // fire in the same frame; each only sets mode 0.
            if (MathStuff.CheckPointCollision(true, this.BackButtonLoc, 1, BackButtonSize.X, BackButtonSize.Y,game1.TapLocation))
            {
                game1.mode = 0;
            }

            if (obbenexplayer.inputmap.GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.Back])
            {
                game1.mode = 0;
            }

        

        }

        public void DrawCreditsManager(Vector2 Offset, SpriteFont font, SpriteBatch spritebatch, Vector2 ScreenResolution, Game1 Game1Instance)
        {
            Game1Instance.DrawLevelEffects();
            for (int i = 0; i < credits.Count; i++)
            {
                this.credits[i].DrawCreditsDisplayEntry(Offset + new Vector2(0, this.CurrentOffset), font, spritebatch,ScreenResolution,Game1Instance);
            }

            // Stretches a 2×2 white pixel region. The origin (1,1) is its centre, and scaling by
            // half of BackButtonSize makes it BackButtonSize across, so BackButtonLoc is the
            // button's centre.
            spritebatch.Draw(Game1Instance.NumericTileSheet, Game1Instance.Reposition(this.BackButtonLoc), new Rectangle?(Game1Instance.WhitePixel2x2Rectangle), Game1Instance.BaseButtonColor, 0f, Vector2.One, Game1Instance.Reposition(this.BackButtonSize / 2f), SpriteEffects.None, 0f);
            Game1Instance.DrawJustifiedText(Engine.Localization.Localization.GetText("BACK", (int)Engine.Localization.StringID.Button_Back), Game1Instance.Rescale(1.5f), Game1Instance.Reposition(this.BackButtonLoc + new Vector2(0f, 1.5f)), Color.White, 1f, Game1Instance.NewFont, Game1Instance.PointBlendBatch, ScreenResolution, false, true);


        }

        /// <summary>
        /// Lays out entries from Y 0; the final Y is the list height. Starting the offset at
        /// -FullHeight puts every entry above the screen. The first negative drift step pushes it
        /// below -FullHeight, and the wrap moves it to just under the screen height, so the list
        /// scrolls in from the bottom.
        /// </summary>
        public void SetPositionsOnRotate()
        {
            float Y = 0;

            for (int i = 0; i < credits.Count; i++)
            {
                credits[i].SetPositionsOnRotate(ref Y);
            }

            this.FullHeight = Y;
            this.CurrentOffset = -this.FullHeight;
        }

        /// <summary>
        /// The order of the Add calls is the order on screen. Entries created with true are
        /// headings and get the larger scale and extra gap.
        /// </summary>
        private void Build()
        {

            this.credits = new List<CreditsDisplayEntry>();
            this.credits.Add(new CreditsDisplayEntry("ORIGINAL VERSION:", true));
            this.credits.Add(new CreditsDisplayEntry("ALEX MORROW"));

            this.credits.Add(new CreditsDisplayEntry("NINTENDO SWITCH VERSION:", true));
            this.credits.Add(new CreditsDisplayEntry("SAM PARKER"));
            this.credits.Add(new CreditsDisplayEntry("DANA HOLT"));
            this.credits.Add(new CreditsDisplayEntry("RILEY GRANT"));
            this.credits.Add(new CreditsDisplayEntry("MORGAN FIELD"));

      
            this.credits.Add(new CreditsDisplayEntry("ALDEZO ARE:", true));
            this.credits.Add(new CreditsDisplayEntry("CASEY WEST"));
            this.credits.Add(new CreditsDisplayEntry("JORDAN REED"));
            this.credits.Add(new CreditsDisplayEntry("TAYLOR BROOKS"));
            this.credits.Add(new CreditsDisplayEntry("ALEX MORROW"));
            this.credits.Add(new CreditsDisplayEntry("SAM PARKER"));
            this.credits.Add(new CreditsDisplayEntry("DANA HOLT"));

            
            this.credits.Add(new CreditsDisplayEntry("FRENCH TRANSLATION:", true));
            this.credits.Add(new CreditsDisplayEntry("PAT DUVAL"));

        
        }
    }
}
