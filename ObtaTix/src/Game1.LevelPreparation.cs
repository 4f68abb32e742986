/*
 * Sets up per-level game state from the matching LevelStats entry: time, bonus, penalty, round
 * counts, how the count of numbers grows across rounds, and each number's reverse flag. It then
 * resets the HUD, score and effect objects and picks the effect sprites for the level. An
 * ActiveLevel of -1 selects mode 7 and stops after the level effects are set up, while every other
 * level stays in mode 1 and runs the full reset. That reset hands off to PrepareObbenexRush or to
 * a per-world prepare method for worlds 0 to 5, returning at once, so only other world numbers
 * reach the inline table that picks source rectangles and atlas textures by level index. The
 * Sprite rect fields are static on Game1 and are not cleared here, so a slot a level leaves
 * unassigned keeps the rectangle from whatever set it last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Reads ActiveLevel, CurrentWorld, UnlockedTimeBonus, TimeAttack and TimeBonusPercentage,
        /// so those must already hold the chosen level before this runs. If no LevelStats entry
        /// matches, time, rounds and reverse flags keep their previous values, but the reset and
        /// sprite steps below still run.
        /// </summary>
        public void PrepareLevelAssets()
        {
            // Every entry is visited, not just the first match, so a duplicate Level/World pair
            // would be applied again and the last one would win.
            foreach (LevelStats levelstat in this.levelstats)
            {
                if (levelstat.Level == this.ActiveLevel && levelstat.World == this.CurrentWorld)
                {
                    // TimeRemaining is a static field, so its X is shared by all Game1 code as the
                    // level's starting time before any unlocked bonus is added.
                    Game1.TimeRemaining.X = levelstat.timeremaining;
                    bool isGodMode = FlagSettings.IsGodMode;
                    // Both bonus amounts are cleared first, so a level with no unlocked bonus, or
                    // a time-attack run, reports zero rather than the previous level's amount.
                    this.BaseTimeUnlockedBonusValue = 0f;
                    this.TimeBonusUnlockedBonusValue = 0f;
                    if (this.UnlockedTimeBonus > 0 && !this.TimeAttack)
                    {
                        // The bonus is (UnlockedTimeBonus × TimeBonusPercentage × 0.1) percent of
                        // the base time. For example, a base time of 60 with UnlockedTimeBonus 2
                        // and TimeBonusPercentage 10 gives 60 / 100 × (2 × 1) = 1.2, so the level
                        // starts with 61.2.
                        this.BaseTimeUnlockedBonusValue = Game1.TimeRemaining.X / 100f * ((float)this.UnlockedTimeBonus * (this.TimeBonusPercentage * 0.1f));
                        Game1.TimeRemaining.X = Game1.TimeRemaining.X + this.BaseTimeUnlockedBonusValue;
                    }
                    // TimeBonus is read fresh from the stats and is not carried over, so the
                    // unlocked increase below is applied once per preparation and does not build
                    // up across levels.
                    this.TimeBonus = levelstat.timebonus;
                    if (this.UnlockedTimeBonus > 0 && !this.TimeAttack)
                    {
                        // Uses the same percentage as the starting time. For example, a TimeBonus
                        // of 5 with UnlockedTimeBonus 2 and TimeBonusPercentage 10 gives 5 / 100 ×
                        // 2 = 0.1, so the bonus becomes 5.1.
                        this.TimeBonusUnlockedBonusValue = this.TimeBonus / 100f * ((float)this.UnlockedTimeBonus * (this.TimeBonusPercentage * 0.1f));
                        this.TimeBonus = this.TimeBonus + this.TimeBonusUnlockedBonusValue;
                    }
                    this.TimePenalty = levelstat.TimePenalty;
                    this.NumberOfRounds = levelstat.NumberOfRounds;
                    // The remaining-rounds counter starts at the full count, so play can count it
                    // down from NumberOfRounds.
                    this.NumberOfRoundsRemaining = levelstat.NumberOfRounds;
                    // The increase counter is cleared so the growth in the count of numbers starts
                    // again from zero for the new level.
                    this.NumberOfNumbersIncreaseCounter = 0f;
                    if (levelstat.NumberOfNumbersIncrease != levelstat.NumberOfNumbers)
                    {
                        // Spreads the growth over the gaps between rounds, not over the rounds
                        // themselves, so the last round reaches the target. For example, 4 numbers
                        // growing to 10 over 7 rounds gives (10 − 4) / (7 − 1) = 1 extra number
                        // per round.
                        this.NumberOfNumbersIncreaseperround = ((float)levelstat.NumberOfNumbersIncrease - (float)levelstat.NumberOfNumbers) / ((float)levelstat.NumberOfRounds - 1f);
                        // Stores the total growth as an integer, which is 6 in the example above,
                        // next to the fractional per-round step.
                        this.FinalNumberofNumbersIncrease = levelstat.NumberOfNumbersIncrease - levelstat.NumberOfNumbers;
                    }
                    else
                    {
                        // When the start and target counts match, both the total growth and the
                        // per-round step are zero, so the count of numbers stays fixed.
                        this.FinalNumberofNumbersIncrease = 0;
                        this.NumberOfNumbersIncreaseperround = 0f;
                    }
                    // Sets the reverse flag on every number object in the pool from the level's
                    // ReverseType.
                    foreach (NumberClass number in this.Numbers)
                    {
                        // ReverseType 0 turns reversal off and 1 turns it on for all numbers. Any
                        // value other than 0, 1 or 2 leaves each number's flag as it was.
                        if (levelstat.ReverseType == 0)
                        {
                            number.reverse = false;
                        }
                        if (levelstat.ReverseType == 1)
                        {
                            number.reverse = true;
                        }
                        if (levelstat.ReverseType == 2)
                        {
                            // Rnd.Next(0, 2) returns 0 or 1, so with ReverseType 2 each number is
                            // reversed on its own coin flip and the mix changes every time the
                            // level is prepared.
                            if (Game1.Rnd.Next(0, 2) == 0)
                            {
                                number.reverse = true;
                            }
                            else
                            {
                                number.reverse = false;
                            }
                        }
                    }
                }
                // Runs for every entry whether it matched or not, and depends only on ActiveLevel.
                // It is therefore only set when levelstats has at least one entry.
                if (this.ActiveLevel == -1)
                {
                    this.survivalmode = true;
                }
                else
                {
                    this.survivalmode = false;
                }
            }
            // Every level starts paused in mode 1 with a music start pending. Only the -1 branch
            // below changes the mode.
            this.gamepaused = true;
            this.mode = 1;
            this.musicstart = true;
            if (this.ActiveLevel == -1)
            {
                // Mode 7 makes the mode == 1 check below fail, so survival skips the score,
                // cascade and sprite resets as well as all world dispatch.
                this.mode = 7;
                if (this.CustomSountrackOLD)
                {
                    this.MusicActive = true;
                }
                // The content pipeline loads the "copy" asset into sprite slot 1. It is the only
                // texture in this method loaded by asset name rather than taken from the shared
                // atlases.
                this.LeveleffectsSprite01 = base.Content.Load<Texture2D>("copy");
            }
            // Runs for both modes and comes after the survival texture load, so each level effect
            // is set up with that slot already assigned.
            foreach (Leveleffects leveleffect in this.leveleffects)
            {
                leveleffect.SetUp();
            }
            // Because mode was just set to 1 and only ActiveLevel -1 changes it, this block runs
            // for every non-survival level.
            if (this.mode == 1)
            {
                this.SpecificNumbers = false;
                this.gamepaused = true;
                this.musicstart = true;
                this.invertmode = false;
                this.inverted = false;
                // Gameplay timers and chain state go back to their default values so nothing from
                // the previous level carries over.
                this.HintTimer = this.StaticHintTimer;
                this.reversing = false;
                this.ChainCounter = 0;
                this.ChainTimer = this.chainTimerDefault;
                this.levelscomplete = 0;
                // Marks that no level has been won or failed yet, and sets levelcomplete to true.
                this.LevelActiveWonOrFailed = Gamestates.NoLevelActive;
                this.levelcomplete = true;
                TimeRemainingScale = Game1.TimeRemaining;
                this.CurrentScore = 0f;
                // Timer fade-outs are turned off directly, while the other HUD objects below reset
                // themselves through Reset or SetUp.
                foreach (TimerFadeout timerfadeout in this.timerfadeout)
                {
                    timerfadeout.active = false;
                }
                foreach (LevelCompleteFontText levelcompletefonttext in this.levelcompletefonttext)
                {
                    levelcompletefonttext.Reset();
                }
                foreach (Cascade singlecascade in this.cascade)
                {
                    singlecascade.SetUp();
                }
                foreach (ChainIcons chainicon in this.chainicons)
                {
                    chainicon.SetUp();
                }
                foreach (DNAScore dnascore in this.dnascore)
                {
                    dnascore.SetUp();
                }
                foreach (DNAScore_Flash dnascoreflash in this.dnascoreflash)
                {
                    dnascoreflash.SetUp();
                }
                foreach (ScoreNumbers scorenumber in this.scorenumbers)
                {
                    scorenumber.SetUp();
                }
                // The cascade timer goes back to its static default, and the count of cascade
                // sound effects starts again from zero.
                this.CascadeTimer = this.CascdeTimerStatic;
                this.CascadeSFXCounter = 0;
                // Only world 5 turns invert mode on. Inverted always starts false either way, so
                // invert mode is armed but not yet applied.
                if (this.CurrentWorld == 5)
                {
                    this.invertmode = true;
                    this.inverted = false;
                }
                else
                {
                    this.invertmode = false;
                    this.inverted = false;
                }
                // The effects manager is unloaded before sprites are reassigned, so the new level
                // does not draw the previous level's effects.
                this.EffecstMngr.Unload();
                // All four texture slots default to the first atlas. Later code only needs to
                // switch a slot to EffectAtlus02 where a level uses a frame from that atlas.
                this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                this.LeveleffectsSprite04 = Game1.EffectAtlus01;
                // ObbenexRush takes precedence over the world number and returns before any world
                // prepare method runs.
                if (ObbenexRush)
                {
                    PrepareObbenexRush();
                    return;
                }
                // Each world branch returns at once, so the inline level table below is never
                // reached for worlds 0 to 5, and its entries only apply when CurrentWorld is
                // outside that range.
                if (this.CurrentWorld == 0)
                {
                    this.PrepareMicroOrganismAssets();
                    return;
                }
                if (this.CurrentWorld == 1)
                {
                    this.PrepareOceanAssets();
                    return;
                }
                if (this.CurrentWorld == 2)
                {
                    this.PrepareLandAssets();
                    return;
                }
                if (this.CurrentWorld == 3)
                {
                    this.PrepareComplexLifeAssets();
                    return;
                }
                if (this.CurrentWorld == 4)
                {
                    this.PrepareTimeTrialAssets();
                    return;
                }
                if (this.CurrentWorld == 5)
                {
                    // World 5 reaches its prepare method with invertmode already set to true by
                    // the check above.
                    this.PrepareUniverseAssets();
                    return;
                }
                else
                {
                    // These resets repeat the ones already done above in this mode, so the state
                    // is the same as on the world-specific paths before the level table runs.
                    this.HintTimer = this.StaticHintTimer;
                    this.reversing = false;
                    this.ChainCounter = 0;
                    this.ChainTimer = this.chainTimerDefault;
                    this.levelscomplete = 0;
                    this.LevelActiveWonOrFailed = Gamestates.NoLevelActive;
                    this.levelcomplete = true;
                    TimeRemainingScale = Game1.TimeRemaining;
                    this.CurrentScore = 0f;
                    foreach (TimerFadeout timerfadeoute in this.timerfadeout)
                    {
                        timerfadeoute.active = false;
                    }
                    foreach (LevelCompleteFontText levelcompletefontte in this.levelcompletefonttext)
                    {
                        levelcompletefontte.Reset();
                    }
                    foreach (Cascade singlecascade1 in this.cascade)
                    {
                        singlecascade1.SetUp();
                    }
                    foreach (ChainIcons chainicon1 in this.chainicons)
                    {
                        chainicon1.SetUp();
                    }
                    foreach (DNAScore dNAScore in this.dnascore)
                    {
                        dNAScore.SetUp();
                    }
                    foreach (DNAScore_Flash dNAScoreFlash in this.dnascoreflash)
                    {
                        dNAScoreFlash.SetUp();
                    }
                    foreach (ScoreNumbers scoreNumber in this.scorenumbers)
                    {
                        scoreNumber.SetUp();
                    }
                    this.CascadeTimer = this.CascdeTimerStatic;
                    this.CascadeSFXCounter = 0;
                    // Each level sets between one and four rect/texture pairs. QuarterCircle and
                    // effects_Chemicals are always paired with EffectAtlus02, and every other rect
                    // with EffectAtlus01, so the rectangle matches the atlas it is cut from.
                    if (this.ActiveLevel == 0)
                    {
                        // Level 0 uses a single effect slot, so slots 2 to 4 keep their atlas
                        // default and whatever static rectangle was set last.
                        Game1.Sprite01Rect = Game1.effects_white2x2;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 1)
                    {
                        Game1.Sprite01Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 2)
                    {
                        Game1.Sprite01Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 3)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromleft;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.whitepixel;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_Mysteron;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 4)
                    {
                        Game1.Sprite01Rect = Game1.effectsstarglow;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effectsstar;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_gradientfromleft;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                        Game1.Sprite04Rect = Game1.whitepixel;
                        this.LeveleffectsSprite04 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 5)
                    {
                        Game1.Sprite01Rect = Game1.effects_fibers;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 6)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 7)
                    {
                        Game1.Sprite01Rect = Game1.whitepixel;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                        // Slot 4 of level 7 is the only slot in this table that switches to the
                        // second atlas for a rect other than QuarterCircle.
                        Game1.Sprite04Rect = Game1.effects_Chemicals;
                        this.LeveleffectsSprite04 = Game1.EffectAtlus02;
                    }
                    if (this.ActiveLevel == 8)
                    {
                        Game1.Sprite01Rect = Game1.effects_white2x2;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 9)
                    {
                        Game1.Sprite01Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 10)
                    {
                        Game1.Sprite01Rect = Game1.effectsstar;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effectsstarglow;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                        Game1.Sprite04Rect = Game1.effects_gradientfromleft;
                        this.LeveleffectsSprite04 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 11)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_scales;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 12)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromleft;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.whitepixel;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_egg;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 13)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.whitepixel;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effectsstar;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 14)
                    {
                        // From level 14 on, the QuarterCircle frame can appear in slot 1 or slot
                        // 3, and its texture slot is switched to EffectAtlus02 each time.
                        Game1.Sprite01Rect = Game1.QuarterCircle;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus02;
                        Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 15)
                    {
                        Game1.Sprite01Rect = Game1.effects_white2x2;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 16)
                    {
                        Game1.Sprite01Rect = Game1.effects_white2x2;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 17)
                    {
                        Game1.Sprite01Rect = Game1.effects_white2x2;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_Mysteron;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.QuarterCircle;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus02;
                    }
                    if (this.ActiveLevel == 18)
                    {
                        // Level 18 sets only slot 2, so Sprite01Rect keeps the rectangle from
                        // whatever level last assigned it, although its texture is reset to
                        // EffectAtlus01.
                        Game1.Sprite02Rect = Game1.effects_white2x2;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 19)
                    {
                        // Level 19 puts the dust tiles rectangle in slot 1 and layers fibers and
                        // the small white square in slots 2 and 3.
                        Game1.Sprite01Rect = Game1.efects_dust_TilesRect;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_fibers;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_white2x2;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 20)
                    {
                        Game1.Sprite01Rect = Game1.effects_fibers;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effectsstar;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 21)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 22)
                    {
                        Game1.Sprite01Rect = Game1.effects_fibers;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 23)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.whitepixel;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.QuarterCircle;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus02;
                    }
                    if (this.ActiveLevel == 24)
                    {
                        Game1.Sprite01Rect = Game1.QuarterCircle;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus02;
                        Game1.Sprite02Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.effects_Platelet;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 25)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.whitepixel;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                    }
                    if (this.ActiveLevel == 26)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.whitepixel;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.QuarterCircle;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus02;
                    }
                    if (this.ActiveLevel == 27)
                    {
                        Game1.Sprite01Rect = Game1.effects_gradientfromtop;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_HintStar;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.QuarterCircle;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus02;
                    }
                    if (this.ActiveLevel == 28)
                    {
                        Game1.Sprite01Rect = Game1.effects_white2x2;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite02Rect = Game1.effects_Mysteron;
                        this.LeveleffectsSprite02 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.QuarterCircle;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus02;
                    }
                    if (this.ActiveLevel == 29)
                    {
                        // Level 29 sets slots 1 and 3 and skips slot 2, so Sprite02Rect keeps its
                        // previous value. A level index outside 0 to 29 assigns no rectangles at
                        // all and leaves only the EffectAtlus01 texture defaults.
                        Game1.Sprite01Rect = Game1.effects_ninja;
                        this.LeveleffectsSprite01 = Game1.EffectAtlus01;
                        Game1.Sprite03Rect = Game1.QuarterCircle;
                        this.LeveleffectsSprite03 = Game1.EffectAtlus02;
                    }

                }
            }
        }
    }
}
