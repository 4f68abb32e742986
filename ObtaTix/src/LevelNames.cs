/*
 * Builds one row of a scrolling level-select menu for each level number. Each row holds its screen
 * position, its name and result texts, and the player's ranking, and it draws both its menu row
 * and its end-of-level messages. The constructor turns a level number into a fixed menu position
 * and fills the texts from a switch; -1 and 0 are special rows that show options and survival mode
 * texts. On each frame the caller can slide rows with updatemenu, enlarge the row under the
 * pointer with updatescale, and then call draw. draw reads ranking and hiscore, which stay 0 until
 * SetUpScores finds a matching stats entry. drawresults shows the failure detail line that
 * SetUpRoundsRemainingMEssage prepares. Rows coordinate only through the list passed to
 * updatemenu, which snaps every row at once when a scroll ends.
 */
#region Using Statements
using System;

using System.Collections.Generic;
using System.Net.Sockets;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

using Android.App;
using Android.Content;
using Spring.Comms;

#endregion


namespace ObtaTix
{
    /// <summary>
    /// Derives from ColoursClass, whose red, green and blue members give the colour of locked-row
    /// texts and of every result message drawn here.
    /// </summary>
    class  LevelNames: ColoursClass
    {
        /// <summary>
        /// Resting position of the row at the first menu page. Scroll targets are computed from it
        /// as OriginalLocation.Y minus 480 per page, while location is the copy that moves and gets
        /// drawn.
        /// </summary>
        public Vector2 OriginalLocation;
        /// <summary>
        /// Current drawn position. X stays 50, and Y changes through MoveMenu and updatemenu;
        /// updatescale hit-tests the pointer against it.
        /// </summary>
        public Vector2 location;
        /// <summary>
        /// Holds 1 to 30 for playable levels, 0 for the survival row and -1 for the options row. It
        /// is compared with LevelStats.Level when loading scores and with levelsunlocked when
        /// drawing.
        /// </summary>
        public int LevelNumber;
        /// <summary>
        /// Scale is 0.5 normally and 1 when the pointer is over the row; draw also uses it to
        /// decide where the helix icon goes.
        /// </summary>
        public Vector2 scale;
        /// <summary>
        /// Drawing origin (0, 25) set in the constructor; the survival hiscore texts reuse only its
        /// Y part.
        /// </summary>
        public Vector2 origin ;
        public String stringLevelName;
	    /// <summary>
	    /// Result texts chosen by drawresults: the failed text on a loss, and on a win one of the
	    /// three complete texts by GamePerformance 0, 1 or 2, plus the unlocked text when
	    /// CurrentLevel equals levelsunlocked.
	    /// </summary>
	    public String stringLevelFailed;
	    public String stringlevelcompleteOK;
	    public String stringlevelcompletegreat;
	    public String stringlevelcompleteepic;
	    public String stringNewLevelUnlocked ;
        /// <summary>
        /// For levels 1 to 30 this is a helix tier from 0 to 3. For the survival row 0 it holds the
        /// raw hiscore instead, which draw prints as text.
        /// </summary>
        public int ranking;
        public int hiscore;
        /// <summary>
        /// Second line of the failure screen. It keeps its placeholder until
        /// SetUpRoundsRemainingMEssage finds a matching stats entry during a failed state.
        /// </summary>
        public String RoundThatAreLeftstring;
        /// <summary>
        /// Places rows in pages of five slots spaced 50 apart, adding a fixed page offset, and then
        /// fills the texts for the level. The slot and offset are worked out first, because the two
        /// special rows overwrite them afterwards.
        /// </summary>
        public LevelNames (int levelnumber)
        {
            // 480 / 8 + 30 is 90, the Y just above the first slot, so slot 1 sits at 140 and slot
            // 5 at 340 before any offset.
            int initiallocation = 480 / 8 + 30;
            int differencebetweeneachline = 50;
            int levelnumber2 = 0;
            int Offset = 0;
            levelnumber2 = levelnumber;

            RoundThatAreLeftstring = "Unintiated String";
            LevelNumber = levelnumber;
                  
            // The thresholds are tested in ascending order, and each later match overwrites the
            // earlier one, so the last true test decides slot and page. For example, level 7 gives
            // slot 2 at offset 480, and level 12 gives slot 2 at offset 960.
            if (LevelNumber > 5)
            {
                levelnumber2 = levelnumber - 5;
                Offset = 480;
            }
            if (LevelNumber > 10)
            {
                levelnumber2 = levelnumber - 10;
                Offset = 960;
            }
            if (LevelNumber > 15)
            {    levelnumber2 = levelnumber - 15;
                // 1920 - 480 is 1440, so levels 16 to 20 sit one page past levels 11 to 15.
                Offset = 1920 - 480;
            }
            if (LevelNumber > 20)
            {
                levelnumber2 = levelnumber - 20;
                Offset = 1920 ;
            }
            // Levels 26 to 30 keep offset 1920 but subtract 15, so level 26 gets slot 11 and Y 90
            // + 550 + 1920 = 2560 before the shift below.
            if (LevelNumber > 25)
            {
                levelnumber2 = levelnumber - 15;
                Offset = 1920 ;
            }
            // Worked example for level 7: 90 + 50 * 2 + 480 gives Y 670.
            location = new Vector2(50,initiallocation + differencebetweeneachline * levelnumber2 + Offset);
            scale = new Vector2(0.5f, 0.5f);
            origin =   new Vector2(0, 25);
            OriginalLocation = location;
            // Playable rows are shifted 960 lower, and OriginalLocation is taken after the shift,
            // so scroll targets include it; level 7 rests at 1630.
            location.Y = location.Y + 960;

            OriginalLocation = location;
            // Slot 0 comes only from level number 0, because every threshold subtraction leaves a
            // positive slot. The survival row is put in slot 3 at Y 240 and then shifted 480, so
            // it rests at 720.
            if (levelnumber2 == 0)
            {
                levelnumber2 = 3;
                LevelNumber = 0;
                Offset = 0;

                location = new Vector2(50, initiallocation + differencebetweeneachline * levelnumber2 + Offset);
                scale = new Vector2(0.5f, 0.5f);
                origin = new Vector2(0, 25);
                OriginalLocation = location;
                location.Y = location.Y + 480;

                OriginalLocation = location;
            }

            // -1 reaches here unchanged from the argument. The options row takes slot 3 at Y 240
            // with no shift, which puts it 480 above the survival row.
            if (levelnumber2 == -1)
            {
                levelnumber2 = 3;// Additional -1 indicates where to leave gap
                LevelNumber = -1;
                Offset = 0;

                location = new Vector2(50, initiallocation + differencebetweeneachline * levelnumber2 + Offset);
                scale = new Vector2(0.5f, 0.5f);
                origin = new Vector2(0, 25);
                OriginalLocation = location;
            }

            // Fills the six texts for each level. Values outside -1 to 30 match no case, so all
            // six strings stay null.
            switch (LevelNumber)
            {
                case 0:

                    stringLevelName = "Play. SURVIVAL MODE";
				    stringLevelFailed = "You failed to obtain a new Highscore";         
				    stringlevelcompleteOK = "New Highscore attained!";
				    stringlevelcompletegreat = "New Highscore attained!";
				    stringlevelcompleteepic = "New Highscore attained!";
				    stringNewLevelUnlocked = "New Highscore attained!";
                    

                    break;
                //********************************************************************
                case -1:   
                    // The options row reuses the survival row's result texts, since only its name
                    // differs.
                    stringLevelName = "View. OPTIONS & credits";
               		stringLevelFailed = "You failed to obtain a new Highscore";          
				    stringlevelcompleteOK = "New Highscore attained!";
				    stringlevelcompletegreat = "New Highscore attained!";
                    stringlevelcompleteepic = "New Highscore attained!";
                    stringNewLevelUnlocked = "New Highscore attained!";
                    break;
        //********************************************************************
                case 1:
                    stringLevelName = "01 .Amoeba";
                    stringLevelFailed = "You failed to create Amoeba DNA";
                    stringlevelcompleteOK = "Basic Amoeba DNA created";
                    stringlevelcompletegreat = "Good Amoeba DNA created";
                    stringlevelcompleteepic = "Ultimate Amoeba DNA created";
                    stringNewLevelUnlocked = "Plankton DNA now available"; 
                    break;
        //********************************************************************
                case 2:
                    stringLevelName = "02 .Plankton";
                    stringLevelFailed = "You failed to create plankton, what will the whales eat?";
                    stringlevelcompleteOK = "Basic Plankton DNA created";
                    stringlevelcompletegreat = "Good Plankton DNA created";
                    stringlevelcompleteepic = "You created superb Plankton that will feed the whales";
                    stringNewLevelUnlocked = "Jellyfish DNA now available";
                    break;
        //********************************************************************
                case 3:
                    stringLevelName = "03 .Jellyfish";
                    stringLevelFailed = "You failed to create Jellyfish, which contains neither jelly or fish";
                stringlevelcompleteOK = "You created functional Jellyfish DNA";
                stringlevelcompletegreat = "You created DNA that will grow good Jellyfish";
                stringlevelcompleteepic = "You created epic Jellyfish DNA. They can now kill you far more effectively.";
                    stringNewLevelUnlocked = "You have unlocked the option to sequence Cactus DNA";
                    break;
        //********************************************************************
                case 4:
                    stringLevelName = "04 .Cactus";
                    stringLevelFailed = "You failed to create Cacti, which means no tequilla....shame on you.";
                    stringlevelcompleteOK = "Basic Cactus DNA created";
                    stringlevelcompletegreat = "Good Cactus DNA created";
                    stringlevelcompleteepic = "Ultimate Cactus DNA created...Kanpai Tequilla";
                    stringNewLevelUnlocked = "Bigfoot DNA now available";
              
                    break;
        //********************************************************************
                case 5:
                    stringLevelName = "05 .Bigfoot";
                    stringLevelFailed = "You failed to create Bigfoot DNA.";
                    stringlevelcompleteOK = "Basic Bigfoot DNA created";
                    stringlevelcompletegreat = "Good Bigfoot DNA created";
                    stringlevelcompleteepic = "Ultimate Bigfoot / Sasquatch or Samsquanch DNA created";
                    stringNewLevelUnlocked = "Pig DNA now available";
                    break;

        //********************************************************************
                case 6:
                    stringLevelName = "06 .Pig";
                    stringLevelFailed = "You failed to create Pig DNA...oink oink";
                    stringlevelcompleteOK = "Basic Pig DNA created";
                    stringlevelcompletegreat = "Good Pig DNA created";
                    stringlevelcompleteepic = "Ultimate Pig DNA created that might actually fly";
                    stringNewLevelUnlocked = "H1N1 DNA now available";
                    break;
        //********************************************************************
                case 7:
                    stringLevelName = "07 .H1N1 (swine flu)";
                    stringLevelFailed = "You failed to create H1N1. The pigs are happy";
                    stringlevelcompleteOK = "Basic H1N1 (swine flu) DNA created";
                    stringlevelcompletegreat = "Effective H1N1 DNA created";
                    stringlevelcompleteepic = "Ultimate H1N1 DNA created";
                    stringNewLevelUnlocked = "Turtle DNA now available";
                    break;

        //********************************************************************
                case 8:
                    stringLevelName = "08 .Turtle";
                    stringLevelFailed = "You failed to create Turtle DNA";
                    stringlevelcompleteOK = "Basic Turtle DNA created";
                    stringlevelcompletegreat = "Good Turtle DNA created";
                    stringlevelcompleteepic = "Ultimate Turtle DNA created";
                    stringNewLevelUnlocked = "Peanut Butter DNA now available";
                    break;
        //********************************************************************
                case 9:
                    stringLevelName = "09 .Peanut Butter";
                    stringLevelFailed = "You failed to create Peanut Butter DNA";
                    stringlevelcompleteOK = "Basic Peanut Butter DNA created";
                    stringlevelcompletegreat = "Good Peanut Butter DNA created";
                    stringlevelcompleteepic = "Ultimate Peanut Butter DNA created";
                    stringNewLevelUnlocked = "Cat DNA now available";
                    break;
        //********************************************************************
                case 10:
                    stringLevelName = "10 .Cat";
                    stringLevelFailed = "You failed to create the common Cat...you dog lover";
                    stringlevelcompleteOK = "Basic Cat DNA created";
                    stringlevelcompletegreat = "Good Cat DNA created";
                    stringlevelcompleteepic = "Ultimate Cat DNA created";
                    // This second assignment replaces the epic text set on the line above, so
                    // level 10 shows the list of cats.
                    stringlevelcompleteepic = "Cat, panther, lion, lynx, tiger, cougar you made them all";
                    stringNewLevelUnlocked = "Dragon DNA now available";
                    break;
        //********************************************************************
                case 11:
                    stringLevelName = "11 .Dragon";
                    stringLevelFailed = "You failed to create Dragon DNA";
                    stringlevelcompleteOK = "Basic Dragon DNA created";
                    stringlevelcompletegreat = "Good Dragon DNA created";
                    stringlevelcompleteepic = "Ultimate Dragon DNA created";
                    stringNewLevelUnlocked = "Egg DNA now available";
                    break;
                    //********************************************************************
                case 12:
                    stringLevelName = "12 .Egg";
                    stringLevelFailed = "You failed to create DNA for an Egg";
                    stringlevelcompleteOK = "Basic Egg DNA created";
                    stringlevelcompletegreat = "Good Egg DNA created";
                    stringlevelcompleteepic = "Ultimate Egg DNA created";
                    stringNewLevelUnlocked = "Chicken DNA now available";
                    break;
        //********************************************************************
                case 13:
                    stringLevelName = "13 .Chicken";
                    stringLevelFailed = "You failed to create Chicken DNA";
                    stringlevelcompleteOK = "Basic Chicken DNA created";
                    stringlevelcompletegreat = "Good Chicken DNA created";
                    stringlevelcompleteepic = "Ultimate Chicken DNA created";
                    stringNewLevelUnlocked = "Vampire DNA now available";
                    break;
                    //********************************************************************
                case 14:
                    stringLevelName = "14 .Vampire";
                    stringLevelFailed = "You failed to create Vampire DNA";
                    stringlevelcompleteOK = "Basic Vampire DNA created";
                    stringlevelcompletegreat = "Good Vampire DNA created";
                    stringlevelcompleteepic = "Ultimate Vampire DNA created";
                    stringNewLevelUnlocked = "Sloth DNA now available";
                    break;
        //********************************************************************
                case 15:
                    stringLevelName = "15 .Sloth";
                    stringLevelFailed = "You failed to create Sloth DNA because you are lazy";
                    stringlevelcompleteOK = "Basic Sloth DNA created";
                    stringlevelcompletegreat = "Good Sloth DNA created";
                    stringlevelcompleteepic = "Ultimate Sloth DNA created, now you can sleep easy";
                    stringNewLevelUnlocked = "Square Watermelon DNA now available";
                    break;
        //********************************************************************
                case 16:
                    stringLevelName = "16 .Square Watermelon";
                    stringLevelFailed = "You failed to create Square Watermelon DNA";
                    stringlevelcompleteOK = "Basic Square Watermelon DNA created";
                    stringlevelcompletegreat = "Good Square Watermelon DNA created";
                    stringlevelcompleteepic = "Ultimate Square Watermelon DNA created";
                    stringNewLevelUnlocked = "Flamingo DNA now available";
        
                    break;
        //********************************************************************
                case 17:
                    stringLevelName = "17 .Flamingo";
                    stringLevelFailed = "You failed to create Flamingo DNA";
                    stringlevelcompleteOK = "Basic Flamingo DNA created";
                    stringlevelcompletegreat = "Good Flamingo DNA created";
                    stringlevelcompleteepic = "Ultimate Flamingo DNA created";
                    stringNewLevelUnlocked = "Capibara DNA now available";
                    break;

        //********************************************************************
                case 18:
                    stringLevelName = "18 .Kapibara";
                    stringLevelFailed = "You failed to create Kapibara DNA";
                    stringlevelcompleteOK = "Basic Kapibara DNA created";
                    stringlevelcompletegreat = "Good Kapibara DNA created";
                    stringlevelcompleteepic = "Ultimate Kapibara DNA created";
                    stringNewLevelUnlocked = "Punk Rock DNA now available";

                    break;
        //********************************************************************
                case 19:
                    stringLevelName = "19 .Punk Rock";
                    stringLevelFailed = "You failed to create DNA for Punk Rock";
                    stringlevelcompleteOK = "Basic Punk Rock DNA created";
                    stringlevelcompletegreat = "Good Punk Rock DNA created";
                    stringlevelcompleteepic = "Hey Ho Let's Go, Ultimate Punk Rock DNA created";
                    stringNewLevelUnlocked = "Merlion DNA now available";

                    break;
        //********************************************************************
                case 20:
                    stringLevelName = "20 .Merlion";
                    stringLevelFailed = "You failed to create Merlion DNA for Singapore";
                    stringlevelcompleteOK = "Basic Merlion DNA created";
                    stringlevelcompletegreat = "Good Merlion DNA created";
                    stringlevelcompleteepic = "Ultimate Merlion DNA created";
                    stringNewLevelUnlocked = "Panda DNA now available";
                    break;
        //********************************************************************
                case 21:
                    stringLevelName = "21 .Panda";
                    stringLevelFailed = "You failed to create Panda DNA";
                    stringlevelcompleteOK = "Basic Panda DNA created...Hello Panda";
                    stringlevelcompletegreat = "Good Panda DNA created";
                    stringlevelcompleteepic = "Ultimate Panda DNA created";
                    stringNewLevelUnlocked = "Tiger DNA now available";
                    break;
        //********************************************************************
                case 22:
                    stringLevelName = "22 .Tiger";
                    stringLevelFailed = "You failed to create Tiger DNA";
                    stringlevelcompleteOK = "Basic Tiger DNA created";
                    stringlevelcompletegreat = "Good Tiger DNA created";
                    stringlevelcompleteepic = "Ultimate Tiger DNA created";
                    stringNewLevelUnlocked = "Zombie DNA now available";
                    break;
        //********************************************************************
                case 23:
                    stringLevelName = "23 .Zombie";
                    stringLevelFailed = "You failed to create Zombie DNA, you need to use more braaaaiins";
                    stringlevelcompleteOK = "Stupid Zombie DNA created";
                    stringlevelcompletegreat = "Extra stupid Zombie DNA created";
                    stringlevelcompleteepic = "Ultra stupid Zombie DNA created";
                    stringNewLevelUnlocked = "Non stupid Monkey Astronaut DNA now available";
                    break;
        //********************************************************************
                case 24:
                    stringLevelName = "24 .Monkey Astronaut";
                    stringLevelFailed = "You failed to create Monkey Astronaut DNA";
                    stringlevelcompleteOK = "Basic Monkey Astronaut DNA created";
                    stringlevelcompletegreat = "Good Monkey Astronaut DNA created";
                    stringlevelcompleteepic = "Super-Monkey-Astronaut DNA created";
                    stringNewLevelUnlocked = "Cosmic Cube DNA now available";
                    break;
        //********************************************************************
                case 25:
                    stringLevelName = "25 .Cosmic Cube";
                    stringLevelFailed = "You failed to create the Cosmic Cube, the Cubiverse is doomed";
                    stringlevelcompleteOK = "Basic Cosmic Cube DNA created";
                    stringlevelcompletegreat = "Good Cosmic Cube DNA created";
                    stringlevelcompleteepic = "Ultimate Cosmic Cube DNA created";
                    stringNewLevelUnlocked = "Vampire Hunter DNA now available";
                    break;
        //********************************************************************

                //********************************************************************
                case 26:
                    stringLevelName = "26 .Vampire Hunter";
                    stringLevelFailed = "You failed to create Vampire Hunter DNA";
                    stringlevelcompleteOK = "Basic Vampire Hunter DNA created";
                    stringlevelcompletegreat = "Good Vampire Hunter DNA created";
                    stringlevelcompleteepic = "Ultimate Vampire Hunter DNA created";
                    stringNewLevelUnlocked = "Sunlight DNA now available";
                    break;
                //********************************************************************
                case 27:
                    stringLevelName = "27 .Sunlight";
                    stringLevelFailed = "You haven't created Sunlight DNA yet";
                    stringlevelcompleteOK = "Basic Sunlight DNA created";
                    stringlevelcompletegreat = "Good Sunlight DNA created";
                    stringlevelcompleteepic = "Ultimate Sunlight DNA created";
                    stringNewLevelUnlocked = "Triffid DNA now available";
                    break;

                //********************************************************************
                case 28:
                    stringLevelName = "28 .Triffid";
                    stringLevelFailed = "You failed to create Triffid DNA";
                    stringlevelcompleteOK = "Basic Triffid DNA created";
                    stringlevelcompletegreat = "Good Triffid DNA created";
                    stringlevelcompleteepic = "Ultimate Triffid DNA created";
                    stringNewLevelUnlocked = "Ninja DNA now available";
                    break;
                //********************************************************************
                case 29:
                    stringLevelName = "29 .Ninja";
                    stringLevelFailed = "You failed to create Ninja DNA";
                    stringlevelcompleteOK = "Basic Ninja DNA created";
                    stringlevelcompletegreat = "Good Ninja DNA created";
                    stringlevelcompleteepic = "Ultimate Ninja DNA created";
                    stringNewLevelUnlocked = "Person DNA now available";
                    break;
                //********************************************************************
                case 30:
                    stringLevelName = "30 .Person";
                    stringLevelFailed = "You failed to create Person DNA. You do not exist and are dead";
                    stringlevelcompleteOK = "Bad Person created";
                    stringlevelcompletegreat = "Good Person DNA created";
                    stringlevelcompleteepic = "Ultimate Person DNA created, your universe is now complete!";
                    stringNewLevelUnlocked = "No additional DNA available";
                    break;
                //********************************************************************
            }

        }

