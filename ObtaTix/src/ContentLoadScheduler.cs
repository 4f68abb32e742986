/*
 * Queues asset loads and runs them through a ContentManager one at a time in first-in, first-out
 * order. Each ContentLoaderEntry holds a path, a content kind and a container object whose field
 * receives the loaded Song, SoundEffect or Texture2D. AddContent enqueues an entry and calls
 * DoLoad, which starts the head entry only when the static busy flag is clear. The entry loads
 * synchronously, then calls LoadAssetComplete, which clears the flag and calls DoLoad again, so
 * the queue drains in nested calls before AddContent returns. The queue and flag are static and
 * shared by every caller.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace ObtaTix
{
    class ContentLoaderEntry
    {
        ContentManager ref_contentmanager;
        string FullPath;
        ContentType Contenttype;
        /// <summary>
        /// Only the container that matches Contenttype is set by a constructor; the other two stay
        /// null.
        /// </summary>
        SongContainer ref_ThisSong;
        TextureContainer ref_ThisTexture;
        SoundEffectContainer ref_soundeffect;
        ContentLoadScheduler.Del_LoadComplete TryNextLoadDelegate;

        /// <summary>
        /// The ref parameter is only read: the entry keeps the container object and later writes
        /// the asset into its field, so the caller sees the result through that same object.
        /// </summary>
        public ContentLoaderEntry(ContentManager _ref_contentmanager, 
                             string _FullPath, 
                             ref SongContainer _ref_ThisSong)
        {            
            ref_contentmanager = _ref_contentmanager;
            FullPath = _FullPath;
            Contenttype = ContentType._Song;
            ref_ThisSong = _ref_ThisSong;
        }

        public ContentLoaderEntry(ContentManager _ref_contentmanager,
                                        string _FullPath,
                                        ref TextureContainer _ref_ThisTexture)
        {
            ref_contentmanager = _ref_contentmanager;
            FullPath = _FullPath;
            Contenttype = ContentType._Texture2D;
            ref_ThisTexture = _ref_ThisTexture;
        }

        public ContentLoaderEntry(ContentManager _ref_contentmanager,
                                        string _FullPath,
                                        ref SoundEffectContainer _ref_soundeffect)
        {
            ref_contentmanager = _ref_contentmanager;
            FullPath = _FullPath;
            Contenttype = ContentType._SoundEffect;
            ref_soundeffect = _ref_soundeffect;
        }

        /// <summary>
        /// ContentManager.Load runs before the callback, so the container is filled by the time the
        /// scheduler moves on. If Load throws, the callback is not reached and IsCurrentlyLoading
        /// stays true, so DoLoad starts no further entries.
        /// </summary>
        public void DoLoad(ContentLoadScheduler.Del_LoadComplete TryNextLoadDelegate)
        {
            switch (Contenttype)
            {
                case ContentType._Song:
                    ref_ThisSong.song = ref_contentmanager.Load<Song>(FullPath);
                    break;
                case ContentType._SoundEffect:
                    ref_soundeffect.soundeffect = ref_contentmanager.Load<SoundEffect>(FullPath);
                    break;
                case ContentType._Texture2D:
                    ref_ThisTexture.ThisTexture = ref_contentmanager.Load<Texture2D>(FullPath);
                    break;
            }
            TryNextLoadDelegate();

        }

    }

    class ContentLoadScheduler
    {
        public delegate void Del_LoadComplete();
        
        /// <summary>
        /// Set in DoLoad before an entry's load and cleared in LoadAssetComplete, so only one entry
        /// runs at a time even though the completion callback calls DoLoad again.
        /// </summary>
        static bool IsCurrentlyLoading = false;
        static List<ContentLoaderEntry> contentstilltoload = new List<ContentLoaderEntry>();

        internal static void LoadContent()
        {
            
        }

        internal static void AddContent(ContentLoaderEntry contentLoaderEntry)
        {
            contentstilltoload.Add(contentLoaderEntry);
            DoLoad();
        }

        internal static void LoadAssetComplete()
        {
            bool HasLoadedSucessfully = IsCurrentlyLoading;
            IsCurrentlyLoading = false;
            DoLoad();
        }

        internal static void DoLoad()
        {
            if (contentstilltoload.Count > 0 && IsCurrentlyLoading == false)
            {
                IsCurrentlyLoading = true;
                ContentLoaderEntry c = contentstilltoload[0];
                // The entry leaves the queue before its load starts, so the nested DoLoad from its
                // completion picks the next entry rather than this one.
                contentstilltoload.RemoveAt(0);
                SEngine.Logger.Print("==== CONTENT IS BEING LOADED ====");
                c.DoLoad(LoadAssetComplete);
            }
        }

    }

    class SongContainer
    {
        public Song song;       
    }

    class SoundEffectContainer
    {
        public SoundEffect soundeffect;
    }

    /// <summary>
    /// textureName comes from the constructor; ThisTexture stays null until a ContentLoaderEntry
    /// for this container has run.
    /// </summary>
    class TextureContainer
    {
        public Texture2D ThisTexture;
        public string textureName;

        public TextureContainer(string _textureName)
        {
            this.textureName = _textureName;
        }
    }

}
