// Stands in for the maker's engine SEngine: menu auto-repeat of a held direction.
namespace SEngine.Buttons
{
    public enum DirectionPressed
    {
        None,
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// A direction fires when first held, again after FirstPause, then every RepeatPause while it stays held.
    /// </summary>
    public class ButtonRepeater
    {
        public const float FirstPause = 0.4f;
        public const float RepeatPause = 0.12f;

        private DirectionPressed mHeld = DirectionPressed.None;
        private float mTimeLeft;

        /// <summary>
        /// True on the frames a direction fires, with that direction. Up wins over Down, Left and Right.
        /// </summary>
        public bool UpdateMenuRepeats(float inDeltaTime, out DirectionPressed outDirection, bool inUp, bool inDown, bool inLeft, bool inRight)
        {
            outDirection = inUp ? DirectionPressed.Up : inDown ? DirectionPressed.Down : inLeft ? DirectionPressed.Left : inRight ? DirectionPressed.Right : DirectionPressed.None;
            if (outDirection != mHeld)
            {
                mHeld = outDirection;
                ResetTimerAndCycle();
                return outDirection != DirectionPressed.None;
            }
            if (outDirection == DirectionPressed.None)
            {
                return false;
            }
            mTimeLeft -= inDeltaTime;
            if (mTimeLeft > 0)
            {
                return false;
            }
            mTimeLeft += RepeatPause;
            return true;
        }

        /// <summary>
        /// Starts the wait again, so a direction still held next fires only after FirstPause.
        /// </summary>
        public void ResetTimerAndCycle()
        {
            mTimeLeft = FirstPause;
        }

        public void AddToCurrentPause(float inSeconds)
        {
            mTimeLeft += inSeconds;
        }
    }
}
