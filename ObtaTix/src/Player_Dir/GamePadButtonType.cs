/*
 * Numbers gamepad actions from zero so that Count equals the number of actions before it; the
 * aliases at the end reuse existing values.
 */
namespace ObtaTix.Player_Dir
{
    public enum GamePadButtonType
    {
        Confirm,
        Back,
        DPadLeft,
        DPadRight,
        DPadUp,
        DPadDown,
        AnyLeft,
        AnyRight,
        AnyUp,
        AnyDown,
        Start_Pause,
        FireStandardWeapon,
        FireStandardLeftShot,
        FireRightShot,
        ShieldAbsorbActive,
        Spawn,
        GoShop,
        X,
        LeftShoulder,
        RightShoulder,
        LeftTrigger,
        RightTrigger,
        /// <summary>
        /// Count is 22, one past RightTrigger, so NoButton matches no real action.
        /// </summary>
        Count,
        NoButton = Count,
        /// <summary>
        /// A and Confirm are the same value, so a switch cannot use both as case labels.
        /// </summary>
        A = Confirm,
        B = Back,
        Up = AnyUp,
        Down = AnyDown
    }
}