        /// <summary>
        /// Jumps the row straight to a page with no animation: Y becomes OriginalLocation.Y plus
        /// 480 per page, so MenuScrollDown 1 moves level 7 from 1630 to 2110. updatemenu's targets
        /// subtract 480 per page instead, so the same value lands on opposite sides in the two
        /// methods.
        /// </summary>
        public virtual void MoveMenu (int MenuScrollDown)
        {
            location.Y = OriginalLocation.Y + (480 * MenuScrollDown);
        }

        /// <summary>
        /// Advances one frame of a page scroll for this row and returns whether scrolling is still
        /// active. MenuScrollActive is a value parameter, so the caller sees the end of the scroll
        /// only through the return value.
        /// </summary>
        public virtual bool  updatemenu(Vector2 mousepos, int MenuScrollDown, float TimeElapsed, int Speed, bool MenuScrollActive, List<LevelNames> levelnames, bool MenuScrollUp)

        {
          // Every moving row is reset to half size, so a row that was highlighted before the
          // scroll does not stay enlarged.
          if (MenuScrollActive == true)
             {
                    scale = new Vector2(0.5f, 0.5f);
    
                if (MenuScrollUp == true)
                {
                    // When MenuScrollUp is true, Y grows by Speed times TimeElapsed on each call,
                    // so the row moves down the screen; for example, 600 and 0.016 give 9.6 pixels
                    // per call.
                    location.Y = location.Y + (Speed * TimeElapsed);
                    // Once this row passes its target, every row in levelnames is set exactly to
                    // its own target. This removes the overshoot of the last step for all rows
                    // together, even though only this row's crossing was tested.
                    if (location.Y > OriginalLocation.Y - (480 * MenuScrollDown))
                    {
                        MenuScrollActive = false;
                        foreach (LevelNames  x in levelnames)
                        {
                            x.location.Y = x.OriginalLocation.Y - (480 * MenuScrollDown);
                        }

                    }
                }

                if (MenuScrollUp == false)
                {
                    // A downward scroll mirrors the branch above, with Y falling until it is below
                    // the target. With OriginalLocation.Y 1630 and MenuScrollDown 1, the target is
                    // 1150.
                    location.Y = location.Y - (Speed * TimeElapsed);
                    if (location.Y < OriginalLocation.Y - (480 * MenuScrollDown))
                    {
                        MenuScrollActive = false;
                        foreach (LevelNames x in levelnames)
                        {
                            x.location.Y = x.OriginalLocation.Y - (480 * MenuScrollDown);
                        }

                    }
                }


             }

          // Returns false only on the call where a crossing was found. Otherwise it passes the
          // incoming value back unchanged, including false when no scroll was running.
          return MenuScrollActive;
        }

    

