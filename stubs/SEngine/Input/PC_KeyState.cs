// Stands in for the maker's engine SEngine: its key-state edges (held, released, pressed this frame).
namespace SEngine.Input
{
    public static class PC_KeyState
    {
        /// <summary>
        /// From this frame's raw state and last frame's held flag: pressed this frame on the way down,
        /// released on the way up, held while down.
        /// </summary>
        public static void UpdateKeyboardState(ref bool inoutHeld, ref bool inoutReleased, ref bool inoutPressedThisFrame, bool inIsDown, bool inIsUp)
        {
            inoutPressedThisFrame = inIsDown && !inoutHeld;
            inoutReleased = inIsUp && inoutHeld;
            inoutHeld = inIsDown;
        }
    }
}
