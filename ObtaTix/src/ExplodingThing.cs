using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;



namespace ObtaTix
{
	class ExplodingThing:GameObject
	{
	/// <summary>
	/// So the idea is that it's purely for cool. Its part of the Big bang animations
	/// You need to get Called and activate it. So this class lives in the Manger, And is spawned in by the GameObjectManager
	/// </summary>
		Vector2 Direction;//we travel in this general direction
		float Speed;//how fast we go
		float Mass;
		Vector2 Gravity;//a general notion of "weight". It represents how quickly we fall
	
	/// <summary>
	/// Returns false and changes nothing if the particle is already active, so callers can pool
	/// particles and try the next one.
	/// </summary>
	public bool SpawnExplodingShit(Vector2 SpawnLocation, Vector2 GravityDirection, Random Rnd, float ScaleMin , float ScaleMax, float MinSpeed, float MaxSpeed)
	{
		bool b=false;
		if(bActive==false)
		{
			bActive=true;
			b=true;
		Mass=0;
		// A zero direction is not normalized, because normalizing it would give NaN. In that case
		// the earlier Gravity is kept.
		if (GravityDirection!=Vector2.Zero)
		{
			GravityDirection.Normalize();
			Gravity = GravityDirection;
		}
		// Rnd.Next's upper bound is exclusive, so the scale is in [ScaleMin, ScaleMax) to 0.01
		// precision, and it needs ScaleMax >= ScaleMin.
		scale=Rnd.Next((int)(ScaleMin*100),(int)(ScaleMax*100))/100f;
		Speed=Rnd.Next((int)(MinSpeed*100),(int)(MaxSpeed*100))/100f;
		
		Direction=new Vector2(Rnd.Next(-100,100)/100f,Rnd.Next(-100,100)/100f);
				
		vLocation=SpawnLocation;
		
		DrawtoRectangle=true;
		DrawRect=new Rectangle ( 256,768,
		                        256,256);
		DrawOrigin=new Vector2(128,128);
		
		SetColours(false, 1,1,1,1, 0,0,0);
		SetAlpha(false,0.1f,0f,1f);
		}
		return b;
	}
		
		
	public void updateExplodingShit(float DeltaTime)
	{
		if (bActive)
		{
			UpdateColours(DeltaTime);
			//Gravity
			if(Gravity!=Vector2.Zero)
			{
				// Gravity grows by its own size each frame, so it speeds up exponentially; while
				// Mass is 0 it does not affect movement.
				Gravity+=Gravity*DeltaTime;
			}
			
			vLocation+=Direction*Speed*DeltaTime+Gravity*Mass*DeltaTime;
			
			
			// The particle is retired once its 256-px sprite, scaled, crosses any edge of the
			// 800x480 screen.
			if ( vLocation.X+(128*scale)>800||
			     vLocation.X-(128*scale)<0||
			     vLocation.Y-(128*scale)<0||
			     vLocation.Y+(128*scale)>480)
			{
				bActive=false;
			}
		}
	}
		
		
	//simple draw call. The data to draw was already started when we were born
	public void DrawExplodingThing(SpriteBatch blendbatch,Texture2D Sprite,Game1 Game1Instance)
	{
		if(bActive)
		{
		Draw(blendbatch,Sprite,Game1Instance.Reposition(vLocation),Game1Instance.Rescale(scale),0,true);
		}
	}
	
		
	} //End Class
}
