/*
 * Drives a one-off flash: SetUp sets every colour to black, Spawn targets white at speed 1500, and
 * Update, once red, green and blue all reach 255, retargets black at the slower speed 600, so the
 * sprite brightens quickly and then fades.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
	class DNAScore_Flash:ColoursClass
	{//Class that represents the Background of the DNA Menu
		Vector2 location;//far right of the Screen. centered vertically
		
		int speed;
		Texture2D Sprite;
		public DNAScore_Flash(Texture2D sprite, Texture2D Othersprite)//constructor
		{
			active=true;
			PreparingToDie=false;
			Sprite=sprite;
			// Shifts left by half of how much wider Sprite is than Othersprite; e.g. widths 256
			// and 300 give 800-256-100-22=422, with integer division dropping any odd half pixel.
			location=new Vector2(800-Othersprite.Width-100-(Sprite.Width-Othersprite.Width)/2,-30);
		}
		
		public virtual void SetUp()
		{
			SetAllColours(0,0,0,0,0,0);
			speed=1500;
		}
		
		public virtual void Spawn()
		{
			SetTargetColours(255,255,255);
			speed=1500;
			
		}
		
		public virtual void Update(float Timeelapsed)
		{
			UpdateColours(Timeelapsed,speed);
			if(red==255&&green==255&&blue==255)
			{
				SetTargetColours(0,0,0);
				speed=600;
			}
		}
		
		public virtual void draw(SpriteBatch spriteBatch,Game1 Game1Instance)
		{	
			spriteBatch.Draw(Sprite,Game1Instance.Reposition(location),null,new Color((int)red,(int)green,(int)blue),0.0f,new Vector2(128,128),Game1Instance.Rescale(0.9f),SpriteEffects.None,0f);
		}
	}
}