     /// <summary>
     /// Hover highlight: the row is drawn at full scale while the pointer is inside it. This only
     /// happens while no scroll is running, so during a scroll the half scale set by updatemenu
     /// stays.
     /// </summary>
     public virtual void  updatescale(Vector2 mousepos, bool MenuScrollActive,SoundEffect SFXClick, float SFXVolume,bool TrialMode)
     {


         if (MenuScrollActive == false)
         {
             // The hit box spans X from 0 to location.X + 400, which is 0 to 450 for X 50, and 25
             // above and below location.Y. All four edges are exclusive.
             if (mousepos.X > 0 && mousepos.X < location.X + 400 &&
                 mousepos.Y > location.Y - 25 && mousepos.Y < location.Y + 25)
             {
                    scale = Vector2.One;

             }
             else
             {

                 scale = new Vector2(0.5f, 0.5f);

             }
             // In trial mode the survival row never enlarges, matching the trial text that draw
             // shows beside it.
             if (TrialMode == true)
             {
                 if (LevelNumber == 0)
                     scale = new Vector2(0.5f, 0.5f);

             }
         }
     }

     /// <summary>
     /// Builds the failure detail line for this row from the rounds counts, so that drawresults can
     /// show it beneath the failed text.
     /// </summary>
     public virtual void SetUpRoundsRemainingMEssage(List<LevelStats> levelstats, int levelactivewonorfailed, int roundsrmaining, int ActiveLevel, int RoundsCompleted)
     {
         // Only entries whose Level equals this row's LevelNumber take part. With no match, or
         // when the state is not 4, the string keeps its previous value.
         foreach (var LevelStats in levelstats)
         {
             if (LevelStats.Level == LevelNumber)
             {
                 if (levelactivewonorfailed == 4)  // 4 is failed
                 {
                     // The wording depends on rounds left: 5 gives "with 5 rounds remaining", 2 or
                     // 3 add "only", 1 uses the singular, and 0 or less gives the last-round text.
                     if (roundsrmaining > 3)
                         RoundThatAreLeftstring = "You ran out of time with " + roundsrmaining + " rounds remaining";
                     else
                         if (roundsrmaining > 1)
                             RoundThatAreLeftstring = "You ran out of time with only " + roundsrmaining + " rounds remaining";
                         else
                             if (roundsrmaining == 1)
                                 RoundThatAreLeftstring = "You ran out of time with only " + roundsrmaining + " round remaining";
                             else
                                 RoundThatAreLeftstring = "You ran out of time on the last round";

                     // When the active level is survival, the rounds-left text is replaced by the
                     // number of rounds survived, and both 1 and 0 take the singular "round". This
                     // tests the ActiveLevel argument, not this row's LevelNumber.
                     if (ActiveLevel == 0)
                     {
                         if (RoundsCompleted > 1)
                             RoundThatAreLeftstring = "You survived for " + RoundsCompleted + " rounds";
                         else
                             RoundThatAreLeftstring = "You survived for " + RoundsCompleted + " round";
                     }
                 }
             }
         }
     }
    
