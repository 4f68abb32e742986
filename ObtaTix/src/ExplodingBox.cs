/*
 * Animates a growing box: SetScale picks the start scale and growth multiplier and caches a draw
 * offset, scalez grows the scale each frame along the axes chosen by kind while the embedded
 * GameObject updates its colours, and Draw renders it with that GameObject's colour and alpha
 * unless the pause menu is up.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
	class ExplodingBox:ColoursClass
	{
		public Vector2 location;
		public Texture2D Sprite;
		public float speed;
		public Vector2 scale;
		public Color colour;
		public int kind;
		public Vector2 Offset;
		public GameObject gmobj;
		
		public float SpeedModifier;
		
		public ExplodingBox(int iValue,Texture2D Frame)
		{
			active = false;
			location = Vector2.Zero;
			Sprite=Frame;
			speed = 25f;
			scale = Vector2.One;
			colour = Color.White;
			kind = 0;
			targetblue = 0;
			targetgreen = 0;
			targetred = 0;
			PreparingToDie=true;
			gmobj=new GameObject();
		}
		
		public void SetScale(bool Reverse,bool TeirIndex,Vector2 NumberLocation)
		{
			location=NumberLocation;
			if(Reverse==true)//Reverse mean Scales Down and explodes when it is 25% the size of the NUmbers, default mode means Scale Up to 100% speed
			{
				scale=new Vector2(0.25f,0.25f);
				SpeedModifier=0.25f;
			}
			else
			{
				scale=new Vector2(1f,1f);
				SpeedModifier=1f;
			}
			if(TeirIndex==true)//explodes at twice the speed and at twice the size
			{
				scale*=2;
				SpeedModifier*=2;
			}
			
			// Offset is half the scaled DrawRect size times Game1.ScreenRatioReductionMultiplier,
			// taken once here, so later growth in scalez never moves it; e.g. a 64-wide DrawRect
			// at scale 2 gives 64 before the multiplier.
			Offset=new Vector2(DrawRect.Width *scale.X / 2*Game1.ScreenRatioReductionMultiplier, DrawRect.Height*scale.Y / 2*Game1.ScreenRatioReductionMultiplier);
		}
		
		public virtual void scalez(float Timeelapsed)
		{	
				if (active)
				{
					gmobj.UpdateColours(Timeelapsed);
				// kind picks the growth: 0 grows both axes at half speed, 1 both at full speed, 2
				// only X, 3 only Y, 4 both at a tenth, and any other value doesn't grow; e.g. kind
				// 0, speed 25, modifier 1 adds 12.5 per second.
				if(kind==0)
				{
				scale.X += Timeelapsed* (speed*0.5f*SpeedModifier);
				scale.Y += Timeelapsed* (speed*0.5f*SpeedModifier);
				}
				if(kind==1||kind==2)
				{
				scale.X = scale.X + Timeelapsed* (speed*SpeedModifier);
				}
				if(kind==1||kind==3)
				{
				scale.Y = scale.Y + Timeelapsed*(speed*SpeedModifier);
				}
				if(kind==4)
					{
					scale.X = scale.X + Timeelapsed*(speed*0.1f*SpeedModifier);
					scale.Y = scale.Y + Timeelapsed*(speed*0.1f*SpeedModifier);
					}
				 
				}
		}
		public void Draw(SpriteBatch spritebatch, Game1 Game1Instance, int NumberWidth,  bool pausemenuactive)
		{
			if(pausemenuactive == false)
			{
				
				spritebatch.Draw(Sprite, Game1Instance.Reposition(location) + Game1Instance.VectorScaleUniform(new Vector2(
					Offset.X, 
					Offset.Y),true), new Rectangle?(DrawRect), gmobj.GetColour()*gmobj.fAlpha,0.0f, new Vector2((float)(DrawRect.Width / 2), (float)(DrawRect.Width / 2)), Game1Instance.VectorScaleUniform(scale,true), SpriteEffects.None, 0.0f);
			}
		}		
	}
}
