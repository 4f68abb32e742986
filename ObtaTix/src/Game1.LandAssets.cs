/*
 * Chooses which effect images fill up to four numbered slots for the level held in ActiveLevel.
 * Each slot pairs a SpriteNNRect value with the LeveleffectsSpriteNN atlas it belongs to.
 * PrepareLandAssets only copies existing Game1 fields into these shared slot fields and loads
 * nothing itself, so EffectAtlus01, EffectAtlus02 and the effects_ region fields must already hold
 * their values when it runs.
 */
namespace ObtaTix
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using Vector3 = Microsoft.Xna.Framework.Vector3;

    public partial class Game1 : Game
    {
        /// <summary>
        /// Only one branch can match, because every test compares the same ActiveLevel value and no
        /// branch changes it. Mixing plain if with else if therefore never changes the outcome. Any
        /// slot the matching branch leaves out keeps whatever it held before the call, and so does
        /// every slot when ActiveLevel is outside 0 to 14.
        /// </summary>
        public void PrepareLandAssets()
        {

            // Level 0 fills all four slots, and slots 3 and 4 both get effects_gradientfromleft.
            if (ActiveLevel == 0)
            {
                Sprite01Rect = efects_dust_TilesRect;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_fibers;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromleft;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = effects_gradientfromleft;
                LeveleffectsSprite04 = EffectAtlus01;
            }

            // This else-if chain covers only levels 1 and 2. The level 0 test above stands on its
            // own.
            if (ActiveLevel == 1)
            {
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effectsstar;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromleft;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = whitepixel;
                LeveleffectsSprite04 = EffectAtlus01;
            }
            
            else if (ActiveLevel == 2)
            {
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_CrabClaw;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromleft;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = whitepixel;
                LeveleffectsSprite04 = EffectAtlus01;
            }

            // This test starts the chain that covers levels 3 through 8.
            if (ActiveLevel == 3)
            {
                Sprite01Rect = effects_Platelet;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_gradientfromright;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromleft;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = effects_gradientfrombottom;
                LeveleffectsSprite04 = EffectAtlus01;
            }

            else if (ActiveLevel == 4)
            {
                // Level 4 assigns only slots 1 to 3, so slot 4 keeps its earlier value. For
                // example, after a level 3 call it still holds effects_gradientfrombottom.
                Sprite01Rect = effects_gradientfromleft;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = whitepixel;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_egg;
                LeveleffectsSprite03 = EffectAtlus01;
            }

            else if (ActiveLevel == 5)
            {
                // Level 5 also leaves slot 4 untouched.
                Sprite01Rect = effects_gradientfromtop;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = whitepixel;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effectsstar;
                LeveleffectsSprite03 = EffectAtlus01;
            }
            else if (ActiveLevel == 6)
            {
                // Level 6 sets only slots 1 and 2, so slots 3 and 4 carry over.
                Sprite01Rect = effects_white2x2;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_Platelet;
                LeveleffectsSprite02 = EffectAtlus01;
            }

            else if (ActiveLevel == 7)
            {
                // Level 7 skips slot 2, so that slot keeps whatever the previous call put there.
                Sprite01Rect = effects_egg;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromleft;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = effects_gradientfrombottom;
                LeveleffectsSprite04 = EffectAtlus01;
            }
            else if (ActiveLevel == 8)
            {
                // Level 8 changes slot 2 alone.
                Sprite02Rect = effects_white2x2;
                LeveleffectsSprite02 = EffectAtlus01;
            }

            if (ActiveLevel == 9)
            {
                Sprite01Rect = effects_white2x2;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_Mysteron;
                LeveleffectsSprite02 = EffectAtlus01;
                // This is the only assignment here that pairs a slot with EffectAtlus02 instead of
                // EffectAtlus01, so the QuarterCircle region goes with that second atlas.
                Sprite03Rect = QuarterCircle;
                LeveleffectsSprite03 = EffectAtlus02;
            }

            if (ActiveLevel == 10)
            {
                Sprite01Rect = effectsstar;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_gradientfromright;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromtop;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = effects_gradientfromleft;
                LeveleffectsSprite04 = EffectAtlus01;
            }

            if (ActiveLevel == 11)
            {
                // Level 11 fills all four slots, as levels 0, 3 and 10 do.
                Sprite01Rect = effects_catface;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effectsstarglow;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite03Rect = effects_gradientfromtop;
                LeveleffectsSprite03 = EffectAtlus01;
                Sprite04Rect = effects_gradientfromleft;
                LeveleffectsSprite04 = EffectAtlus01;
            }

            if (ActiveLevel == 12)
            {
                // Level 12 sets slots 1, 2 and 4 and leaves slot 3 unchanged.
                Sprite01Rect = effects_fibers;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_white2x2;
                LeveleffectsSprite02 = EffectAtlus01;
                Sprite04Rect = effects_gradientfromright;
                LeveleffectsSprite04 = EffectAtlus01;
            }

            if (ActiveLevel == 13)
            {
                // Level 13 sets slots 1 and 2 only.
                Sprite01Rect = effects_white2x2;
                LeveleffectsSprite01 = EffectAtlus01;
                Sprite02Rect = effects_gradientfromtop;
                LeveleffectsSprite02 = EffectAtlus01;
            }

            if (ActiveLevel == 14)
            {
                // Level 14 is the highest level handled, and it changes only slot 1.
                Sprite01Rect = effects_white2x2;
                LeveleffectsSprite01 = EffectAtlus01;
            }

        }



    }
}
