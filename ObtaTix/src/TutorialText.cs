/*
 * Types tutorial messages onto the screen one letter at a time and blinks an underscore cursor
 * when a line is done. The constructor picks up to three uppercased lines by index and ties them
 * to a level and world pair. UpdateTutorial and Draw act only while the game's current level and
 * world match that pair, and a level of -10 sends the tutorial to a separate intro sequence. SetUp
 * resets the typing state before a showing, UpdateTutorial advances it by elapsed time, and
 * AutoComplete fills every line at once. Draw shows either the typed text or, when Japanese is
 * active, slices of a prepared texture, and all of these share the CurrentMessage builders,
 * lettercount, activeline and the cursor flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using ObtaTix.Engine;
using ObtaTix.Engine.Localization;

namespace ObtaTix
{
    /// <summary>
    /// The red, green and blue fields, the active flag and SetAllColours come from ColoursClass,
    /// and every line of text is drawn in that one colour.
    /// </summary>
    class TutorialText:ColoursClass
    {
        /// <summary>
        /// Full uppercased text of the first line. FullMessage2 and FullMessage3 hold the second
        /// and third lines and stay null when a tutorial has fewer lines.
        /// </summary>
        String FullMessage;
        /// <summary>
        /// Countdown in seconds to the next typing or cursor step. It starts at zero, so the first
        /// update steps at once, and it is reloaded with 0.05 s for a letter or 0.25 s for a cursor
        /// blink.
        /// </summary>
        float TimeToNextLetter;
        String FullMessage2;
        String FullMessage3;
        float StaticTimeToNextLetter;
        Vector2 location;
        /// <summary>
        /// Level this tutorial belongs to. Together with WorldAssociation it must equal the game's
        /// current level and world before updates and drawing do anything, and -10 marks the intro
        /// sequence.
        /// </summary>
        public int LevelAssocaition;
        /// <summary>
        /// Index of the next character to copy from the line being typed. It is reset to 0 when a
        /// line finishes, so the next line starts from its first character.
        /// </summary>
        public int lettercount;
        /// <summary>
        /// Whether the underscore is showing in the current blink phase.
        /// </summary>
        public bool cursor;
        /// <summary>
        /// Text typed so far on each line, which is what drawing uses. The append guards compare
        /// lettercount with their length, so no character is added twice.
        /// </summary>
        StringBuilder CurrentMessage;
        StringBuilder CurrentMessage2;
        StringBuilder CurrentMessage3;
        public int activeline;
        /// <summary>
        /// Set only for the intro tutorial, and it is what lets the intro go on past its first
        /// line.
        /// </summary>
        public bool twolines;
        /// <summary>
        /// Number of lines, 1 to 3. UpdateMessage moves to the next line only while the number of
        /// the finished line is below this value.
        /// </summary>
        public int Lines;
        static float DefaultTextScale = 1.4f;
        /// <summary>
        /// Pause between intro lines. It is set when a line finishes and is counted down only by
        /// the intro flow.
        /// </summary>
        float introtimer;
        /// <summary>
        /// Seconds spent in the normal typing flow, added on every UpdateMessage call whether or
        /// not a step is due.
        /// </summary>
        public float ActiveTime;
        double location2;
        double location3;
        public int WorldAssociation;
        /// <summary>
        /// True once the current line is complete. From then on, letter typing stops and each step
        /// blinks the cursor instead.
        /// </summary>
        public bool Cursormode;
        /// <summary>
        /// Counts cursor blink steps since the line completed. It is reset in SetUp and whenever a
        /// line finishes.
        /// </summary>
        public float CursorTimeOut;

        /// <summary>
        /// Pieces of the chosen tutorial string after it is split at tildes, and each piece becomes
        /// one line.
        /// </summary>
        List<string> tutStrings;

        /// <summary>
        /// Only the string that goes with Index is used. Indices 1, 2, 4 and 5 read two
        /// tilde-separated pieces and 7 to 10 read three, and the list indexer throws if there are
        /// fewer. An Index outside 1 to 10 leaves FullMessage null and Lines at 1. Indices 5, 7, 9
        /// and 10 all read Tuts09 and differ only in line count and associations.
        /// </summary>
        public TutorialText(int Index, SpriteFont Intellivision,
            string Tuts01, string Tuts03, string Tuts05, string Tuts06, string Tuts09, string Tuts11,
            string Introstring01, string Introstring02, string Introstring03,Game1 Game1Instance)
        {
            Lines = 1;
            active = true;
            twolines = false;
            activeline = 0;
            cursor = false;
            StaticTimeToNextLetter = 0.05f;

            SetAllColours(255, 255, 255, 255, 255, 255);

            if (Index == 1)
            {
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts01);
                FullMessage = tutStrings[0];
                FullMessage2 = tutStrings[1];
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                LevelAssocaition = 0;
                WorldAssociation = 0;
                // In Obbenex Rush the associations are overridden. 100000 is a level/world pair
                // the level checks here compare against.
                if (Game1.ObbenexRush)
                {
                    LevelAssocaition = 100000;
                    WorldAssociation = 100000;
                }
                Lines = 2;
            }
            else if (Index == 2)
            {
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts03);
                FullMessage = tutStrings[0];
                FullMessage2 = tutStrings[1];
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                LevelAssocaition = 0;
                WorldAssociation = 2;
                if (Game1.ObbenexRush)
                {
                    LevelAssocaition = 0;
                    WorldAssociation = 0;
                    // Line 2 is blanked in Obbenex Rush while Lines stays 2, so the second line
                    // types out nothing and moves straight to the cursor.
                    FullMessage2 = "";
                }
                Lines = 2;
            }
            else if (Index == 3)
            {
                // Index 3 has a single line, so FullMessage2 and the second builder stay null
                // until SetUp creates the builders.
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts05);
                FullMessage = tutStrings[0];
                CurrentMessage = new StringBuilder("");
                FullMessage = FullMessage.ToUpper();
                Lines = 1;
                LevelAssocaition = 0;
                WorldAssociation = 1;
                if (Game1.ObbenexRush)
                {
                    LevelAssocaition = 1;
                    WorldAssociation = 0;
                }
            }
            else if (Index == 4)
            {
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts06);
                FullMessage = tutStrings[0];
                FullMessage2 = tutStrings[1];
                Lines = 2;
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                LevelAssocaition = 0;
                WorldAssociation = 3;
                if (Game1.ObbenexRush)
                {
                    LevelAssocaition = 2;
                    WorldAssociation = 0;
                }
            }
            else if (Index == 5)
            {
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts09);
                FullMessage = tutStrings[0];
                FullMessage2 = tutStrings[1];
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                Lines = 2;                
                // Unlike indices 1 to 4, Index 5 has no Obbenex Rush override.
                LevelAssocaition = 5;
                WorldAssociation = 50;
            }
            else if (Index == 7)
            {
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts09);
                FullMessage = tutStrings[0];
                FullMessage2 = tutStrings[1];
                FullMessage3 = tutStrings[2];
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                CurrentMessage3 = new StringBuilder("");
                Lines = 3;
                // This world 1, level 6 pair, together with world 2 level 4 for Index 9 and world
                // 3 level 3 for Index 10, is what Draw's Japanese path tests for its shared image
                // strip.
                WorldAssociation = 1;
                LevelAssocaition = 6;
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                FullMessage3 = FullMessage3.ToUpper();
            }
            else if (Index == 8)
            {
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts11);
                FullMessage = tutStrings[0];
                FullMessage2 = tutStrings[1];
                FullMessage3 = tutStrings[2];
                Lines = 3;
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                CurrentMessage3 = new StringBuilder("");
                LevelAssocaition = 0;
                WorldAssociation = 5;
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                FullMessage3 = FullMessage3.ToUpper();
            }
            else if (Index == 9)
            {
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts09);
                FullMessage = tutStrings[0];
                FullMessage2 = tutStrings[1];
                FullMessage3 = tutStrings[2];
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                CurrentMessage3 = new StringBuilder("");
                Lines = 3;
                WorldAssociation = 2;
                LevelAssocaition = 4;
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                FullMessage3 = FullMessage3.ToUpper();
            }
            else if (Index == 10)
            {
                tutStrings = BreakTextByTilde.getStringBrokeByTilde(Tuts09);
                FullMessage = tutStrings[0];
                FullMessage2 = tutStrings[1];
                FullMessage3 = tutStrings[2];
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                CurrentMessage3 = new StringBuilder("");
                Lines = 3;
                WorldAssociation = 3;
                LevelAssocaition = 3;
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                FullMessage3 = FullMessage3.ToUpper();
            }
            else if (Index == 6)
            {
                // The intro takes its three lines as given, with no tilde splitting.
                // WorldAssociation keeps its default of 0, which the -10 checks in UpdateTutorial
                // and Draw ignore.
                twolines = true;
                FullMessage = Introstring01;
                FullMessage2 = Introstring02;
                FullMessage3 = Introstring03;
                FullMessage = FullMessage.ToUpper();
                FullMessage2 = FullMessage2.ToUpper();
                FullMessage3 = FullMessage3.ToUpper();
                CurrentMessage = new StringBuilder("");
                CurrentMessage2 = new StringBuilder("");
                CurrentMessage3 = new StringBuilder("");
                LevelAssocaition = -10;
                cursor = false;
                lettercount = 0;
                // Measures the intro's first line and scales its width for the current resolution.
                location = Intellivision.MeasureString(FullMessage);
                location.X=location.X*Game1Instance.Rescale(DefaultTextScale);//Adjust for resolution change
                Lines = 3;
            }
            // Widths are measured only for lines that were set, and both use the resolution
            // rescale. SetUp later recomputes them with the plain text scale.
            if (Lines > 1)
            {
                if (FullMessage2 != null)
                {
                    Vector2 value3 = Intellivision.MeasureString(FullMessage2);
                    location2 = value3.X * Game1Instance.Rescale(DefaultTextScale);
                }
            }
            if (Lines > 2)
            {
                if (FullMessage3 != null)
                {
                    Vector2 value3 = Intellivision.MeasureString(FullMessage3);
                    location3 = value3.X * Game1Instance.Rescale(DefaultTextScale);
                }
            }


        }
        public virtual void SetUp(SpriteFont Intellivision)
        {
            SetAllColours(255, 255, 255, 255, 255, 255);
            cursor = false;
            Cursormode = false;
            CursorTimeOut = 0.0f;
            lettercount = 0;
            ActiveTime = 0.0f;
            CurrentMessage = new StringBuilder("");
            CurrentMessage2 = new StringBuilder("");
            CurrentMessage3 = new StringBuilder("");
            if (Lines > 1)
            {
                Vector2 value3 = Intellivision.MeasureString(FullMessage2);
                location2 = value3.X * DefaultTextScale;
            }
            if (Lines > 2)
            {
                Vector2 value3 = Intellivision.MeasureString(FullMessage3);
                location3 = value3.X * DefaultTextScale;
            }
            location = Intellivision.MeasureString(FullMessage);
            location.X = location.X * DefaultTextScale;
            activeline = 0;
        }
        /// <summary>
        /// Fills in the rest of every line at once, but only when the tutorial belongs to the given
        /// level and world. Afterwards activeline points at the last line and lettercount equals
        /// that line's length, so UpdateMessage's length check adds no more letters. For a one-line
        /// tutorial, lettercount and activeline are both left at 0.
        /// </summary>
        public void AutoComplete(int CurrentLevel, int CurrentWorld)
        {
            if(LevelAssocaition==CurrentLevel&&WorldAssociation==CurrentWorld)
            {
                lettercount = 0;
                // Characters are appended only from the builder's current length onward. For
                // example, with FullMessage HELLO and HE already typed, positions 0 and 1 are
                // skipped and positions 2 to 4 append LLO.
                while (lettercount < FullMessage.Length)
                {
                    if (lettercount >= CurrentMessage.Length)
                    {
                        CurrentMessage.Append(FullMessage[lettercount]);
                    }
                    lettercount++;
                }
                lettercount = 0;
                if (Lines > 1)
                {
                    while (lettercount < FullMessage2.Length)
                    {
                        if (lettercount >= CurrentMessage2.Length)
                        {
                            CurrentMessage2.Append(FullMessage2[lettercount]);
                        }
                        lettercount++;
                    }
                    // Makes the second line current, which is what lets DrawTutorialCorrectly show
                    // it.
                    activeline = 1;
                }
                if (Lines > 2)
                {
                    lettercount = 0;
                    while (lettercount < FullMessage3.Length)
                    {
                        if (lettercount >= CurrentMessage3.Length)
                        {
                            CurrentMessage3.Append(FullMessage3[lettercount]);
                        }
                        lettercount++;
                    }
                    activeline = 2;
                }
            }
        }
        /// <summary>
        /// Advances one line of the normal flow by one step each time the countdown passes zero, so
        /// each call adds at most one letter however long the frame was. The caller passes the
        /// line's 1-based number so the cursor phase can tell whether another line follows. The
        /// builder passed by ref is only appended to, never replaced.
        /// </summary>
        void UpdateMessage(float timeelapsed, SoundEffect SFXClick, float SFXVolume,string ThisFullMessage, ref StringBuilder ThisCurrentMessage,int thislinenumber,Game1 Game1Instance,bool JapaneseActive,int ActiveLevel)
        {
            // Any time left below zero is discarded when the countdown is reloaded, so a long
            // frame does not type extra letters.
            TimeToNextLetter -= timeelapsed;
            ActiveTime += timeelapsed;
            if (TimeToNextLetter < 0)
            {
                TimeToNextLetter = StaticTimeToNextLetter;
                if (!Cursormode)
                {
                    // The second check stops a line that AutoComplete already filled from getting
                    // a duplicate letter.
                    if (ThisFullMessage.Length > lettercount && lettercount >= ThisCurrentMessage.Length)
                    {
                        // The click plays for each letter except when Japanese is active on a
                        // level of 0 or above.
                        if (!JapaneseActive || ActiveLevel < 0)
                        {
                            Game1Instance.PlaySoundEffect(SFXClick, 1.0f, 0.0f);
                        }
                        ThisCurrentMessage.Append(ThisFullMessage[lettercount]);
                        lettercount++;
                        // Finishing the line switches to cursor mode and resets lettercount for
                        // the next line.
                        if (ThisFullMessage.Length == lettercount)
                        {
                            introtimer = 0.2f;
                            lettercount = 0;
                            Cursormode = true;
                            CursorTimeOut = 0.0f;
                        }
                    }
                }
                else
                {
                    // Each cursor step flips the underscore and then waits five letter times, 0.25
                    // s, before the next step.
                    if (cursor == false)
                    {
                        TimeToNextLetter = StaticTimeToNextLetter * 5;
                        cursor = true;
                    }
                    else if (cursor == true)
                    {
                        cursor = false;
                        TimeToNextLetter = StaticTimeToNextLetter * 5;
                    }
                    CursorTimeOut += 1;
                    if (thislinenumber < Lines)
                    {
                        activeline += 1;
                        cursor = false;
                        Cursormode = false;
                    }
                }
            }
        }
        /// <summary>
        /// Runs every frame for each tutorial, but only one whose associations match the current
        /// level and world does anything. A matching level of -10 goes to the intro flow, and
        /// otherwise activeline picks which line UpdateMessage types.
        /// </summary>
        virtual public void UpdateTutorial(int ActiveLevel, float timeelapsed, SoundEffect SFXClick, bool retract, float SFXVolume, int CurrentWorld,Game1 Game1Instance,bool JapaneseActive)
        {
            if (ActiveLevel == LevelAssocaition && ActiveLevel == -10)
            {
                UpdateIntroTutorial(ActiveLevel, timeelapsed, SFXClick, retract, SFXVolume, CurrentWorld, Game1Instance);
            }
            else if (ActiveLevel == LevelAssocaition && CurrentWorld == WorldAssociation || ActiveLevel == LevelAssocaition && ActiveLevel == -10)
            {
                // Because && binds tighter than ||, the test above means a level and world match,
                // or a level match at -10, and the -10 case is already taken by the first branch.
                if (activeline == 0)
                {
                    UpdateMessage(timeelapsed, SFXClick, SFXVolume, FullMessage,ref CurrentMessage,1,Game1Instance,JapaneseActive,ActiveLevel);
                }
                else if (activeline == 1&&Lines>0)
                {
                    UpdateMessage(timeelapsed, SFXClick, SFXVolume, FullMessage2, ref CurrentMessage2,2, Game1Instance, JapaneseActive, ActiveLevel);
                }
                else if (activeline == 2&&Lines>1)
                {
                    UpdateMessage(timeelapsed, SFXClick, SFXVolume, FullMessage3, ref CurrentMessage3,3, Game1Instance, JapaneseActive, ActiveLevel);
                }
            }
        }
        virtual public void UpdateIntroTutorial(int ActiveLevel, float timeelapsed, SoundEffect SFXClick,bool retract, float SFXVolume, int CurrentWorld,Game1 Game1Instance)
        {
            if (ActiveLevel == LevelAssocaition && CurrentWorld == WorldAssociation || ActiveLevel == LevelAssocaition && ActiveLevel == -10)
            {
                TimeToNextLetter -= timeelapsed;
                if (TimeToNextLetter < 0)
                {
                    if (!retract)
                    {
                        Game1Instance.PlaySoundEffect(SFXClick, 1.0f, 0.0f);
                    }
                    TimeToNextLetter = StaticTimeToNextLetter;
                   
                    if (FullMessage.Length > lettercount && lettercount >= CurrentMessage.Length && activeline==0)
                    {
                        CurrentMessage.Append(FullMessage[lettercount]);
                        lettercount+=1;
                    
                        if (FullMessage.Length == lettercount)
                        {
                            introtimer = 0.2f;
                            activeline = 1;
                            lettercount = 0;
                        }
                    }

                    //cursor logic
                    if (cursor == false)
                    {
                        // The cursor blinks only in the pause states. In the typing states it is
                        // left as it is, and every move into a typing state clears it.
                        if (activeline == 1 || activeline == 3 || activeline == 5)
                        {
                            TimeToNextLetter = StaticTimeToNextLetter * 5;
                            cursor = true;
                        }
                    }
                    else if (cursor == true)
                    {
                        if (activeline == 1 || activeline == 3 || activeline == 5)
                        {
                            cursor = false;
                            TimeToNextLetter = StaticTimeToNextLetter * 5;
                        }
                    }

                    //If there is a second body of text
                    if (twolines)
                    {
                        // introtimer drops only by the frame time of tick frames, not by wall
                        // time. At a steady 1/60 s frame with 0.25 s blink ticks, 0.2 lasts
                        // roughly a dozen ticks, about 3 s of blinking, before the next line
                        // starts.
                        if (activeline == 1 || activeline == 3)
                        {
                            if (twolines)
                            {
                                introtimer -= timeelapsed;
                            }
                            if (introtimer < 0)
                            {
                                if (activeline == 1)
                                {
                                    activeline = 2;
                                    cursor = false;
                                }
                                else if (activeline == 3)
                                {
                                    activeline = 4;
                                    cursor = false;
                                }
                                lettercount = 0;
                            }
                        }
                        else if (activeline == 2 && FullMessage2.Length > lettercount && lettercount >= CurrentMessage2.Length)
                        {
                            CurrentMessage2.Append(FullMessage2[lettercount]);
                            TimeToNextLetter = StaticTimeToNextLetter;
                            lettercount += 1;
                            if (FullMessage2.Length == lettercount)
                            {
                                introtimer = 0.2f;
                                activeline = 3;
                            }
                        }

                        //third line
                        if (activeline == 4 && FullMessage3.Length > lettercount && lettercount >= CurrentMessage3.Length)
                        {
                            CurrentMessage3.Append(FullMessage3[lettercount]);
                            TimeToNextLetter = StaticTimeToNextLetter;
                            lettercount += 1;
                            if (FullMessage3.Length == lettercount)
                            {
                                // State 5 is final. This method counts introtimer down only in
                                // states 1 and 3, so the 2.0 set here is not used by it.
                                introtimer = 2.0f;
                                activeline = 5;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws the normal-flow lines centred on x 400 at y 80, 100 and 120 before Reposition.
        /// Each line is centred on the width of its full text rather than the typed part, so its
        /// left edge stays put while letters appear. activeline only leaves 0 for multi-line
        /// tutorials, so FullMessage2 and FullMessage3 are measured only when they were set.
        /// </summary>
        public void DrawTutorialCorrectly(int ActiveLevel,SpriteBatch spritebatch, SpriteFont Intellivision, Game1 Game1Instance)
        {
          
            // Example: a measured width of 200 gives a left edge of 400 - 100 * 1.4 = 260.
            Vector2 value3 = Intellivision.MeasureString(FullMessage);
            // When the cursor is showing on this line, the full text plus an underscore is drawn.
            // In the normal flow the cursor only shows once the line is complete, so this matches
            // the typed text.
            if (cursor && activeline==0)
            {
                spritebatch.DrawString(Intellivision, FullMessage + "_",
                    Game1Instance.Reposition(new Vector2(400 - (value3.X / 2) * DefaultTextScale, 80)),
                    new Color((int)red, (int)green, (int)blue), 0, new
                    Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale), SpriteEffects.None, 0);
            }
            else
            {
                spritebatch.DrawString(Intellivision, CurrentMessage,
                    Game1Instance.Reposition(new Vector2(400 - (value3.X / 2) * DefaultTextScale, 80)),
                    new Color((int)red, (int)green, (int)blue), 0, new
                    Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale), SpriteEffects.None, 0);
            }
            if (activeline > 0)
            {
               
                    
                value3 = Intellivision.MeasureString(FullMessage2);
                if (cursor && activeline == 1)
                {
                        spritebatch.DrawString(Intellivision, FullMessage2 + "_",
                            Game1Instance.Reposition(new Vector2(400 - (value3.X / 2) * DefaultTextScale, 80 + 20)),
                            new Color((int)red, (int)green, (int)blue), 0, new
                            Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale), SpriteEffects.None, 0);
                   
                }
                else
                {
                        spritebatch.DrawString(Intellivision, CurrentMessage2,
                            Game1Instance.Reposition(new Vector2(400 - (value3.X / 2) * DefaultTextScale, 80 + 20)),
                            new Color((int)red, (int)green, (int)blue), 0, new
                            Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale), SpriteEffects.None, 0);
                   
                }
            }
            if (activeline > 1)
            {
               
                value3 = Intellivision.MeasureString(FullMessage3);
                if (cursor && activeline == 2)
                {
                        spritebatch.DrawString(Intellivision, FullMessage3 + "_",
                            Game1Instance.Reposition(new Vector2(400 - (value3.X / 2) * DefaultTextScale, 80 + 40)),
                            new Color((int)red, (int)green, (int)blue), 0, new
                            Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale), SpriteEffects.None, 0);
                }
                else
                {
                        spritebatch.DrawString(Intellivision, CurrentMessage3,
                            Game1Instance.Reposition(new Vector2(400 - (value3.X / 2) * DefaultTextScale, 80 + 40)),
                            new Color((int)red, (int)green, (int)blue), 0, new
                            Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale), SpriteEffects.None, 0);
                   
                }
            }
        }
        /// <summary>
        /// Chooses between the intro layout for level -10 and the centred tutorial layout for a
        /// matching level and world. Intro lines are left-aligned at x 40 and y 20, 100 and 190,
        /// with text scaled by 0.85 for French. In the tutorial branch, Japanese replaces the typed
        /// text with strips of a prepared texture.
        /// </summary>
        virtual public void Draw(int ActiveLevel, SpriteBatch spritebatch, SpriteFont Intellivision, Game1 Game1Instance, int CurrentWorld, Language language, Texture2D JapaneseTutorialText, SpriteBatch blendbatch, bool JapaneseActive,int levelscomplete,int ObbenexRushDisableTutorialValue)
        {
            if (ActiveLevel == LevelAssocaition && ActiveLevel == -10)
            {
                float FontScale = 1;
                if (language == Language.French)
                {
                    FontScale = 0.85f;
                }
                float HackyScale = 1.5f;
                float linexlocation = 40;
                if (cursor && activeline<3)
                {
                    spritebatch.DrawString(Intellivision, FullMessage + "_",
                        Game1Instance.Reposition(new Vector2(linexlocation, 20)),
                        new Color((int)red, (int)green, (int)blue), 0, new
                        Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale*FontScale), SpriteEffects.None, 0);
                }
                else
                {
                    spritebatch.DrawString(Intellivision, CurrentMessage,
                        Game1Instance.Reposition(new Vector2(linexlocation, 20)),
                        new Color((int)red, (int)green, (int)blue), 0, new
                        Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale*FontScale), SpriteEffects.None, 0);
                }
                if (activeline > 0&&twolines)
                {
                    if (cursor && activeline==3)
                    {
                        spritebatch.DrawString(Intellivision, FullMessage2 + "_",
                            Game1Instance.Reposition(new Vector2(linexlocation, 100)),
                            new Color((int)red, (int)green, (int)blue), 0, new
                            Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale*FontScale), SpriteEffects.None, 0);
                    }
                    else
                    {
                        spritebatch.DrawString(Intellivision, CurrentMessage2,
                            Game1Instance.Reposition(new Vector2(linexlocation, 100)),
                             new Color((int)red, (int)green, (int)blue), 0, new
                            Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale*FontScale), SpriteEffects.None, 0);
                    }

                    //Third line
                    if (cursor && activeline==5)
                    {
                        spritebatch.DrawString(Intellivision, FullMessage3 + "_",
                            Game1Instance.Reposition(new Vector2(linexlocation, 190)),
                            new Color((int)red, (int)green, (int)blue), 0, new
                            Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale*FontScale), SpriteEffects.None, 0);
                    }
                    else
                    {
                        spritebatch.DrawString(Intellivision, CurrentMessage3,
                            Game1Instance.Reposition(new Vector2(linexlocation, 190)),
                             new Color((int)red, (int)green, (int)blue), 0, new
                            Vector2(0, 0), Game1Instance.Rescale(DefaultTextScale*FontScale), SpriteEffects.None, 0);
                    }
                }
                else
                {
                    if (activeline > 0 && Lines > 0)
                    {
                        if (cursor && activeline == 5)
                        {
                            spritebatch.DrawString(Intellivision, "_",
                           Game1Instance.Reposition(new Vector2((float)(location3*FontScale) + linexlocation, 190 + 4)),
                           new Color((int)red, (int)green, (int)blue), 0, new
                           Vector2(0, 0), Game1Instance.Rescale(HackyScale*FontScale), SpriteEffects.None, 0);
                        }
                    }
                }
            }
            else if (ActiveLevel == LevelAssocaition && WorldAssociation == CurrentWorld)
            {
                if (!Game1.ObbenexRush||levelscomplete<=ObbenexRushDisableTutorialValue)//Since the game starts on zero, the tutorial should be disabled after one (ObbenexRushDisableTutorialValue=1)
                {
                    // Japanese shows strips cut from one texture. Each strip is 1024 wide with an
                    // origin at its middle, so it sits centred on x 400 at 0.7 scale, and world
                    // and level choose which strip is used.
                    if (JapaneseActive)
                    {
                        // World 0 has no level check, so any tutorial tied to world 0 shows this
                        // strip. That includes the Obbenex Rush remaps of indices 2 to 4.
                        if (CurrentWorld == 0)
                        {
                            blendbatch.Draw(JapaneseTutorialText,
                                Game1Instance.Reposition(new Vector2(400, 120)),
                                new Rectangle(0, 0, 1024, 53),
                                new Color((int)red, (int)green, (int)blue), 0, new Vector2(512, 0), Game1Instance.Rescale(0.7f), SpriteEffects.None, 0);
                        }
                        if (CurrentWorld == 1 && ActiveLevel == 0)
                        {
                            blendbatch.Draw(JapaneseTutorialText,
                                Game1Instance.Reposition(new Vector2(400, 120)),
                                new Rectangle(0, 141, 1024, 88),
                                new Color((int)red, (int)green, (int)blue), 0, new Vector2(512, 0), Game1Instance.Rescale(0.7f), SpriteEffects.None, 0);
                        }
                        if (CurrentWorld == 2 && ActiveLevel == 0)
                        {
                            blendbatch.Draw(JapaneseTutorialText,
                                Game1Instance.Reposition(new Vector2(400, 120)),
                                new Rectangle(0, 53, 1024, 88),
                                new Color((int)red, (int)green, (int)blue), 0, new Vector2(512, 0), Game1Instance.Rescale(0.7f), SpriteEffects.None, 0);
                        }
                        if (CurrentWorld == 3 && ActiveLevel == 0)
                        {
                            blendbatch.Draw(JapaneseTutorialText,
                                Game1Instance.Reposition(new Vector2(400, 120)),
                                new Rectangle(0, 229, 1024, 88),
                                new Color((int)red, (int)green, (int)blue), 0, new Vector2(512, 0), Game1Instance.Rescale(0.7f), SpriteEffects.None, 0);
                        }
                        if (CurrentWorld == 5 && ActiveLevel == 0)
                        {
                            blendbatch.Draw(JapaneseTutorialText,
                                Game1Instance.Reposition(new Vector2(400, 120)),
                                new Rectangle(0, 404, 1024, 109),
                                new Color((int)red, (int)green, (int)blue), 0, new Vector2(512, 0), Game1Instance.Rescale(0.7f), SpriteEffects.None, 0);
                        }

                        // These are the associations of indices 7, 9 and 10, and all three share
                        // one strip.
                        if ((CurrentWorld == 1 && ActiveLevel == 6) || (CurrentWorld == 2 && ActiveLevel == 4) || (CurrentWorld == 3 && ActiveLevel == 3))
                        {
                            blendbatch.Draw(JapaneseTutorialText,
                                Game1Instance.Reposition(new Vector2(400, 120)),
                                new Rectangle(0, 316, 1024, 88),
                                new Color((int)red, (int)green, (int)blue), 0, new Vector2(512, 0), Game1Instance.Rescale(0.7f), SpriteEffects.None, 0);
                        }
                    }
                    else
                    {
                        // Every other language draws the typed text held in the builders.
                        DrawTutorialCorrectly(ActiveLevel, spritebatch, Intellivision, Game1Instance);
                    }
                }
            }
        }
    }
}
