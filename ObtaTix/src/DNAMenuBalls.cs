/*
 * Each instance is one rung of the level-select helix: a centre ball flanked by two inner and two
 * outer balls. The side balls swing sideways as CellRotation oscillates, and their size and alpha
 * are nudged so that one side reads as nearer. The constructor fixes the rung's index, phase and
 * lock state, and UpdateRotatingDNA advances spin and swing every frame. TestAllignment,
 * SetLengths and TestTapsOnDNA relate the rung's screen height to input. DrawDNABalls draws the
 * rung either stacked vertically or, with rotate90, laid out in a row, and Rank and selection
 * decide which balls are dimmed or highlighted.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
    //################## Dna Menu Balls ##################
    //  These are the colour balls that appear in the side menu to choose a new level
    class DNAMenuBalls : SpinningObbenexBall
    {
        /// <summary>
        /// Rung index along the helix. Each step is 40 × Growth units of spacing, and the value is
        /// also the level number passed to CheckLockedLevel.
        /// </summary>
        public float YPosition;
        bool RotatingForwards = false;
        public int Rank;//1 = Bronze, 2 = Silver, 3 = Gold, 4 = Diamond
        public bool unlocked;

        /// <summary>
        /// Sideways swing factor of this rung; the inner balls move by a third of the outer balls'
        /// swing.
        /// </summary>
        float CellRotation;
        public bool selected;
        /// <summary>
        /// Filled by SetLengths; it keeps its old value while the pointer is outside the menu's X
        /// range.
        /// </summary>
        public float DistanceToMarker;

        /// <summary>
        /// Y modulo 10 sets the starting phase so neighbouring rungs are out of step: Y = 12 gives
        /// RotationTimeForSin 2 and CellRotation 1 - 2 × 0.4 = 0.2. Without menuballs, unlocked
        /// keeps its default false, so the rung is drawn with the locked dimming.
        /// </summary>
        public DNAMenuBalls(int Y, Random Rnd, int CurrentWorld, Game1.StructMissionInfo[] LevelScores, int TotalKnowledge, Game1 Game1Instance, bool menuballs = false)
        {
            YPosition = Y;


            if (menuballs) { CheckBallLockageAndRank(Game1Instance, LevelScores, CurrentWorld); }

            RotationTimeForSin = Y % 10 * 1f;
            CellRotation = 1 - ((Y % 10) * 0.4f);
            // Two independent random angles and speeds, one for each texture layer of every ball.
            GetRotation(Rnd, ref RotationA, ref SpeedA);
            GetRotation(Rnd, ref RotationB, ref SpeedB);
            selected = false;
            SetUnlockAlpha(false);

            DrawOrigin = new Vector2(128, 128);
        }

        public void CheckBallLockageAndRank(Game1 Game1Instance, Game1.StructMissionInfo[] LevelScores, int CurrentWorld)
        {
            unlocked = false;
            bool Badged = false;
            // The flag CheckLockedLevel writes is negated on the next line, so its sense in that
            // call is the opposite of unlocked. The badge result is discarded.
            Game1Instance.CheckLockedLevel(CurrentWorld, (int)YPosition, ref Rank, ref this.unlocked, ref Badged);
            unlocked = !unlocked;
        }
        public void SetUnlockAlpha(bool InGameBalls)
        {
            //Dark grey out is locked levels
            if (!unlocked)
            {
                // Locked rungs pass 0.35 where unlocked ones pass 1.
                SetAlpha(false, 1f, 0.35f, 0.35f);
            }
            else             
            { 
                SetAlpha(false, 1f, 1f, 1f); 
            }
        }

        /// <summary>
        /// True when the marker line at screen Y 250 passes strictly inside this rung's band and
        /// the pointer X is between 0 and 800. The rung's centre is MenuVerticalDragOffset.Y +
        /// DnaOrigin.Y - YPosition × 40 × Growth, and its half-height is 28 × Growth. With Growth
        /// 1, DnaOrigin.Y 600 and no drag, rung 9 centres at 240 with a band of 212 to 268 and
        /// matches; rung 8 centres at 280 with a band of 252 to 308 and does not.
        /// </summary>
        public bool TestAllignment(Vector2 mouseposition, float Growth, Vector2 DnaOrigin, Vector2 MenuVerticalDragOffset)
        {
            bool SnapToCenter = false;

            float Gap = 40 * Growth;
            float BallWidth = 0.28f * Growth;
                if (mouseposition.X > 0 && mouseposition.X < 800 && 250 > MenuVerticalDragOffset.Y + (DnaOrigin.Y - YPosition * Gap) - (BallWidth * 100) && 250 < MenuVerticalDragOffset.Y + (DnaOrigin.Y - YPosition * Gap) + (BallWidth * 100))
                {
                    SnapToCenter = true;
                }
            return SnapToCenter;
        }

        public void SetLengths(Vector2 mouseposition, float Growth, Vector2 DnaOrigin, Vector2 MenuVerticalDragOffset)
        {
            float Gap = 40 * Growth;
            if (mouseposition.X > 0 && mouseposition.X < 800)
            {
                // Uses the same centre as TestAllignment; rung 9 in that example gives |240 - 250|
                // = 10.
                DistanceToMarker = Math.Abs(MenuVerticalDragOffset.Y + (DnaOrigin.Y - YPosition * Gap) - 250);                
            }
        }

        /// <summary>
        /// Tap hit test: the band is ±28 × Growth about the rung centre with no drag offset added,
        /// and X must be between 200 and 530.
        /// </summary>
        public bool TestTapsOnDNA(Vector2 mouseposition, float Growth, Vector2 DnaOrigin)
        {
            bool SnapToCenter = false;

            float Gap = 40 * Growth;
            float BallWidth = 0.28f * Growth;
            if (mouseposition.X > 200 && mouseposition.X < 530 && mouseposition.Y > DnaOrigin.Y - YPosition * Gap - (BallWidth * 100) && mouseposition.Y < DnaOrigin.Y - YPosition * Gap + (BallWidth * 100) )
            {
                SnapToCenter = true;
            }
            return SnapToCenter;
        }

        /// <summary>
        /// Colours and spin always advance; the sideways swing moves only when DNAPauseTime is zero
        /// or less.
        /// </summary>
        public void UpdateRotatingDNA(float DeltaTime, float DNAPauseTime)
        {
            UpdateColours(DeltaTime);
            UpdateObbenexBallSpin(DeltaTime);

            if (DNAPauseTime <= 0f)
            {
                float CellReset = CellRotation;
                UpdateSinRotation(DeltaTime, 0.1f, ref CellRotation);
                // Records whether CellRotation fell this frame; DrawDNABalls uses this to decide
                // which side is drawn nearer.
                if (CellReset > CellRotation) { RotatingForwards = true; } else { RotatingForwards = false; }
            }
            else
            {
                DNAPauseTime = 0f;
            }
        }
        
        /// <summary>
        /// Every ball is drawn twice, one layer per source region, with RotationA and RotationB.
        /// Positions, scales and alphas are worked out on each call from FreezeZoom, Growth, Rank,
        /// selection and the swing state.
        /// </summary>
        public void DrawDNABalls(SpriteBatch BlendBatch, Vector2 DnaOrigin, Texture2D Cell, Game1 Game1Instance, float Growth, int CurrentWorld, 
            String[] WorldNames, SpriteFont NewFont, SpriteBatch PointBlendBatch, Vector2 ScreenResolution, float FreezeZoom, bool rotate90, bool perfectScoreAttained)
        {
            int DoShowDNA = 1;

            float RotationScale = 1f;
            if (DoShowDNA != 0)
            {
                float Gap = 40 * Growth;
                // In the row layout the spacing also follows FreezeZoom.
                if (rotate90) { Gap = Gap * FreezeZoom; }

                float ScaleOther = 1f;
                // Above a zoom of 1 the outer balls fade: FreezeZoom 1.5 gives ScaleOther 0.5.
                if (FreezeZoom > 1f)
                {
                    ScaleOther = 1f - (FreezeZoom-1);
                }

                if (rotate90)
                {
                    if (perfectScoreAttained) { RotationScale = 1.1f; }
                }

                // Outer balls swing by 70 × FreezeZoom units times CellRotation. ScaleB sizes the
                // centre and inner balls, and ScaleV sizes the outer ones.
                float Rotatediff = 70f * FreezeZoom;
                float ScaleB = 0.1f * Growth * FreezeZoom;
                float ScaleV = 0.28f * Growth * FreezeZoom;
                float mv = 1f;
                


                Rectangle BallDrawRectBlue = new Rectangle (0,512,256,256);
                Rectangle BallDrawRectGrey = new Rectangle(256, 512, 256, 256);

                // Alphas map to balls as follows: AlphaBlue is the centre, AlphaGreen the inner +
                // side, Alphaval the inner − side, AlphaValOtherGrey the outer + side and
                // AlphaValOther the outer − side. The colours follow the same order: Greender,
                // Redderer, Blueder, Blueerer, Redder. All start from GetColour().
                float Alphaval = fAlpha;
                float AlphaBlue = fAlpha;
                float AlphaGreen = fAlpha;
                float AlphaValOther = ScaleOther * fAlpha;
                float AlphaValOtherGrey = ScaleOther * fAlpha;

                Color Redder = GetColour();
                Color Blueder = GetColour();
                Color Greender = GetColour();
                Color Redderer = GetColour();
                Color Blueerer = GetColour();
                // Higher rank lights more balls on unlocked rungs. Rank 3 or more keeps every ball
                // at full alpha. Rank 2 drops the + inner ball to 0.3 and, unless selected, the +
                // outer ball to 0.4 × ScaleOther. Rank 1 also drops the centre, and rank 0 also
                // drops the − inner ball. Locked rungs skip this and rely on the alpha from
                // SetUnlockAlpha.
                if (unlocked)
                {
                    if (Rank < 3 && !selected) { AlphaValOtherGrey = 0.4f * ScaleOther; }
                    if (Rank < 3) { AlphaGreen = 0.3f; }
                    if (Rank < 2) { AlphaBlue = 0.3f; }
                    if (Rank < 1) { Alphaval = 0.3f; }

                }
                
                // A selected rung outside Game1.ObbenexRush brightens the two outer balls' colours
                // by 3.8. Otherwise, any zoom other than 1 scales every alpha by 2 - FreezeZoom,
                // which overwrites the rank dimming above.
                if (selected && !Game1.ObbenexRush)
                {
                    Redder = GetMultipliedColour(Redder, 3.8f);
                    Blueerer = GetMultipliedColour(Blueerer, 3.8f);
                }
                else
                {
                    if (FreezeZoom != 1f) { Alphaval = fAlpha * (2f-FreezeZoom);
                        AlphaBlue = fAlpha*(2f-FreezeZoom);
                        AlphaGreen = fAlpha * (2f - FreezeZoom);
                        AlphaValOther = ScaleOther * fAlpha * (2f - FreezeZoom);
                        AlphaValOtherGrey = ScaleOther * fAlpha * (2f - FreezeZoom);
                    }
                }
                // Depth cue: both marks approach zero as CellRotation moves away from zero. Moving
                // forwards makes the + side shrink and dim while the − side grows and brightens,
                // and the reverse applies otherwise. With CellRotation 0.5, the outer ball on the
                // growing side is 1.075 times larger and its alpha 1.1 times stronger.
                float MarkSin = 1f - (Math.Abs(CellRotation));
                float MarkC = MarkSin;
                if (RotatingForwards) { MarkC = -MarkC; } else { MarkSin = -MarkSin; }
              // Lower ScreenRatioReductionMultiplier values enlarge the balls: 0.75 gives a factor
              // of 1 + 0.25 × 0.8 = 1.2.
              ScaleB = ScaleB * (1f + (1f-Game1.ScreenRatioReductionMultiplier)*0.8f);
              ScaleV = ScaleV * (1f + (1f - Game1.ScreenRatioReductionMultiplier) * 0.8f);
                // Column layout: every ball of the rung sits at the same height and swings left
                // and right.
                if (!rotate90)
                {
                    // Alphas are capped at 1 because the depth factor can push them above it.
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleB), RotationA, true, BallDrawRectBlue, 
                        MathHelper.Min(1f, AlphaBlue), Greender);
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleB), RotationB, true, BallDrawRectGrey, 
                        MathHelper.Min(1f, AlphaBlue*mv), Greender);

                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + (Rotatediff * 0.3333f) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleB * (1f + (MarkC*0.1f))), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, AlphaGreen * (1 + (MarkC * 0.2f))), Redderer);
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + (Rotatediff * 0.3333f) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleB * (1f + (MarkC * 0.1f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaGreen * mv * (1 + (MarkC * 0.2f))), Redderer);

                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X - (Rotatediff * 0.3333f) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleB * (1f + (MarkSin * 0.1f))), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, Alphaval * (1 + (MarkSin*0.2f))), Blueder);
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X - (Rotatediff * 0.3333f) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleB * (1f + (MarkSin * 0.1f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, Alphaval * mv * (1 + (MarkSin * 0.2f))), Blueder);

                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleV * (1f + (MarkC * 0.15f))), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, AlphaValOtherGrey * (1 + (MarkC * 0.2f))), Blueerer);
                    // When selected, a white half-size overlay is drawn between the two layers,
                    // and the colour stays white for the layer drawn next.
                    if (selected) { Blueerer = Color.White; Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleV*0.5f * (1f + (MarkC * 0.15f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaValOtherGrey * mv * (1 + (MarkC * 0.2f))), Blueerer); }
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleV * (1f + (MarkC * 0.15f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaValOtherGrey * mv * (1 + (MarkC * 0.2f))), Blueerer);

                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X - (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleV * (1f + (MarkSin * 0.15f))), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, AlphaValOther * (1 + (MarkSin * 0.2f))), Redder);
                    if (selected) { Redder = Color.White; Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X - (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleV*0.5f * (1f + (MarkSin * 0.15f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaValOther * mv * (1 + (MarkSin * 0.2f))), Redder); }
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X - (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleV * (1f + (MarkSin * 0.15f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaValOther * mv * (1 + (MarkSin * 0.2f))), Redder);


                    // Four extra white sprites from a third region are drawn over the outer balls,
                    // turned to eight times the layer angle. Their size of 0.15 × Growth ignores
                    // FreezeZoom and the screen ratio, and their alpha is 0.6 × ScaleOther.
                    if (selected)
                    {
                        BallDrawRectBlue = new Rectangle(256, 768, 256, 256);
                        BallDrawRectGrey = new Rectangle(256, 768, 256, 256);

                        float ScaleD = 0.15f * Growth;
                        float LockScale = ScaleOther * 0.6f;
                        float RotDif = 8;
                        Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X - (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))),
                        Game1Instance.Rescale(ScaleD * (1f + (MarkSin * 0.15f))), RotationA * RotDif, true, BallDrawRectBlue, MathHelper.Min(1f, LockScale * (1 + (MarkSin * 0.2f))), Color.White);
                        Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X - (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))), Game1Instance.Rescale(ScaleD * (1f + (MarkSin * 0.15f))), RotationB * RotDif, true, BallDrawRectGrey, MathHelper.Min(1f, LockScale * mv * (1 + (MarkSin * 0.2f))), Color.White);

                        Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))),
                        Game1Instance.Rescale(ScaleD * (1f + (MarkC * 0.15f))), RotationA* RotDif , true, BallDrawRectBlue, MathHelper.Min(1f, LockScale * (1 + (MarkC * 0.2f))), Color.White);
                        Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + (Rotatediff) * CellRotation, DnaOrigin.Y - (YPosition * Gap))),
                        Game1Instance.Rescale(ScaleD * (1f + (MarkC * 0.15f))), RotationB * RotDif, true, BallDrawRectGrey, MathHelper.Min(1f, LockScale * mv * (1 + (MarkC * 0.2f))), Color.White);
                    }
                }
                else
                {
                    // Row layout: the rung is placed along X by its index and its balls swing up
                    // and down. No selection overlays are drawn here, and RotationScale enlarges
                    // the outer balls by 1.1 on a perfect score.
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X+(YPosition * Gap), DnaOrigin.Y)), Game1Instance.Rescale(ScaleB), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, AlphaBlue), Greender);
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + (YPosition * Gap), DnaOrigin.Y)), Game1Instance.Rescale(ScaleB), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaBlue * mv), Greender);

                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + YPosition * Gap, DnaOrigin.Y + Rotatediff * 0.3333f * CellRotation)), Game1Instance.Rescale(ScaleB * (1 + (MarkC * 0.1f))), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, AlphaGreen * (1 + (MarkC * 0.2f))), Redderer);
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + YPosition * Gap, DnaOrigin.Y + Rotatediff * 0.3333f * CellRotation)), Game1Instance.Rescale(ScaleB * (1 + (MarkC * 0.1f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaGreen * mv * (1 + (MarkC * 0.2f))), Redderer);

                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + YPosition * Gap, DnaOrigin.Y - Rotatediff * 0.3333f * CellRotation)), Game1Instance.Rescale(ScaleB * (1 + (MarkSin * 0.1f))), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, Alphaval * (1 + (MarkSin * 0.2f))), Blueder);
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + YPosition * Gap, DnaOrigin.Y - Rotatediff * 0.3333f * CellRotation)), Game1Instance.Rescale(ScaleB * (1 + (MarkSin * 0.1f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, Alphaval * mv * (1 + (MarkSin * 0.2f))), Blueder);

                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + YPosition * Gap, DnaOrigin.Y + Rotatediff * CellRotation)), Game1Instance.Rescale(ScaleV * RotationScale * (1f + (MarkC * 0.15f))), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, AlphaValOtherGrey * (1 + (MarkC * 0.2f))), Blueerer);
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + YPosition * Gap, DnaOrigin.Y + Rotatediff * CellRotation)), Game1Instance.Rescale(ScaleV * RotationScale * (1f + (MarkC * 0.15f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaValOtherGrey * mv * (1 + (MarkC * 0.2f))), Blueerer);

                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + YPosition * Gap, DnaOrigin.Y - Rotatediff * CellRotation)), 
                        Game1Instance.Rescale(ScaleV * RotationScale * (1f + (MarkSin * 0.15f))), RotationA, true, BallDrawRectBlue, MathHelper.Min(1f, AlphaValOther * (1 + (MarkSin * 0.2f))), Redder);
                    Draw(BlendBatch, Cell, Game1Instance.Reposition(new Vector2(DnaOrigin.X + YPosition * Gap, DnaOrigin.Y - Rotatediff * CellRotation)), Game1Instance.Rescale(ScaleV * RotationScale * (1f + (MarkSin * 0.15f))), RotationB, true, BallDrawRectGrey, MathHelper.Min(1f, AlphaValOther * mv * (1 + (MarkSin * 0.2f))), Redder);
                }
            }
        }

        /// <summary>
        /// Scales R, G and B, clamping each to 0–255, and keeps alpha as it is: 50 × 3.8 gives 190,
        /// and 100 × 3.8 gives 380, which becomes 255.
        /// </summary>
        public Color GetMultipliedColour(Color ThisColour, float Multiplier)
        {
            Color ret = ThisColour;            
            ret.R = (Byte)MultiplyClr(ThisColour.R, Multiplier);
            ret.G = (Byte)MultiplyClr(ThisColour.G, Multiplier);
            ret.B = (Byte)MultiplyClr(ThisColour.B, Multiplier);
            return ret;
        }
        int MultiplyClr(int cl, float Value)
        {
            // The cast truncates toward zero, so 51 × 3.8 = 193.8 gives 193.
            cl = (int)(cl * Value);
            cl = MathHelper.Min(cl, 255);
            cl = MathHelper.Max(cl, 0);
            return cl;
        }
    }



}
