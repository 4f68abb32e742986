using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// The game's save files go to the user's isolated storage, which .NET keeps under the folder
    /// XDG_DATA_HOME names: the Game collection points it at a temporary folder before any game is made.
    /// </summary>
    public sealed class TempSaveFolder : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ObtaTixSaves" + Guid.NewGuid().ToString("N"));

        public TempSaveFolder()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
        }

        /// <summary>Removes every save file, so the next game starts as on a new machine.</summary>
        public static void Clear()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                foreach (string name in store.GetFileNames())
                {
                    store.DeleteFile(name);
                }
            }
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Runs the game the host makes one frame at a time with the game's own Update and Draw and a
    /// fixed step, feeding the mouse through the game's pointer seam (Game1.PointerState).
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        static readonly MethodInfo UpdateMethod = typeof(Microsoft.Xna.Framework.Game).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly MethodInfo DrawMethod = typeof(Microsoft.Xna.Framework.Game).GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance);
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public readonly Game1 Game;
        MouseState mMouse;
        TimeSpan mTotal;

        public GameDriver()
        {
            RestoreStatics();
            // Songs stay off (the game's own switch): MonoGame's song streamer thread and
            // MediaPlayer.Stop can deadlock.
            typeof(Game1).Assembly.GetType("ObtaTix.FlagSettings").GetField("MusicDisabled", All).SetValue(null, true);
            Game1.PointerState = () => mMouse;
            Game = (Game1)Expose.GetAndMakeGame();
            Game.RunOneFrame();
            KeepNativeLibrariesLoaded();
        }

        /// <summary>
        /// The game's static fields as they were before any game ran. A program makes one game; the
        /// tests make many, so each new one gets back the statics' first values (numbers, flags,
        /// strings and unset references; objects made at start are kept as they are).
        /// </summary>
        static readonly System.Collections.Generic.List<(FieldInfo Field, object Value)> sStatics = SnapshotStatics();

        static System.Collections.Generic.List<(FieldInfo, object)> SnapshotStatics()
        {
            var statics = new System.Collections.Generic.List<(FieldInfo, object)>();
            foreach (Type type in typeof(Game1).Assembly.GetTypes())
            {
                if (type.IsGenericTypeDefinition)
                {
                    continue;
                }
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsLiteral && !field.IsInitOnly)
                    {
                        object value = field.GetValue(null);
                        if (value == null || value is string || field.FieldType.IsValueType)
                        {
                            statics.Add((field, value));
                        }
                    }
                }
            }
            return statics;
        }

        static void RestoreStatics()
        {
            foreach (var (field, value) in sStatics)
            {
                field.SetValue(null, value);
            }
        }

        /// <summary>
        /// MonoGame keeps the native entry points (OpenAL, GL) it got for the first game in static
        /// fields: when a game is disposed its libraries may be unloaded and come back elsewhere for
        /// the next game, leaving them dangling. One more reference on each keeps them where they are.
        /// </summary>
        static void KeepNativeLibrariesLoaded()
        {
            foreach (System.Diagnostics.ProcessModule module in System.Diagnostics.Process.GetCurrentProcess().Modules)
            {
                if (module.FileName.EndsWith(".so") || module.FileName.Contains(".so."))
                {
                    if (sKept.Add(module.FileName))
                    {
                        System.Runtime.InteropServices.NativeLibrary.TryLoad(module.FileName, out _);
                    }
                }
            }
        }

        static readonly System.Collections.Generic.HashSet<string> sKept = new System.Collections.Generic.HashSet<string>();

        public T Get<T>(string inName)
        {
            return (T)Field(inName).GetValue(Game);
        }

        public void Set(string inName, object inValue)
        {
            Field(inName).SetValue(Game, inValue);
        }

        public object Call(string inName, params object[] inArgs)
        {
            return typeof(Game1).GetMethod(inName, All).Invoke(Game, inArgs);
        }

        static FieldInfo Field(string inName)
        {
            FieldInfo field = typeof(Game1).GetField(inName, All);
            if (field == null)
            {
                throw new MissingFieldException("Game1", inName);
            }
            return field;
        }

        public void Frame(double inSeconds = 0.1)
        {
            TimeSpan step = TimeSpan.FromSeconds(inSeconds);
            mTotal += step;
            GameTime time = new GameTime(mTotal, step);
            UpdateMethod.Invoke(Game, new object[] { time });
            DrawMethod.Invoke(Game, new object[] { time });
        }

        public void Frames(int inCount, double inSeconds = 0.1)
        {
            for (int i = 0; i < inCount; i++)
            {
                Frame(inSeconds);
            }
        }

        /// <summary>Runs frames until the condition holds; false if it never did within the count.</summary>
        public bool Until(Func<bool> inCondition, int inMaxFrames = 600, double inSeconds = 0.1)
        {
            for (int i = 0; i < inMaxFrames; i++)
            {
                if (inCondition())
                {
                    return true;
                }
                Frame(inSeconds);
            }
            return inCondition();
        }

        /// <summary>The mouse at a point of the 800x480 reference space, on this back buffer.</summary>
        public void Mouse(float inX, float inY, bool inLeft, bool inBack = false)
        {
            Vector2 screen = new Vector2(inX, inY) / new Vector2(800, 480) * new Vector2(Game.GraphicsDevice.PresentationParameters.BackBufferWidth, Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            mMouse = new MouseState((int)Math.Round(screen.X), (int)Math.Round(screen.Y), 0, inLeft ? ButtonState.Pressed : ButtonState.Released,
                ButtonState.Released, ButtonState.Released, inBack ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released);
        }

        /// <summary>A short click: press for one frame, release, then frames of a tenth of a second to act on it.</summary>
        public void Click(float inX, float inY, int inFramesAfter = 3)
        {
            Mouse(inX, inY, true);
            Frame(0.02);
            Mouse(inX, inY, false);
            Frames(inFramesAfter);
        }

        /// <summary>Press, move in steps of one frame each, release.</summary>
        public void Drag(float inX0, float inY0, float inX1, float inY1, int inSteps, int inFramesAfter = 3)
        {
            for (int i = 0; i <= inSteps; i++)
            {
                Mouse(inX0 + (inX1 - inX0) * i / inSteps, inY0 + (inY1 - inY0) * i / inSteps, true);
                Frame(0.02);
            }
            Mouse(inX1, inY1, false);
            Frames(inFramesAfter);
        }

        /// <summary>
        /// From the start to the world row, clicking once a second through the splash (mode 6), the
        /// intro (5) and the logo (8); returns the frames spent in each of the three.
        /// </summary>
        public int[] ClickToMenu()
        {
            int[] modes = { 6, 5, 8 };
            int[] frames = new int[3];
            for (int i = 0; i < 1000 && Game.mode != 0; i++)
            {
                Frame();
                int stage = Array.IndexOf(modes, Game.mode);
                if (stage >= 0 && ++frames[stage] % 10 == 0)
                {
                    Click(400, 240, 0);
                }
            }
            Frames(20);
            return frames;
        }

        /// <summary>The live number tiles: value, circle (reverse), centre on screen.</summary>
        public System.Collections.Generic.List<(int Value, bool Circle, Vector2 Centre)> Tiles()
        {
            var tiles = new System.Collections.Generic.List<(int, bool, Vector2)>();
            foreach (object n in Get<System.Collections.IEnumerable>("Numbers"))
            {
                if (Of<bool>(n, "active") && !Of<bool>(n, "childof4"))
                {
                    float half = Of<int>(n, "SpriteWidth") * Of<float>(n, "scale") * 0.5f;
                    tiles.Add((Of<int>(n, "value"), Of<bool>(n, "reverse"), Of<Vector2>(n, "location") + new Vector2(half, half)));
                }
            }
            return tiles;
        }

        static T Of<T>(object inObject, string inName)
        {
            return (T)inObject.GetType().GetField(inName, All).GetValue(inObject);
        }

        /// <summary>
        /// A tile the round's rule allows now: squares go low to high and circles high to low, the
        /// other way round while the round is inverted.
        /// </summary>
        public (int Value, bool Circle, Vector2 Centre)? NextTile(bool inWrong = false)
        {
            var tiles = Tiles();
            foreach (var t in tiles)
            {
                bool ascending = t.Circle == Game.inverted;
                bool first = tiles.TrueForAll(o => o.Circle != t.Circle || (ascending ? o.Value >= t.Value : o.Value <= t.Value));
                bool last = tiles.TrueForAll(o => o.Circle != t.Circle || (ascending ? o.Value <= t.Value : o.Value >= t.Value));
                if (inWrong ? last && !first : first)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>Clicks the tiles in the rule's order until the level is won or lost.</summary>
        public void PlayToTheEnd(int inMaxFrames = 2000)
        {
            for (int i = 0; i < inMaxFrames && Game.LevelActiveWonOrFailed == 0; i++)
            {
                var next = NextTile();
                if (next == null)
                {
                    Frame(0.02);
                }
                else
                {
                    Mouse(next.Value.Centre.X, next.Value.Centre.Y, true);
                    Frame(0.02);
                    Mouse(next.Value.Centre.X, next.Value.Centre.Y, false);
                    Frame(0.02);
                }
            }
        }

        /// <summary>A click on the mouse's back button.</summary>
        public void Back(int inFramesAfter = 3)
        {
            Mouse(-1, -1, false, true);
            Frame(0.02);
            Mouse(-1, -1, false);
            Frames(inFramesAfter);
        }

        public void Dispose()
        {
            KeepNativeLibrariesLoaded();
            Game.Dispose();
            Game1.PointerState = Microsoft.Xna.Framework.Input.Mouse.GetState;
        }
    }
}
