using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace ObtaTix
{
	class DNAScore:ColoursClass//Class that represents the Background of the DNA Menu
	{//Class that represents the Background of the DNA Menu
		
		Texture2D Sprite;//Spritesheet that holds the various Backgrounds
		Color Color01;//Color version of the player during gameplay. Default Black
		Color Color02;
		Color Color03;
		Color Color04;
		Color Color05;
		Color Color06;
		Color Color07;
		Color Color08;
		bool Glow;//does the DNA Shine?
		Color CurrentTarget;//the Target the Current Color is moving towards
		Vector3 CurrentColor;
		public int CurrentColour;//the color index
		public int speed;//how fast the DNA changes color
		//Graphics------------------------------------------------------
		Vector2 location;//far right of the Screen. centered vertically

		public DNAScore(int index, Texture2D ScoreDNA, Texture2D ScoreDNAGlow)//constructor
		{
			
			
			//DNA0 is the Glowing diamond DNA. The others are just the single sheet in several colour options
			if(index==0)
			{
				Sprite=ScoreDNAGlow;
				Color01= new Color(0,0,0);//0-499
				Color02= new Color(10,50,10);//500-999
				Color03= new Color(20,90,20);//1000-1499
				Color04= new Color(30,120,30);//1500-1999
				Color05= new Color(40,180,40);//2000-2499
				Color06= new Color(20,200,20);//2500-2999
				Color07=new Color(255,255,0);//3000-3500
				Color08= new Color(0,255,0);//3500+
				Glow=true;
			}
			else
			{
				Sprite=ScoreDNA;
				//Greyscale DNA just shines brighter and brighter
				Color01= new Color(0,0,0);//0-499
				Color02= new Color(128,128,128);//500-999
				Color03= new Color(190,190,190);//1000-1499
				Color04= new Color(220,220,220);//1500-1999
				Color05= new Color(255,255,255);//2000-2499
				Color06= new Color(255,255,255);//2500-2999
				Color07=new Color(255,255,255);//3000-3500
				Color08= new Color(0,0,0);//3500+
				Glow=false;
			}
			
			CurrentTarget = new Color(0,0,0);
			CurrentColor = new Vector3(0,0,0);

			active=true;
		}
		
		/// <summary>
		/// Starts the fade from Color01 towards Color02 and resets the stage counter. Call it again
		/// before a new level, or stages left over from the last level stay applied.
		/// </summary>
		public virtual void SetUp()
		{
			CurrentTarget = Color02;
			
			red = Color01.R;
			green = Color01.G;
			blue = Color01.B;

			SetAllColours(Color01.R,Color01.G,Color01.B,CurrentTarget.R,CurrentTarget.G,CurrentTarget.B);
			
			CurrentColour=0;
			speed=200;
			
			PreparingToDie=false;
			
			//Some ground work. 
			active=true;
		}
		
		/// <summary>
		/// Finds the level's perfect score, then steps the colour stage up at each fifth of it. If
		/// no LevelStats entry matches the level, the threshold stays 0 and any positive score runs
		/// through every stage.
		/// </summary>
		public virtual void UpdateDNA(int score,List<LevelStats> levelstats,int currentlevel,float TimeElapsed)
		{			//which DNA colors exist depend on Score. Each Threshold depends on the level Size
					int ThresholdLevel=0;
					
					foreach (LevelStats currentStats in levelstats)
					{
						if (currentlevel==currentStats.Level)
						{
							ThresholdLevel=currentStats.perfectscore;
						}
					}
		//Apply the next color if that threshold is met
					if(score>ThresholdLevel/5&&CurrentColour==0)
					{
    					CurrentTarget=Color03;
						SetTargetColours(CurrentTarget.R,CurrentTarget.G,CurrentTarget.B);
						CurrentColour=1;
						
						
					}
					// ThresholdLevel/5*2 uses integer division first, so with a perfect score of
					// 3001 the cut is 600*2=1200, not 1200.4.
					if(score>ThresholdLevel/5*2&&CurrentColour==1)
					{
    					CurrentTarget=Color04;
						SetTargetColours(CurrentTarget.R,CurrentTarget.G,CurrentTarget.B);
						CurrentColour=2;
						
					}
					if(score>ThresholdLevel/5*3&&CurrentColour==2)
					{
    					CurrentTarget=Color05;
						SetTargetColours(CurrentTarget.R,CurrentTarget.G,CurrentTarget.B);
						CurrentColour=3;
						
					}
					if(score>ThresholdLevel/5*4&&CurrentColour==3)
					{
    					CurrentTarget=Color06;
						SetTargetColours(CurrentTarget.R,CurrentTarget.G,CurrentTarget.B);
						CurrentColour=4;
						
					}
					//once Max Score
					if (score>ThresholdLevel&&CurrentColour==4)
					{
						speed=1200;
						if(red==CurrentTarget.R&&green==CurrentTarget.G&&blue==CurrentTarget.B&&Glow)
						{
							if( red==Color07.R&&green==Color07.G&&blue==Color07.B)
							{
								CurrentTarget=Color08;
							}
						else{CurrentTarget=Color07;}
						}
						//this only applies if Glow=true, the Last stage is a shining DNA
						//Colour7 to Colour8 update
						SetTargetColours(CurrentTarget.R,CurrentTarget.G,CurrentTarget.B);
					}
	//color updates
				UpdateColours(TimeElapsed,speed);
						
						
		}
			
		public virtual void Draw(SpriteBatch blendBatch, SpriteBatch spriteBatch,Game1 Game1Instance)
		{	
			// The channels are cast to int because the Color(int,int,int) overload takes 0-255
			// values, where floats would be read as 0-1.
			blendBatch.Draw(Sprite,Game1Instance.Reposition(location),null,new Color((int)red,(int)green,(int)blue),0.0f,Vector2.Zero,Game1Instance.Rescale(0.8f),SpriteEffects.None,0f);
		}
		
			
	}
	
}
