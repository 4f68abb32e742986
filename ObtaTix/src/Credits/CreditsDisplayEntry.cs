/*
 * Holds one line of credits text with its colour and scale. Headings are full white and other
 * lines light grey. Drawing goes through Game1's justified-text call with the entry's location
 * shifted by the caller's scroll offset. SetPositionsOnRotate places the entry by advancing a
 * running Y value shared across all entries.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace ObtaTix.Credits
{
    class CreditsDisplayEntry : GameObject
    {
        
        private bool IsHeading;
        private string DrawThis;
        private Color color;

        public CreditsDisplayEntry(string Text, bool _IsHeading = false) : base()
        {
            IsHeading = _IsHeading; DrawThis = Text;
            if (IsHeading)
            {
                color = new Color(1f, 1f, 1f);
            }
            else
            {
                color = new Color(0.8f, 0.8f, 0.8f);
            }
     
            this.fAlpha = 1f;
        }

        public void DrawCreditsDisplayEntry(Vector2 Offset, SpriteFont font, SpriteBatch spritebatch, Vector2 ScreenResolution, Game1 Game1Instance)
        {
            Game1Instance.DrawJustifiedText(this.DrawThis, Game1Instance.Rescale(this.scale), Game1Instance.Reposition(this.vLocation + Offset), this.color, this.fAlpha, font, spritebatch, ScreenResolution);
        }


        /// <summary>
        /// Centres the entry horizontally and advances Y past it. A normal line uses scale 1.2 and
        /// adds 1.2 × 12 × ScreenRatioUpwardsMultiplier. A heading first adds a 14.4 gap, then uses
        /// scale 1.8. With a multiplier of 1, a heading starting at Y 0 sits at 14.4 and leaves Y
        /// at 36.
        /// </summary>
        public void SetPositionsOnRotate(ref float Y)
        {
            float standard = 12;

            scale = 1.2f;
            if (IsHeading)
            {
                Y += scale * standard;
                scale = 1.8f;
            }
            
            this.vLocation = new Vector2(Game1.ReferencescreenRes.X / 2f, Y);
            Y += scale * standard * Game1.ScreenRatioUpwardsMultiplier;

        }
    }
}
