#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#if SWITCH
using Nintendo.Switch;
#endif
#endregion

namespace ObtaTix
{
	public partial class Game1 : Microsoft.Xna.Framework.Game
	{
		private void DrawSpringSplash() 
		{
			if (FlagSettings.PlatformIsSwitch)
			{
				pointSpriteBatch.Draw(SplashTileSet, Reposition(new Vector2(705, 430)), new Rectangle(0, 192, 256, 64), new Color(120, 120, 120) * 0.5f, 0, new Vector2(128, 32), VectorScaleUniform(new Vector2(0.5f, Yscale/2)), 0, 0);
            }
			else 
			{	
				pointSpriteBatch.Draw(SplashTileSet, Reposition(new Vector2(400, 240)), new Rectangle(0, 192, 256, 64), new Color(120, 120, 120) * 0.5f, 0, new Vector2(128, 32), VectorScaleUniform(new Vector2(1, Yscale)), 0, 0);
			}
			if (!SFXPlayed) {
				pointSpriteBatch.Draw(SplashTileSet, Reposition(new Vector2(32, 32)), new Rectangle(32, 0, 64, 64), new Color(120, 120, 120) * 0.2f, 0, new Vector2(0, 0), VectorScaleUniform(new Vector2(0.5f, 0.5f)), 0, 0);
			}
			spritebatch.Draw(SplashTileSet, Reposition(XOffset), new Rectangle(224, 0, 32, 64), Color.White, 0, new Vector2(0, 32), Reposition(new Vector2(12,2)), 0, 0);
			spritebatch.Draw(SplashTileSet, Reposition(new Vector2(XOffset.X+100, XOffset.Y)), new Rectangle(100, 0, 156, 64), Color.White, 0, new Vector2(256, 32), Reposition(new Vector2(1 , 2)), 0, 0);
            float Uscale = 1;
            if (ScreenResolution.X > 1024) { Uscale = 2; }
			for (int i = 0; i < ScreenResolution.X; i += 512* (int)Uscale)
			{
				for (int j = 0; j < ScreenResolution.Y; j += 512* (int)Uscale) 
				{
					PointBlendBatch.Draw(SplashOverlay, new Vector2(i, j), null, Color.White * 0.6f, 0, new Vector2(0, 0), Uscale, 0, 0);
				}
            }
		}
		void ScreenBahaviour(float DeltaTime, float MaxScreenTime)
		{
			SplashTimer += DeltaTime;
		}
		public void PrepareTimeTrialAssets()
		{
			if (ActiveLevel < 6) 
			{
				Sprite01Rect = effects_gradientfromtop;
				LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = QuarterCircle;
				LeveleffectsSprite02 = EffectAtlus02;
			}
			else 
			{
				Sprite01Rect = effects_spacelifmant;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_spacelift;
				LeveleffectsSprite02 = EffectAtlus02;
			}
		}
        public void SetUpTimeTrialEffects()
        {
			int n = 0;
			Rnd.Next(0, 6);
			foreach (Leveleffects l in leveleffects)
			{
				l.UniformRescale = true;
				l.drawtorectangle = false;
				l.colourspeed = 10;
                l.Sprite = LeveleffectsSprite02;
				l.DrawRect = Sprite02Rect;
				l.DrawToRect = true;
				l.drawtorectangle = true;
				l.SetAllColours(0, 0, 0, 105, 209, 0);
				l.location.Y = Rnd.Next(0, 480);
				l.location.X = Rnd.Next(0, 800);
				l.colourspeed = 15;
				l.bounce = true;
				int rndscale = Rnd.Next(10, 120);
				l.scale = new Vector2(rndscale * 0.001f, rndscale * 0.001f);
				int x = Rnd.Next(5, 10);
				int y = Rnd.Next(5, 10);
				if (Rnd.Next(0, 2) == 0) { y *= -1; }
				if (Rnd.Next(0, 2) == 0) { x *= -1; }
				l.DirVector = new Vector2(x, y);
				l.roundnumberwhenactive = 0;
				l.active = true;
				l.rotation = true;
				l.RotationSpeed = Rnd.Next(15, 35);
				l.origin = new Vector2(Sprite02Rect.Width * 0.5f, Sprite02Rect.Height * 0.5f);

				if (ActiveLevel == 6)
				{
					l.drawtorectangle = true;
					if (n == 0)
					{
						l.drawtorectangle = false;
						l.DrawRect = new Rectangle(0, 64, 256, 192);
						l.SetAllColours(255, 255, 255, 255, 255, 255);
						l.tiled = false;
						l.Sprite = LeveleffectsSprite02;
						l.DrawRect = Sprite02Rect;
						l.DrawToRect = true;
						l.drawtorectangle = true;
						l.UniformRescale = false;
						l.rotation = false;
						l.DirVector = new Vector2(0, 0);
						l.scalecycle = false;
						l.origin = new Vector2(128, 96);
						l.point = true;
						l.scale = new Vector2(3.125f, 2.5f);
						l.location = new Vector2(0, 0);

					}
					else 
					{
						l.active = false;
						l.Sprite = LeveleffectsSprite01;
						l.DrawRect = Sprite01Rect;
						l.DrawToRect = true;
						l.drawtorectangle = true;
						l.rotation = false;
						l.point = true;
						l.DirVector = new Vector2(0, Rnd.Next(10, 50));
						l.DrawRect = new Rectangle(853 + (16 * (Rnd.Next(0, 6))), 118, 16, 16);
						l.SetAllColours(0, 0, 0, Rnd.Next(30, 100), Rnd.Next(30, 100), Rnd.Next(30, 100));
						l.colourspeed = 20;
						l.bounce = false;
						l.scale = new Vector2(3, 3);
						l.origin = new Vector2(0, 0);
						l.roundnumberwhenactive = n/ 5;
                    }
                }
				
				n++;
			}
			if (ActiveLevel < 6)
			{
				int temp = ActiveLevel;
				if (temp > 5) { temp = 666; } // higher levels are not coloured
				if (temp == 3) { temp = 6; } // effect sprites of correct level
				SetWorldColours(temp);
			}
		}

