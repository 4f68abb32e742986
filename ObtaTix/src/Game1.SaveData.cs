/*
 * Saves and restores the game's options and progress as plain-text files in isolated storage, with
 * one value per line, and also runs a full-screen black fade. Save_OptionsData and LoadData write
 * and read "options" field by field in the same fixed order. SaveScores and LoadScores do the same
 * for "highscore", "Playthroughs", "LockedLevels" and "LevelTimes", where per-level data sits in
 * LevelScores at index world*40+level. The readers take lines by position, so any field added,
 * removed or moved on the write side must be changed the same way on the read side. LoadScores
 * checks Pack3Purchased, so LoadData should run before it. UpdateScreenFade moves ScreenFadeAlpha
 * toward its target each frame, and DrawScreenFade paints the result.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.IO;
using System.Linq;
using System.IO.IsolatedStorage;

namespace ObtaTix
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Returns the user-scoped store for the application. Each caller wraps it in a using
        /// block, so a new store is opened and disposed for every load or save.
        /// </summary>
        private IsolatedStorageFile GetUserStoreAsAppropriateForCurrentPlatform()
        {

            return IsolatedStorageFile.GetUserStoreForApplication();
             

        }

        /// <summary>
        /// Resets option values, nag flags, unlock counters, evolution and pack purchases in memory
        /// only; nothing is written until a save runs. It does not touch level scores, lock states,
        /// TotalKnowledge, MusicActive or NumberOfTotalPlays.
        /// </summary>
        public void ResetToDefaults()
        {
            ObbenexNagShown = false;
            HiraganaNagShown = false;
            SpaceLiftNagShown = false;
            AtomicPilotNagShown = false;
            ObbenexRushNagShown = false;
            NumberOfTimesPlayed = 0;
            // A volume of 1.0 is the top of the range that Save_OptionsData stores as tenths, and
            // it is written as 10.
            SFXVolume = 1.0f;
            MaxVolume = 1.0f;
            KanjiModeActive = false;
            UnlockedTimeBonus = 0;
            UnlockedKnowledgeBonus = 0;
            UnlockedChainBonus = 0;
            UnlockedThemes = 0;
            UnlockedTimePenalty = 0;
            EvolutionLevel = 0;
            EvolutionProgress = 0;
            Pack1Purchased = false;
            Pack2Purchased = false;
            Pack3Purchased = false;
            KanjiModeActive = false;
            EffectsDrawValue = 1.0f;
        }

        /// <summary>
        /// Wipes progress by resetting the options, zeroing knowledge and each level's score and
        /// play count, and locking every level, then writes the result through SaveAllSaveData.
        /// That write is skipped when saving is disabled.
        /// </summary>
        public void DeleteAllSaveData()
        {
            ResetToDefaults();
            TotalKnowledge = 0;
            for (int i = 0; i < NumberOfWorlds; i++)
            {
                for (int ii = 0; ii < 40; ii++)
                {
                    LevelScores[i * 40 + ii].NumberOfTimesPlayed = 0;
                    LevelScores[i * 40 + ii].Score = 0;
                    LevelScores[i * 40 + ii].isLocked = true;
                    // LevelTimes has one entry per level slot from 0 to 39 and is shared by all
                    // worlds, so each pass of the outer loop sets the same 40 entries to 60.
                    LevelTimes[ii] = 60.0f;
                }
            }
            SaveAllSaveData();
        }

        /// <summary>
        /// Writes options and scores only when FlagSettings.DisableSave is false. The button
        /// strings are refreshed either way, so the UI still reflects the in-memory state.
        /// </summary>
        public void SaveAllSaveData()
        {


            if (FlagSettings.DisableSave == false)
            {
                Save_OptionsData();
                SaveScores();
            }
           
            UpdateButtonStrings();
            setupbuttonstrings();
        }

        public void Save_OptionsData()
        {

            string filename = "options";
            // FileMode.Create truncates any existing "options" file, so the file holds only the
            // lines written below.
            using (IsolatedStorageFile userStore = GetUserStoreAsAppropriateForCurrentPlatform())
            using (IsolatedStorageFileStream readerFileStream = new IsolatedStorageFileStream(filename, FileMode.Create, userStore))
            using (StreamWriter writer = new StreamWriter(readerFileStream))
            {
                writer.WriteLine(GetBoolTostring(MusicActive));
                // Volumes are stored as whole tenths and cut down, not rounded. For example, 0.75
                // becomes 7 and loads back as 0.7.
                int val = (int)(MaxVolume * 10);
                string valstring = val.ToString();
                writer.WriteLine(valstring);
                val = (int)(SFXVolume * 10);
                valstring = val.ToString();
                writer.WriteLine(valstring);
                writer.WriteLine(GetBoolTostring(Pack1Purchased));
                writer.WriteLine(GetBoolTostring(Pack2Purchased));
                writer.WriteLine(GetBoolTostring(Pack3Purchased));
                writer.WriteLine(GetBoolTostring(KanjiModeActive));
                writer.WriteLine(EffectsDrawValue.ToString());
                writer.WriteLine(NumberOfTimesPlayed.ToString());
                // The four nag flags before AtomicPilot must keep this exact order, ending with
                // ObbenexRush and then AtomicPilot, because LoadData reads them back in the same
                // sequence.
                writer.WriteLine(GetBoolTostring(ObbenexNagShown));
                writer.WriteLine(GetBoolTostring(HiraganaNagShown));
                writer.WriteLine(GetBoolTostring(SpaceLiftNagShown));
                writer.WriteLine(GetBoolTostring(ObbenexRushNagShown));
                writer.WriteLine(GetBoolTostring(AtomicPilotNagShown));
            }


        }

        /// <summary>
        /// Encodes a bool as "1" for true and "0" for false, which is the format GetStringtoBool
        /// expects.
        /// </summary>
        public string GetBoolTostring(bool thisbool)
        {
            string Mystring = "0";

            if (thisbool)
                Mystring = "1";

            return Mystring;

        }

        /// <summary>
        /// Only the integer 1 gives true; any other number gives false. A null line, which is what
        /// ReadLine returns past the end of a file, converts to 0 and so reads as false. Text that
        /// is not a number throws a FormatException.
        /// </summary>
        public bool GetStringtoBool(string MySTring)
        {

            bool Mybool = false;
            int num = Convert.ToInt32(MySTring);
            if (num == 1)
               Mybool = true;

            return Mybool;
        }

        /// <summary>
        /// Loads options only if the "options" file exists. Otherwise every field keeps its current
        /// value, and only the button strings are refreshed.
        /// </summary>
        public void LoadData()
        {
            string filename = "options";

            using (IsolatedStorageFile userStore = GetUserStoreAsAppropriateForCurrentPlatform())
            {
                if (userStore.FileExists(filename))
                {
                    using (IsolatedStorageFileStream readerFileStream = new IsolatedStorageFileStream(filename, FileMode.Open, userStore))
                    using (StreamReader reader = new StreamReader(readerFileStream))
                    {
                        MusicActive = GetStringtoBool(reader.ReadLine());
                        string readerdata = reader.ReadLine();
                        int val = Convert.ToInt32(readerdata);
                        // Turns the stored tenths back into a volume: 7 becomes 0.7.
                        MaxVolume = (float)val / 10;
                        readerdata = reader.ReadLine();
                        val = Convert.ToInt32(readerdata);
                        SFXVolume = (float)val / 10;
                        Pack1Purchased = GetStringtoBool(reader.ReadLine());
                        Pack2Purchased = GetStringtoBool(reader.ReadLine());
                        Pack3Purchased = GetStringtoBool(reader.ReadLine());
                        KanjiModeActive = GetStringtoBool(reader.ReadLine());
                        readerdata = reader.ReadLine();
                        EffectsDrawValue = (float)Convert.ToDouble(readerdata);
                        readerdata = reader.ReadLine();
                        // The stored launch count is raised by one on each load, so this launch is
                        // counted once the options are saved again. A count of 5 on disk becomes
                        // 6.
                        NumberOfTimesPlayed = Convert.ToInt32(readerdata);
                        NumberOfTimesPlayed++;



                        // The nag flags are the last lines in the file. In a shorter file the
                        // missing lines come back as null and read as false, which means "not
                        // shown".
                        readerdata = reader.ReadLine();
                        ObbenexNagShown = GetStringtoBool(readerdata);
                        readerdata = reader.ReadLine();
                        HiraganaNagShown = GetStringtoBool(readerdata);
                        readerdata = reader.ReadLine();
                        SpaceLiftNagShown = GetStringtoBool(readerdata);
                        readerdata = reader.ReadLine();
                        ObbenexRushNagShown = GetStringtoBool(readerdata);

                        readerdata = reader.ReadLine();
                        AtomicPilotNagShown = GetStringtoBool(readerdata);


                    }

                    // The sound-effects switch is taken from the loaded volume, so a saved volume
                    // of 0 turns effects off. This runs only when the options file was found.
                    if (SFXVolume == 0) SFXActive = false; else SFXActive = true;
                }
            }

            UpdateButtonStrings();
            setupbuttonstrings();
        }

        /// <summary>
        /// Reads "highscore" first. The other three files are read only when "highscore" exists,
        /// and each of those is also skipped if it is missing, leaving the matching in-memory
        /// values unchanged.
        /// </summary>
        public void LoadScores()
        {

  
            

            string filename = "highscore";

            using (IsolatedStorageFile userStore = GetUserStoreAsAppropriateForCurrentPlatform())
            {
                if (userStore.FileExists(filename))
                {
                    using (IsolatedStorageFileStream readerFileStream = new IsolatedStorageFileStream(filename, FileMode.Open, userStore))
                    using (StreamReader reader = new StreamReader(readerFileStream))
                    {
                        for (int i = 0; i < NumberOfWorlds; i++)
                        {
                            for (int ii = 0; ii < 40; ii++)
                            {
                                string readerdata = reader.ReadLine();
                                LevelScores[i * 40 + ii].Score = Convert.ToInt32(readerdata);
                            }
                        }
                        // After the NumberOfWorlds*40 score lines come nine totals, in the same
                        // order SaveScores writes them.
                        string readerInt = reader.ReadLine();
                        TotalKnowledge = Convert.ToInt32(readerInt);

                        readerInt = reader.ReadLine();
                        UnlockedTimeBonus = Convert.ToInt32(readerInt);

                        readerInt = reader.ReadLine();
                        UnlockedKnowledgeBonus = Convert.ToInt32(readerInt);

                        readerInt = reader.ReadLine();
                        UnlockedChainBonus = Convert.ToInt32(readerInt);

                        readerInt = reader.ReadLine();
                        UnlockedTimePenalty = Convert.ToInt32(readerInt);

                        readerInt = reader.ReadLine();
                        UnlockedThemes = Convert.ToInt32(readerInt);

                        readerInt = reader.ReadLine();
                        EvolutionLevel = Convert.ToInt32(readerInt);

                        readerInt = reader.ReadLine();
                        EvolutionProgress = Convert.ToInt32(readerInt);

                        readerInt = reader.ReadLine();
                        NumberOfTotalPlays = Convert.ToInt32(readerInt);

                    }
                    filename = "Playthroughs";
                    if (userStore.FileExists(filename))
                    {
                        using (IsolatedStorageFileStream readerFileStream = new IsolatedStorageFileStream(filename, FileMode.Open, userStore))
                        using (StreamReader reader = new StreamReader(readerFileStream))
                        {
                            for (int i = 0; i < NumberOfWorlds; i++)
                            {
                                for (int ii = 0; ii < 40; ii++)
                                {
                                    string readerdata = reader.ReadLine();
                                    LevelScores[i * 40 + ii].NumberOfTimesPlayed = Convert.ToInt32(readerdata);
                                }
                            }
                        }
                    }
                    filename = "LockedLevels";
                    if (userStore.FileExists(filename))
                    {
                        using (IsolatedStorageFileStream readerFileStream = new IsolatedStorageFileStream(filename, FileMode.Open, userStore))
                        using (StreamReader reader = new StreamReader(readerFileStream))
                        {
                            for (int i = 0; i < NumberOfWorlds; i++)
                            {
                                for (int ii = 0; ii < 40; ii++)
                                {
                                    string readerdata = reader.ReadLine();
                                    // A stored 1 means locked and any other number means unlocked,
                                    // which mirrors the 1/0 written by SaveScores.
                                    int isLocked = Convert.ToInt32(readerdata);
                                    if (isLocked == 1)
                                    {
                                        LevelScores[i * 40 + ii].isLocked = true;
                                    }
                                    else
                                    {
                                        LevelScores[i * 40 + ii].isLocked = false;
                                    }

                                    // Owning pack 3 overrides the saved flag and unlocks every
                                    // level. This depends on Pack3Purchased already having been
                                    // loaded by LoadData.
                                    if (Pack3Purchased)
                                    {
                                        LevelScores[i * 40 + ii].isLocked = false;
                                    }
                                }
                            }
                        }
                    }
                    filename = "LevelTimes";

                    if (userStore.FileExists(filename))
                    {
                        using (IsolatedStorageFileStream readerFileStream = new IsolatedStorageFileStream(filename, FileMode.Open, userStore))
                        using (StreamReader reader = new StreamReader(readerFileStream))
                        {
                            string readerdata;
                            // The current culture is cloned because its NumberFormat cannot be
                            // changed. Setting the decimal separator to "." lets a line such as
                            // "59.5" parse as 59.5 even when the system culture uses a comma.
                            System.Globalization.CultureInfo ci = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
                            ci.NumberFormat.NumberDecimalSeparator = ".";
                            // Only 40 times are read, one per level slot, matching the 40 that
                            // SaveScores writes.
                            for (int i = 0; i < 40; i++)
                            {
                                readerdata = reader.ReadLine();

                                LevelTimes[i] = float.Parse(readerdata, System.Globalization.NumberStyles.Any, ci);
                            }

                        }
                    }
                }
            }
        }


        public void SaveTimesBooted() { }

        /// <summary>
        /// Overwrites all four progress files with FileMode.Create. Each one is fully rewritten
        /// from the in-memory state in the order LoadScores expects.
        /// </summary>
        public void SaveScores()
        {
            string filename = "highscore";

            using (IsolatedStorageFile userStore = GetUserStoreAsAppropriateForCurrentPlatform())
            {
                using (IsolatedStorageFileStream readerFileStream = new IsolatedStorageFileStream(filename, FileMode.Create, userStore))
                using (StreamWriter writer = new StreamWriter(readerFileStream))
                {
                    for (int i = 0; i < NumberOfWorlds; i++)
                    {
                        for (int ii = 0; ii < 40; ii++)
                        {
                            // Scores are written world by world, 40 per world. The line position
                            // is what ties each value back to its LevelScores index on load.
                            writer.WriteLine(LevelScores[i * 40 + ii].Score);
                        }
                    }
                    writer.WriteLine(TotalKnowledge);
                    writer.WriteLine(UnlockedTimeBonus);
                    writer.WriteLine(UnlockedKnowledgeBonus);
                    writer.WriteLine(UnlockedChainBonus);
                    writer.WriteLine(UnlockedTimePenalty);
                    writer.WriteLine(UnlockedThemes);
                    writer.WriteLine(EvolutionLevel);
                    writer.WriteLine(EvolutionProgress);
                    // These nine totals must stay in this order, because LoadScores assigns them
                    // by position.
                    writer.WriteLine(NumberOfTotalPlays);
                }

                filename = "Playthroughs";
                using (IsolatedStorageFileStream playdataStream = new IsolatedStorageFileStream(filename, FileMode.Create, userStore))
               
                using (StreamWriter playdatawriter = new StreamWriter(playdataStream))
                {
                    {
                        for (int i = 0; i < NumberOfWorlds; i++)
                        {
                            for (int ii = 0; ii < 40; ii++)
                            {
                                playdatawriter.WriteLine(LevelScores[i * 40 + ii].NumberOfTimesPlayed);
                            }
                        }
                    }


                }

                filename = "LockedLevels";
                using (IsolatedStorageFileStream lockFileStream = new IsolatedStorageFileStream(filename, FileMode.Create, userStore))

                using (StreamWriter lockdatawriter = new StreamWriter(lockFileStream))
                {
                    {
                        for (int i = 0; i < NumberOfWorlds; i++)
                        {
                            for (int ii = 0; ii < 40; ii++)
                            {
                                // Each lock state is written as 1 or 0, so LoadScores can turn it
                                // back into a bool.
                                int isLocked = 0;
                                if (LevelScores[i * 40 + ii].isLocked)
                                {
                                    isLocked = 1;
                                }
                                lockdatawriter.WriteLine(isLocked);
                            }
                        }
                    }


                }

                filename = "LevelTimes";
                using (IsolatedStorageFileStream leveltimesFileStream = new IsolatedStorageFileStream("LevelTimes", FileMode.Create, userStore))

                using (StreamWriter leveltimewriter = new StreamWriter(leveltimesFileStream))
                {
                    {
                        for (int i = 0; i < 40; i++)
                        {
                            // Each float is written with the current culture's default formatting,
                            // and LoadScores parses it with "." as the decimal separator.
                            leveltimewriter.WriteLine(LevelTimes[i]);
                        }
                    }

                }
            }




        }



        /// <summary>
        /// Moves ScreenFadeAlpha toward ScreenFadeTargetAlpha, falling 5 per second and rising 2
        /// per second. At a DeltaTime of 0.016, a fade from 1 to 0 drops 0.08 per frame and takes
        /// about 13 frames, while a fade from 0 to 1 takes about 32 frames. Clamping keeps alpha
        /// between 0 and 1, so a target of 0 or 1 is reached exactly and the updates then stop.
        /// </summary>
        public void UpdateScreenFade()
        {
            if (ScreenFadeAlpha != ScreenFadeTargetAlpha)
            {
                if (ScreenFadeAlpha > ScreenFadeTargetAlpha)
                    ScreenFadeAlpha -= DeltaTime * 5;
                else
                    ScreenFadeAlpha += DeltaTime * 2;

                ScreenFadeAlpha = MathHelper.Clamp(ScreenFadeAlpha, 0, 1);
            }

        }

        public void DrawScreenFade()
        {
            if (ScreenFadeAlpha > 0)
            {
                // Draws WhitePixelRectangle from NumericTileSheet tinted black and scaled by
                // Reposition(ReferencescreenRes) so it covers the screen. Multiplying Color.Black
                // by ScreenFadeAlpha sets how opaque the overlay is.
                PointBlendBatch.Draw(NumericTileSheet, Vector2.Zero, WhitePixelRectangle, Color.Black * ScreenFadeAlpha, 0.0f, new Vector2(0, 0), Reposition(ReferencescreenRes), SpriteEffects.None, 0);
            }

        }
    }
}