        /// <summary>
        /// Copies the stored stats for this row into ranking and hiscore, which draw reads. If
        /// several entries share the level, the last one wins; with none, both keep their earlier
        /// values.
        /// </summary>
        public virtual void SetUpScores(List<LevelStats> levelstats)
        {
            foreach (var LevelStats in levelstats )
            {
                if (LevelStats.Level == LevelNumber)
                {

                    // The tiers are: at or above perfectscore gives 3, above half of it gives 2,
                    // any positive score gives 1, and anything else 0. With perfectscore 1000 the
                    // half mark is 500, so hiscore 600 ranks 2, while exactly 500 ranks 1 because
                    // the test is strict.
                    if (LevelStats.hiscore >= LevelStats.perfectscore)
                    {
                        ranking = 3;
                    }
                    else
                        if (LevelStats.hiscore < LevelStats.perfectscore && LevelStats.hiscore > (LevelStats.perfectscore/100) * 50)
                        {
                            ranking = 2;
                        }

                    else
                            if (LevelStats.hiscore > 0)
                    {
                        ranking = 1;
                    }
                     else
                        {
                            ranking = 0;
                        }

                    // For the survival row the tier is thrown away, and ranking holds the hiscore
                    // itself; draw prints that number next to the Hiscore label.
                    if ((LevelNumber == 0 && LevelStats.Level == LevelNumber))
                        ranking = LevelStats.hiscore;

                    hiscore = LevelStats.hiscore;


                }
            }
        }
        
    
        /// <summary>
        /// Draws one menu row: the name and a helix icon for unlocked levels, a trial notice or
        /// question marks for locked ones, the name and hiscore for the special rows, and a small
        /// hiscore once everything is complete.
        /// </summary>
        public virtual void draw(SpriteBatch spriteBatch, SpriteFont ScoreFont, int levelsunlocked, Texture2D helixempty, Texture2D helixlvl1, Texture2D helixlvl2, Texture2D helixlvl3, List<LevelStats> levelstats, bool AllRanksComplete, bool TrialMode, Game1 Game1Instance)

