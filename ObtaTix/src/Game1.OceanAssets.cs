/*
 * Picks, from ActiveLevel, which rectangle and which sheet each of up to four numbered effect
 * slots uses, by assigning the Sprite0NRect and LeveleffectsSprite0N field pairs. Only the slots
 * written in a level's branch change; the others keep whatever an earlier call or other code left
 * in them, so ActiveLevel must be set before this runs.
 */
using Microsoft.Xna.Framework;

namespace ObtaTix
{
	public partial class Game1 : Game
	{
		/// <summary>
		/// Any ActiveLevel outside 0 to 14 matches no branch and leaves all eight fields unchanged.
		/// </summary>
		public void PrepareOceanAssets()
		{
			if (ActiveLevel == 0)
			{
				Sprite01Rect = effects_gradientfromleft;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_Mysteron;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite03Rect = Effects_Sprinkles;
				// Slot 3 here is paired with NumericTileSheet rather than EffectAtlus01, as Cells
				// is in levels 1 and 2.
				LeveleffectsSprite03 = NumericTileSheet;
				Sprite04Rect = effects_gradientfromtop;
				LeveleffectsSprite04 = EffectAtlus01;
			}
			else if (ActiveLevel == 1)
			{
				// Level 1 writes only slots 1 and 2, so slots 3 and 4 still hold earlier values,
				// for example level 0's if that branch ran last.
				Sprite01Rect = effects_gradientfromright;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = Cells;
				LeveleffectsSprite02 = NumericTileSheet;
			}
			else if (ActiveLevel == 2)
			{
				Sprite01Rect = effects_gradientfromleft;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_Platelet;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite03Rect = Cells;
				LeveleffectsSprite03 = NumericTileSheet;
				Sprite04Rect = effects_gradientfromtop;
				LeveleffectsSprite04 = EffectAtlus01;
			}
			else if (ActiveLevel == 3)
			{
				Sprite01Rect = effects_gradientfromtop;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = whitepixel;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite03Rect = effects_Mysteron;
				LeveleffectsSprite03 = EffectAtlus01;
			}
			else if (ActiveLevel == 4)
			{
				Sprite01Rect = effects_gradientfromleft;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_Platelet;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite03Rect = effects_gradientfromtop;
				LeveleffectsSprite03 = EffectAtlus01;
				Sprite04Rect = effects_gradientfrombottom;
				LeveleffectsSprite04 = EffectAtlus01;
			}
			else if (ActiveLevel == 5)
			{
				// Level 5 sets slot 1 only, leaving slots 2 to 4 as they were.
				Sprite01Rect = effects_white2x2;
				LeveleffectsSprite01 = EffectAtlus01;
			}
			else if (ActiveLevel == 6)
			{
				Sprite01Rect = effects_gradientfromleft;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_catface;
				LeveleffectsSprite02 = EffectAtlus01;
			}
			else if (ActiveLevel == 7)
			{
				Sprite01Rect = effects_gradientfromtop;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_DogFace;
				LeveleffectsSprite02 = EffectAtlus01;
			}
			else if (ActiveLevel == 8)
			{
				Sprite01Rect = Effects_AlgaeCell;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_gradientfromleft;
				LeveleffectsSprite02 = EffectAtlus01;
			}
			else if (ActiveLevel == 9)
			{
				Sprite01Rect = Effects_AlgaeCell;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_gradientfromtop;
				LeveleffectsSprite02 = EffectAtlus01;
			}
			else if (ActiveLevel == 10)
			{
				Sprite01Rect = effects_gradientfromleft;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_gradientfromright;
				LeveleffectsSprite02 = EffectAtlus01;
				// Slot 3 is skipped here, so level 10 does not reset it; levels 11 and 14 skip it
				// too.
				Sprite04Rect = effects_gradientfromtop;
				LeveleffectsSprite04 = EffectAtlus01;
			}
			else if (ActiveLevel == 11)
			{
				// Slot 1 is paired with EffectAtlus02 here, and Effects_Douglas in levels 12 and
				// 13 with EffectAtlus04.
				Sprite01Rect = effects_Shark;
				LeveleffectsSprite01 = EffectAtlus02;
				Sprite04Rect = effects_gradientfromtop;
				LeveleffectsSprite04 = EffectAtlus01;
			}
			else if (ActiveLevel == 12)
			{
				Sprite01Rect = Effects_Douglas;
				LeveleffectsSprite01 = EffectAtlus04;
				Sprite02Rect = effects_gradientfromleft;
				LeveleffectsSprite02 = EffectAtlus01;
			}
			else if (ActiveLevel == 13)
			{
				Sprite01Rect = Effects_Douglas;
				LeveleffectsSprite01 = EffectAtlus04;
				Sprite02Rect = effects_Shark;
				LeveleffectsSprite02 = EffectAtlus02;
			}
			else if (ActiveLevel == 14)
			{
				// Level 14 repeats level 2's slots 1, 2 and 4 but leaves slot 3 untouched.
				Sprite01Rect = effects_gradientfromleft;
				LeveleffectsSprite01 = EffectAtlus01;
				Sprite02Rect = effects_Platelet;
				LeveleffectsSprite02 = EffectAtlus01;
				Sprite04Rect = effects_gradientfromtop;
				LeveleffectsSprite04 = EffectAtlus01;
			}
		}
	}
}
