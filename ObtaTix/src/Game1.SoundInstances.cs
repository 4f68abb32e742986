/*
 * Manages the two lists of active sound instances, ActiveInstances and ActiveButtonInstances. It
 * resumes the ones that are paused, and disposes and removes the ones that have stopped. It can
 * also empty the regular list outright.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObtaTix
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Only entries in the Paused state are resumed. Playing or stopped entries are left as
        /// they are, and null entries are skipped but stay in the list.
        /// </summary>
        private void ResumeSoundEffects() {
            for (int x = ActiveInstances.Count - 1; x >= 0; x--) {
                if (ActiveInstances[x] != null) {
                    if (ActiveInstances[x].State == SoundState.Paused) {
                        ActiveInstances[x].Resume();
                    }
                }
            }

            for (int x = ActiveButtonInstances.Count - 1; x >= 0; x--) {
                if (ActiveButtonInstances[x] != null) {
                    if (ActiveButtonInstances[x].State == SoundState.Paused) {
                        ActiveButtonInstances[x].Resume();
                    }
                }
            }
        }

        private void CleanSoundEffects() {
            // Walking from the end lets RemoveAt(x) shift only entries already visited. For
            // example, with three entries, removing index 2 leaves indices 0 and 1 in place.
            for (int x = ActiveInstances.Count - 1; x >= 0; x--) {
                if (ActiveInstances[x] != null) {
                    if (ActiveInstances[x].State == SoundState.Stopped) {
                        // Dispose runs before removal because the list holds the only reference
                        // this code keeps.
                        ActiveInstances[x].Dispose();
                        ActiveInstances.RemoveAt(x);
                    }
                }
            }

            for (int x = ActiveButtonInstances.Count - 1; x >= 0; x--) {
                if (ActiveButtonInstances[x] != null) {
                    if (ActiveButtonInstances[x].State == SoundState.Stopped) {
                        ActiveButtonInstances[x].Dispose();
                        ActiveButtonInstances.RemoveAt(x);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes and removes every entry regardless of its state, leaving ActiveInstances empty
        /// while ActiveButtonInstances is untouched. Unlike the methods above, this one expects no
        /// null entries.
        /// </summary>
        private void ClearSoundEffects() {
            for (int x = ActiveInstances.Count - 1; x >= 0; x--) {
                ActiveInstances[x].Dispose();
                ActiveInstances.RemoveAt(x);
            }
        }
    }
}