        {
            // A row enlarged by updatescale moves its helix icon from X 350 to X 610.
            int Drop = 0;
            if (scale.X > 0.5f)
                Drop = 260;
            {
                        // The if above controls only the Drop assignment; the braces below are a
                        // plain block that runs on every call. Unlocked playable rows draw the
                        // name, then a grey empty helix, with the ranked helix drawn over it at
                        // the same spot; ranking 0 leaves only the empty helix.
                        if (levelsunlocked >= LevelNumber && LevelNumber > 0)
                        {
                            spriteBatch.DrawString(ScoreFont, stringLevelName, Game1Instance.Reposition(new Vector2(location.X, location.Y - 10)), Color.White, 0, origin, Game1Instance.Reposition(scale), SpriteEffects.None, 0);
                            spriteBatch.Draw(helixempty, Game1Instance.Reposition(new Vector2(350 + Drop , location.Y + 5)), null, Color.Gray, 0, origin, Game1Instance.Rescale (0.5f), SpriteEffects.None, 0);
                            if (ranking == 1)
                            {
                                spriteBatch.Draw(helixlvl1, Game1Instance.Reposition(new Vector2(350 + Drop, location.Y + 5)), null, Color.White, 0, origin, Game1Instance.Rescale(0.5f), SpriteEffects.None, 0);
                            }
                            else
                            if (ranking == 2)
                            {
                                spriteBatch.Draw(helixlvl2, Game1Instance.Reposition(new Vector2(350 + Drop, location.Y + 5)), null, Color.White, 0, origin, Game1Instance.Rescale(0.5f), SpriteEffects.None, 0);
                            }
                            else
                            if (ranking == 3)
                            {
                                spriteBatch.Draw(helixlvl3, Game1Instance.Reposition(new Vector2(350 + Drop, location.Y + 5)), null, Color.White, 0, origin, Game1Instance.Rescale(0.5f), SpriteEffects.None, 0);
                            }


                        }

                       else
                       if (LevelNumber > 8 && TrialMode == true)
                       {
                            // Reached only for locked rows: above level 8 in trial mode the row
                            // reads as unavailable, coloured with the inherited red, green and
                            // blue values.
                            spriteBatch.DrawString(ScoreFont, "Not Available in trial",Game1Instance.Reposition( new Vector2(location.X, location.Y - 10)), new Color((int)red,(int)green,(int)blue), 0, origin, Game1Instance.Rescale (0.5f), SpriteEffects.None, 0);
                       }
                  else

                            if (LevelNumber > 0)

                            {
                                // Other locked playable rows show question marks at a smaller 0.3
                                // scale in place of the name.
                                spriteBatch.DrawString(ScoreFont, "??????????", Game1Instance.Reposition(new Vector2(location.X, location.Y - 10)), new Color((int)red,(int)green,(int)blue), 0, origin, Game1Instance.Rescale(0.3f), SpriteEffects.None, 0);
                            }

                      // The options and survival rows fail every test above, because they are not
                      // positive, and are drawn here with their names at the row's own scale.
                      if (LevelNumber <= 0)
                      {
                        spriteBatch.DrawString(ScoreFont, stringLevelName, Game1Instance.Reposition(new Vector2(location.X, location.Y - 10) ), Color.White, 0, origin, Game1Instance.Reposition (scale), SpriteEffects.None, 0);
                        if (LevelNumber == 0)
                        {
                                // For the survival row, ranking holds the hiscore set by
                                // SetUpScores, so converting it to text gives the score itself.
                                string hiscoretext = ranking.ToString();
                                if (TrialMode == true)
                                    spriteBatch.DrawString(ScoreFont, "NOT AVAILABLE IN TRIAL", Game1Instance.Reposition(new Vector2(location.X - 200 + 540, location.Y - 10)), Color.White, 0, new Vector2(0, origin.Y), Game1Instance.Rescale(0.5f), SpriteEffects.None, 0);  
                                else
                                {
                                    // The origin keeps only the Y part, so these texts start at
                                    // their X rather than being shifted left. The label sits 540
                                    // and the number 645 to the right of the row's X.
                                    spriteBatch.DrawString(ScoreFont, "Hiscore", Game1Instance.Reposition(new Vector2(location.X + 540, location.Y - 10)), Color.White, 0, new Vector2(0, origin.Y), Game1Instance.Rescale(0.5f), SpriteEffects.None, 0);
                                    spriteBatch.DrawString(ScoreFont, hiscoretext, Game1Instance.Reposition(new Vector2(location.X + 640 + 5, location.Y - 10)), Color.White, 0, new Vector2(0, origin.Y), Game1Instance.Rescale(0.5f), SpriteEffects.None, 0);
                                }
                        }

                      }



                      // Once more than 29 levels are unlocked and AllRanksComplete is true, each
                      // playable row also shows its hiscore, smaller and 12 pixels lower than its
                      // name.
                      if (levelsunlocked > 29 && LevelNumber != 0 && LevelNumber != -1 && AllRanksComplete == true)
                        {
                            spriteBatch.DrawString(ScoreFont, hiscore+"" , Game1Instance.Reposition(new Vector2(location.X + 640 + 5, location.Y + 2)), Color.White, 0, new Vector2(0, origin.Y), Game1Instance.Rescale(0.3f), SpriteEffects.None, 0);
                        }
                    }
        }


