/*
 * Keeps a table of songs indexed by SongName and plays entries from it through MediaPlayer.
 * LoadMusicDuringSplach creates the table, loads the menu song and ObbenexNoteCut at once, and
 * queues the other tracks with ContentLoadScheduler, passing each table slot by reference.
 * PlaySpecificSong reads the table later, so the load method must run first. If a requested track
 * has not arrived yet, playback falls back to the first queued track that has loaded, or to the
 * menu song.
 */
using Microsoft.Xna.Framework.Media;

namespace ObtaTix.Audio
{
    /// <summary>
    /// Song table indexed by SongName. Menu and ObbenexNoteCut load at once; the rest are queued
    /// and may still be null.
    /// </summary>
    class MusicManager
    {
        internal static SongContainer[] songs;

        public static void LoadMusicDuringSplach()
        {
            // The length comes from SongName.Count, so every enum value before Count gets a slot.
            songs = new SongContainer[(int)SongName.Count];

            // Every slot gets a container up front, so the load checks below only need to test
            // .song for null, never the slot itself.
            for (int i = 0; i < songs.Length; i++)
            {
                songs[i] = new SongContainer();
            }


            //music
            songs[(int)SongName.Music_Menu].song = Game1.MusicMngr.Load<Song>("Sound/Music_Menu");
            songs[(int)SongName.ObbenexNoteCut].song = Game1.MusicMngr.Load<Song>("Sound/ObbenexNoteCut");

            // These tracks are only queued here. Until the scheduler fills a slot, its song stays
            // null and CheckSongLoaded reports false for it.
            ContentLoadScheduler.AddContent(new ContentLoaderEntry(Game1.MusicMngr, "Sound/Music_01", ref songs[(int)SongName.Music_01]));
            ContentLoadScheduler.AddContent(new ContentLoaderEntry(Game1.MusicMngr, "Sound/Music_02", ref songs[(int)SongName.Music_02]));
            ContentLoadScheduler.AddContent(new ContentLoaderEntry(Game1.MusicMngr, "Sound/Music_03", ref songs[(int)SongName.Music_03]));
            ContentLoadScheduler.AddContent(new ContentLoaderEntry(Game1.MusicMngr, "Sound/Music_04", ref songs[(int)SongName.Music_04]));
            ContentLoadScheduler.AddContent(new ContentLoaderEntry(Game1.MusicMngr, "Sound/Music_05", ref songs[(int)SongName.Music_05]));
            ContentLoadScheduler.AddContent(new ContentLoaderEntry(Game1.MusicMngr, "Sound/Music_jellyfish", ref songs[(int)SongName.Music_jellyfish]));
        }

        static bool CheckSongLoaded(SongName songname)
        {
            return songs[(int)songname].song != null;
        }

        /// <summary>
        /// Scans the queued tracks in this fixed order and returns the first one that has loaded.
        /// For example, with only Music_03 and Music_jellyfish in, it returns Music_03. With none
        /// loaded it returns Music_Menu, which was loaded synchronously.
        /// </summary>
        static SongName FindLoadedSong()
        {
            SongName[] songsearch = { SongName.Music_01, SongName.Music_02, SongName.Music_03, SongName.Music_04, SongName.Music_05, SongName.Music_jellyfish } ;
            for (int i = 0; i < songsearch.Length; i++)
            {
                if (songs[(int)songsearch[i]].song != null)
                {
                    return songsearch[i];
                }
            }
            return SongName.Music_Menu;

        }

        /// <summary>
        /// Does nothing while music is disabled. A song that hasn't loaded is swapped for
        /// FindLoadedSong's pick, and the volume is set before Play starts it.
        /// </summary>
        internal static void PlaySpecificSong(SongName songname, float Volume)
        {


            if (!FlagSettings.MusicDisabled)
            {

                if (!CheckSongLoaded(songname))
                {
                    songname = FindLoadedSong();
                }



                MediaPlayer.Volume = Volume;
                MediaPlayer.Play(songs[(int)songname].song);
            }
        }
    }

    /// <summary>
    /// The values double as indices into MusicManager.songs, so Count must stay last for the table
    /// length to cover every song.
    /// </summary>
    public enum SongName
    {
        Music_Menu,
        Music_jellyfish,
        ObbenexNoteCut,
        Music_01,
        Music_02,
        Music_03,
        Music_04,
        Music_05,
        Count
    }

}
