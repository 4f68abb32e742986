using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
   /// <summary>
   /// Holds one overlay gradient texture; type picks one of the three described below.
   /// </summary>
   internal class Gradients : ColoursClass
    {
        // this file has 3 textures with about 10% opacity so they can be toned and overlayed.
        // 0) plain overlay. 1) invert using overlay for light 2) linear iridescent with colour bend. 

        public Texture2D sprite;
        public Vector2 location, target;
        public int transitionspeed, rotation;
        public Vector2 scale;
        public int type;

        public Gradients(Texture2D Sprite, Vector2 Location, int Rotation, Vector2 Scale, int index)
        {
            active = false;
            sprite = Sprite;
            location = Location;
            rotation = Rotation;
            scale = Scale;
            // Starts inactive; it has to be switched on before it is used.
            type = index;         
        }
        
    }
}
