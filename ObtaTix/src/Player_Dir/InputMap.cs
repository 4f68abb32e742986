/*
 * Keeps per-frame gamepad state for one player in three bool arrays indexed by GamePadButtonType:
 * pressed this frame, held and released. UpdateInputMap polls pad one each frame, but only in
 * docked mode. It derives Back-button edges from the pad's Back button and the mouse's XButton1,
 * then ORs a fresh Back press into the B slot. CheckActivate queries the arrays, and ClearMost
 * clears selected entries. The rumble methods have empty bodies.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SEngine.Input;

namespace ObtaTix.Player_Dir
{
    class InputMap
    {
        public float YStickValue;
        public bool ControllerIsConnected;

        public Vector2 LStickValue;
        public Vector2 RStickValue;

        public bool[] GamePadButtonTypePressedThisFrame;
        public bool[] GamePadButtonTypeHeld;
        public bool[] GamePadButtonTypeReleasedFrame;

        float DeadZone = 0.2f;



        PlayerIndex ThisPlayerControllerIndex;

        public GamePadState currentState;

        internal static bool DebugPauseTapped;
        internal static bool DebugSpeedUpTapped;


        int playerindex = 0;
        public bool DebugSkipGameTapped;

        public InputMap(PlayerIndex _ThisPlayerControllerIndex)
        {

            // Sized by the NoButton value, so every enum member before NoButton is a valid index,
            // and NoButton itself is out of range.
            GamePadButtonTypePressedThisFrame = new bool[(int)GamePadButtonType.NoButton];
            GamePadButtonTypeHeld = new bool[(int)GamePadButtonType.NoButton];
            GamePadButtonTypeReleasedFrame = new bool[(int)GamePadButtonType.NoButton];


            ThisPlayerControllerIndex = _ThisPlayerControllerIndex;
        }

        /// <summary>
        /// With PressedNotHeld true, only this frame's press counts. Otherwise the held state
        /// counts, and a held hit also sets Obbenex_Player.IsUsingController, which the pressed
        /// branch never does.
        /// </summary>
        public bool CheckActivate(bool PressedNotHeld, GamePadButtonType button)
        {
            if (PressedNotHeld == true)
            {
                if (GamePadButtonTypePressedThisFrame[(int)button] == true)
                {
                    return true;
                }
            }
            else if (GamePadButtonTypeHeld[(int)button] == true)
            {
                Obbenex_Player.IsUsingController = true;
                return true;
            }


            return false;
        }

        public void DoRumbleForPressingCorrectButton() { }

        public void DoRumbleForPressingWrongButton() { }


        public void DoRumbleForTimeUp() { }

        public void GameOverRumble() { }





        /// <summary>
        /// Keep the Back button state between frames so the next call can tell a new press from a
        /// held one.
        /// </summary>
        bool MobilBackHeld, MobileBackReleased, MobileBackPressedThisFrame;

        /// <summary>
        /// Clears held shoulders, triggers and X, plus pressed A and B. Later CheckActivate calls
        /// treat those entries as inactive until they are set again, and other buttons keep their
        /// state.
        /// </summary>
        public void ClearMost()
        {
            GamePadButtonTypeHeld[(int)GamePadButtonType.RightShoulder] = false;
            GamePadButtonTypeHeld[(int)GamePadButtonType.LeftShoulder] = false;
            GamePadButtonTypeHeld[(int)GamePadButtonType.RightTrigger] = false;
            GamePadButtonTypeHeld[(int)GamePadButtonType.LeftTrigger] = false;


            GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.A] = false;
            GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.B] = false;
            GamePadButtonTypeHeld[(int)GamePadButtonType.X] = false;
        }



        public void UpdateInputMap(float DeltaTime)
        {
            // Outside docked mode nothing is polled, so currentState, ControllerIsConnected and
            // the arrays keep their last values.
            if (SEngine.Input.Switch.SwitchControllerConfig.GetSwitchMode() != SEngine.Input.Switch.SwitchMode.Docked)
            {
                return;
            }

            currentState = GamePad.GetState(PlayerIndex.One);
            ControllerIsConnected = currentState.IsConnected;

            // Builds pressed, held and released edges for the Back button from its raw pressed and
            // released states.
            // On this host the mouse's back button is the phone's Back button.
            bool MouseBack = Game1.PointerState().XButton1 == ButtonState.Pressed;
            // Either source counts as a press, but Back counts as released only when both the pad
            // button and the mouse button are up.
            PC_KeyState.UpdateKeyboardState(ref MobilBackHeld, ref MobileBackReleased, ref MobileBackPressedThisFrame,
                                currentState.Buttons.Back == ButtonState.Pressed || MouseBack,
                                currentState.Buttons.Back == ButtonState.Released && !MouseBack);

            // The OR only ever adds a press, so a B press already recorded this frame is kept.
            GamePadButtonTypePressedThisFrame[(int)GamePadButtonType.B] |= MobileBackPressedThisFrame;
        }

    }
}
