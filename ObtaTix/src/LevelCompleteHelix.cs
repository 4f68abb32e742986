/*
 * Declares a ColoursClass subtype whose constructor does nothing, so it adds no state or behaviour
 * of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ObtaTix
{
    class LevelCompleteHelix : ColoursClass
    {

        public LevelCompleteHelix()
        {

            

        }

    }
}
