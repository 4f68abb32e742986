// Stands in for the maker's engine SEngine: its start-up call.
using Microsoft.Xna.Framework.Graphics;

namespace SEngine
{
    public static class Initialization
    {
        /// <summary>
        /// Nothing in this stand-in draws on its own, so it keeps nothing of the device.
        /// </summary>
        public static void InitializeSEngine(GraphicsDevice inGraphicsDevice)
        {
        }
    }
}