		public void PrepareUniverseAssets()
		{
			if (ActiveLevel == 0)
			{
				Sprite01Rect = effects_gradientfromright;
				LeveleffectsSprite01 = EffectAtlus03;
			}
			else if (ActiveLevel == 1)
			{
				Sprite01Rect = effects_gradientfromright;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = whitepixel;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite03Rect = effects_egg;
				LeveleffectsSprite03 = EffectAtlus01;
				Sprite03Rect = effects_gradientfromright;
				LeveleffectsSprite03 = EffectAtlus03;
			}
			else if (ActiveLevel == 2)
			{
				Sprite01Rect = effects_gradientfromtop;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_HintStar;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite03Rect = effects_gradientfromright;
				LeveleffectsSprite03 = EffectAtlus03;
			}
			else if (ActiveLevel == 3)
			{
				Sprite01Rect = effects_gradientfrombottom;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = Cells;
				LeveleffectsSprite02 = NumericTileSheet;
				Sprite03Rect = effects_gradientfromright;
				LeveleffectsSprite03 = EffectAtlus03;
			}
			else if (ActiveLevel == 4)
			{
				Sprite01Rect = effects_gradientfromtop;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_HintStar;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite03Rect = effects_gradientfromright;
				LeveleffectsSprite03 = EffectAtlus03;
			}
            else if (ActiveLevel == 5)
            {
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite01Rect = Effects_Saturn;
                LeveleffectsSprite01 = EffectAtlus05;
            }
            else if (ActiveLevel == 6)
			{
				Sprite01Rect = effects_gradientfromtop;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_HintStar;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite03Rect = Effects_QuarterCircle;
				LeveleffectsSprite03 = EffectAtlus03;
			}
			else if (ActiveLevel == 7)
			{
				Sprite01Rect = Effects_Galaxy;
				LeveleffectsSprite01 = EffectAtlus06;
			}
			else if (ActiveLevel == 8)
			{
				Sprite01Rect = Effects_Galaxy;
				LeveleffectsSprite01 = EffectAtlus06;
				Sprite02Rect = effects_gradientfromtop;
				LeveleffectsSprite02 = EffectAtlus01;
			}
			if (ActiveLevel == 9)
			{
				Sprite01Rect = Effects_Saturn;
                LeveleffectsSprite01 = EffectAtlus05;
            }
        }
	}
}