     /// <summary>
     /// Draws this row's end-of-level message around NewLocation. The local origin hides the field
     /// and is recomputed for each text as half its measured size, so every string is centred on
     /// its position.
     /// </summary>
     public virtual void drawresults(SpriteBatch spriteBatch, Vector2 NewLocation, float floatscale, SpriteFont ScoreFont, int LevelActiveWonOrFailed,int GamePerformance,int levelsunlocked,int CurrentLevel,Game1 Game1Instance)   
     {
          Vector2  origin;

            // On a loss, the failed text is followed by the detail line from
            // SetUpRoundsRemainingMEssage, centred on the fixed point (400, 235). The 0.4 scale is
            // passed directly, not through Game1Instance.Rescale as in draw.
            if (LevelActiveWonOrFailed == Gamestates.LevelLostVictory)//Fail
            {
                    origin = ScoreFont.MeasureString(stringLevelFailed);
                    origin = origin / 2;
                    spriteBatch.DrawString(ScoreFont, stringLevelFailed,Game1Instance.Reposition(NewLocation), new Color((int)red,(int)green,(int)blue), 0, origin, 0.4f, SpriteEffects.None, 0);

                    origin = ScoreFont.MeasureString(RoundThatAreLeftstring);
                    origin = origin / 2;
                    spriteBatch.DrawString(ScoreFont, RoundThatAreLeftstring, Game1Instance.Reposition(new Vector2(400, 235)), new Color((int)red,(int)green,(int)blue), 0, origin, 0.4f, SpriteEffects.None, 0);
            }
            // On a win, GamePerformance 0, 1 or 2 selects the ok, great or epic text; any other
            // value draws none of them, but the unlocked check below still runs.
            if (LevelActiveWonOrFailed == Gamestates.LevelWon)//pass
            {
                if (GamePerformance == 0)
                {
                    origin = ScoreFont.MeasureString(stringlevelcompleteOK);
                    origin = origin / 2;
                    spriteBatch.DrawString(ScoreFont, stringlevelcompleteOK, Game1Instance.Reposition(NewLocation), new Color((int)red,(int)green,(int)blue), 0, origin, 0.4f, SpriteEffects.None, 0);

                  
                }
                if (GamePerformance == 1)
                {
                    origin = ScoreFont.MeasureString(stringlevelcompletegreat);
                    origin = origin / 2;
                    spriteBatch.DrawString(ScoreFont, stringlevelcompletegreat, Game1Instance.Reposition(NewLocation), new Color((int)red,(int)green,(int)blue), 0, origin, 0.4f, SpriteEffects.None, 0);
                }

                if (GamePerformance == 2)
                {
                    origin = ScoreFont.MeasureString(stringlevelcompleteepic);
                    origin = origin / 2;
                    spriteBatch.DrawString(ScoreFont, stringlevelcompleteepic, Game1Instance.Reposition(NewLocation), new Color((int)red,(int)green,(int)blue), 0, origin, 0.4f, SpriteEffects.None, 0);
                }
               // The unlocked text is drawn 30 pixels below NewLocation only when CurrentLevel
               // equals levelsunlocked.
               if (levelsunlocked == CurrentLevel)
                    {

                            origin = ScoreFont.MeasureString(stringNewLevelUnlocked);
                            origin = origin / 2;
                            spriteBatch.DrawString(ScoreFont, stringNewLevelUnlocked, Game1Instance.Reposition(new Vector2(NewLocation.X, NewLocation.Y + 30)), new Color((int)red,(int)green,(int)blue), 0, origin, 0.4f, SpriteEffects.None, 0);
                    }
            }
     }


    }
}
