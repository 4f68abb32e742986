/*
 * Turns held gamepad directions into cursor moves for several menus: a level-select screen with a
 * main row, a top item and an extras grid, a pause row, a retry/results row, a shop row and a
 * two-choice prompt. Each menu owns a ButtonRepeater that decides when a held direction counts as
 * a step. Each Update method returns true when its selection changed. The level-select cursor
 * lives in static fields, so ExitiedTimeTrail and ExitExtras can adjust it without an instance.
 * The other selections are instance fields that callers read back. The static Get helpers fold
 * zoom, menu position and fade alpha into yes/no gates.
 */
using ObtaTix.Player_Dir;
using Microsoft.Xna.Framework;
using SEngine.Buttons;

namespace ObtaTix.ContollerNavigation
{
    /// <summary>
    /// The three rows the level-select cursor can be on: a single top item, the main row, and the
    /// extras grid below it.
    /// </summary>
    enum LayerOfMenuSelected
    {
        TopWorldSygotte, MainRowOfZygottes, Extras_TimeTrial
    };
    class ControllerNavigationMatrix
    {
        /// <summary>
        /// One repeater per menu keeps repeat timing separate, so time spent holding a direction in
        /// one menu isn't counted in another.
        /// </summary>
        private ButtonRepeater buttonrepeater = new ButtonRepeater(),
            Pausebuttonrepeater = new ButtonRepeater(),
            PerksRepeater = new ButtonRepeater(),
            ShopRepeater = new ButtonRepeater();

        /// <summary>
        /// SelectedZygotte holds the index on the level-select screen. The main row uses 0 to 4, 5
        /// marks the top item, and -1 is set while the cursor is in the extras grid.
        /// LastzygotteModSelected is the main-row index to return to; -1 means none yet and becomes
        /// 0 on the first controller move.
        /// </summary>
        public static int SelectedZygotte = 0, LastzygotteModSelected = -1;
        public static LayerOfMenuSelected layerofmenu = LayerOfMenuSelected.MainRowOfZygottes;
        /// <summary>
        /// Last value of the ViewingZygotte argument. When it differs, the repeater is reset.
        /// </summary>
        private bool ViweingZygotteLastFrame;
        /// <summary>
        /// Set when Right from the top item jumps to index 4, so that a Left from 4 goes back to
        /// the top item rather than to 3.
        /// </summary>
        private bool WasOnTopRow;
        /// <summary>
        /// Mouse gate for the pause menu. It is 0 after StartPause, becomes 1 once TouchLocation.X
        /// is -1 or less, and becomes 2 when X is positive afterwards. DoActionNow is forced false
        /// until it reaches 2.
        /// </summary>
        private int MouseBoolSCheck;

        /// <summary>
        /// The extras grid is two columns of two. Buttons 0 and 1 are the top and bottom of the
        /// left column, and 2 and 3 are the right column.
        /// </summary>
        public static int SelectedExtrasButton = 0;
        public int ButtonForResultsScreen = 2;
        /// <summary>
        /// -1 means nothing selected. Outside time trial, 0 and 1 sit side by side; in time trial
        /// the side-by-side pair is 1 and 2. Down moves the selection to 2.
        /// </summary>
        public int RetrySelection = -1;
        /// <summary>
        /// Holds the row index saved when Down moves to 2, so Up can return to it.
        /// </summary>
        private int RetrySelectionLastFrame = -1;
        /// <summary>
        /// 0 and 1 form the top row, 2 is reached by Down, and -1 means nothing selected.
        /// </summary>
        public int ShopButton = 1;
        private int ShopButtonLastFrame = 1;
        public int SelectedUseKnowledge = 1;
        /// <summary>
        /// -1 until a controller is used or ResetPlayAnyway runs; after that it stays within 0 and
        /// 1.
        /// </summary>
        public int ViewWOrldsPlayANyWay = -1;


        /// <summary>
        /// Only a cursor left on index 4 is changed: both it and the remembered index move back to
        /// 3. Any other index is untouched.
        /// </summary>
        public static void ExitiedTimeTrail()
        {

            if (SelectedZygotte == 4)
            {
                LastzygotteModSelected = 3;
                SelectedZygotte = 3;
            }
        }

        /// <summary>
        /// Resets only the layer; SelectedZygotte and SelectedExtrasButton keep whatever values
        /// they had.
        /// </summary>
        public void ExitExtras()
        {
            ControllerNavigationMatrix.layerofmenu = LayerOfMenuSelected.MainRowOfZygottes;
        }

        /// <summary>
        /// Re-arms the gate in UpdateForPauseMenu. DoActionNow stays false until the touch X has
        /// gone to -1 or below and then positive again.
        /// </summary>
        public void StartPause()
        {
            this.MouseBoolSCheck = 0;
        }

        /// <summary>
        /// Selects the first option and calls ClearMost on the player's input map.
        /// </summary>
        public void ResetPlayAnyway(Obbenex_Player obbenexplayer)
        {
            this.ViewWOrldsPlayANyWay = 0; obbenexplayer.inputmap.ClearMost();
        }

        /// <summary>
        /// Has no repeater, so each call with a direction held steps once toward that end, clamped
        /// to 0 through 1. Left wins when both are held because Right sits in an else branch. Using
        /// a controller turns -1 into 0 so that something is highlighted.
        /// </summary>
        public void UpdatePlayANyway(Obbenex_Player obbenexplayer)
        {
            if (Obbenex_Player.IsUsingController)
            {
                if (this.ViewWOrldsPlayANyWay == -1)
                {
                    this.ViewWOrldsPlayANyWay = 0;
                }
            }
            if (obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyLeft])
            {
                if (this.ViewWOrldsPlayANyWay > 0)
                {
                    this.ViewWOrldsPlayANyWay--;
                }
            }
            else if (obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyRight])
            {
                if (this.ViewWOrldsPlayANyWay < 1)
                {
                    this.ViewWOrldsPlayANyWay++;
                }
            }


            obbenexplayer.inputmap.ClearMost();
        }

        /// <summary>
        /// Any repeated step marks the controller as in use. Left from -1 or 1 lands on 0, and from
        /// 2 lands on 1. Right steps up to a maximum of 2, for example 0 to 1 to 2. Down from 0 or
        /// 1 remembers that index and selects 2, and Up from 2 selects 1. Only one Direction comes
        /// per step, so at most one of these branches acts. Returns true when the selection moved.
        /// </summary>
        public bool UpdateShop(Obbenex_Player obbenexplayer, float DeltaTime)
        {
            bool Returnval = false;
            DirectionPressed Direction;

            if (ShopRepeater.UpdateMenuRepeats(DeltaTime, out Direction, obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.Up], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.Down], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyLeft], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyRight]))
            {
                Obbenex_Player.IsUsingController = true;
                if (Direction == DirectionPressed.Left)
                {

                    // Nothing selected (-1) and the right-hand top item (1) both go to 0.
                    if (this.ShopButton == -1 || this.ShopButton == 1)
                    {
                        this.ShopButton = 0;
                        Returnval = true;
                    }
                    else
                    {
                        if (this.ShopButton == -1)
                        {
                            this.ShopButton = 1;
                            Returnval = true;
                        }
                        if (this.ShopButton == 2)
                        {
                            this.ShopButton--;
                            Returnval = true;
                        }
                    }


                }
                else if (Direction == DirectionPressed.Right)
                {
                    if (this.ShopButton < 2)
                    {
                        this.ShopButton++;

                        Returnval = true;
                    }
                }

                if (Direction == DirectionPressed.Up)
                {
                    if (this.ShopButton == 2)
                    {
                        Returnval = true;
                        this.RetrySelection = this.RetrySelectionLastFrame;
                        if (this.ShopButtonLastFrame == -1 || this.ShopButton == 2)
                        {
                            this.ShopButtonLastFrame = 1;

                        }

                        if (this.ShopButton == 2 || this.ShopButton == -1)
                        {
                            this.ShopButton = 1;
                        }
                    }
                }
                // The current top-row index is stored in ShopButtonLastFrame before the move to 2.
                if (Direction == DirectionPressed.Down)
                {
                    if (this.ShopButton == 0 || this.ShopButton == 1)
                    {
                        this.ShopButtonLastFrame = this.ShopButton;
                        this.ShopButton = 2;
                        Returnval = true;

                    }
                }






            }
            return Returnval;
        }

        /// <summary>
        /// Outside time trial, Left from -1, 1 or 2 lands on 0 and Right from 0 lands on 1. Down
        /// from 0 or 1 stores that index and selects 2, and Up from 2 restores it. In time trial,
        /// Left lands on 1 and Right lands on 2. For example, Right from 0 becomes 1 and is then
        /// advanced to 2 within the same call. Returns true when a branch marks a change.
        /// </summary>
        public bool UpdateResults(Obbenex_Player obbenexplayer, float DeltaTime, bool IsTimeTrial)
        {
            bool Returnval = false;
            DirectionPressed Direction;

            if (PerksRepeater.UpdateMenuRepeats(DeltaTime, out Direction, obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.Up], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.Down], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyLeft], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyRight]))
            {
                Obbenex_Player.IsUsingController = true;
                if (Direction == DirectionPressed.Left)
                {

                    // Trace for time trial with 2 selected: the selection is set to 0, then
                    // immediately to 1.
                    if (this.RetrySelection == -1 || (this.RetrySelection == 1 && !IsTimeTrial) || (this.RetrySelection == 2 & IsTimeTrial))
                    {
                        this.RetrySelection = 0;
                        if (IsTimeTrial)
                        {
                            RetrySelection = 1;
                        }

                        Returnval = true;
                    }
                    else
                    {
                        if (this.RetrySelection == -1)
                        {
                            this.RetrySelection = 1;
                            Returnval = true;
                        }
                        if (this.RetrySelection == 2)
                        {
                            if (IsTimeTrial)
                            {
                                RetrySelection = 1;
                                RetrySelectionLastFrame = 2;
                            }
                            else
                            {
                                RetrySelection = 0;
                                RetrySelectionLastFrame = 1;
                            }
                            Returnval = true;
                        }
                    }


                }
                else if (Direction == DirectionPressed.Right)
                {
                    if (this.RetrySelection == 0)
                    {
                        this.RetrySelection = 1;

                        Returnval = true;
                    }

                    if ((IsTimeTrial && this.RetrySelection == 1))
                    {
                        RetrySelection = 2;

                    }

                }

                if (Direction == DirectionPressed.Up)
                {
                    // A saved -1 becomes 1, so Up always ends on a top-row item when nothing was
                    // saved.
                    if (this.RetrySelection == 2)
                    {
                        this.RetrySelection = this.RetrySelectionLastFrame;
                        if (this.RetrySelectionLastFrame == -1 || this.RetrySelection == 2)
                        {
                            this.RetrySelectionLastFrame = 1;

                        }

                        if (this.RetrySelection == -1)
                        {
                            this.RetrySelection = 1;
                        }
                        Returnval = true;
                    }
                }
                if (Direction == DirectionPressed.Down)
                {
                    if (this.RetrySelection == 0 || this.RetrySelection == 1)
                    {
                        this.RetrySelectionLastFrame = this.RetrySelection;
                        this.RetrySelection = 2;
                        Returnval = true;

                    }
                }




            }
            return Returnval;
        }

        /// <summary>
        /// True only when the fade alpha is exactly 1 and the menu is in one of two windows. The
        /// first is zoom at most 1 with origin X between -225 and 240. The second is origin X
        /// between -800 and -700 with zoom below 1.5. For example, alpha 1, zoom 1.2 and X -750
        /// gives true, but zoom 1.2 with X 0 gives false.
        /// </summary>
        public static bool GetCanScrollMenu(float FreezeZoom, float MenuOriginX, float KnowldgePurchaseAlpha)
        {
            return KnowldgePurchaseAlpha == 1 &&
                             ((FreezeZoom <= 1 && MenuOriginX >= -225 && MenuOriginX <= 240) ||
                             (MenuOriginX >= -800 && MenuOriginX <= -700 && FreezeZoom < 1.5f));
        }

        /// <summary>
        /// All checks are joined with &amp;&amp;, so CheckActivate is only called once the zoom,
        /// alpha and warning gates have passed.
        /// </summary>
        public static bool GetCanGoToGame(InputMap input, float FreezeZoom, float KnowledgePurchaseAlpha, bool DifficultyWarningOverride)
        {
            return FreezeZoom <= 1 && KnowledgePurchaseAlpha == 1 && !DifficultyWarningOverride && input.CheckActivate(true, GamePadButtonType.Confirm);
        }

        /// <summary>
        /// MenuZoom.X must equal 20 exactly, compared as a float. Left, Right or the shop button
        /// each count as the trigger.
        /// </summary>
        public static bool GetCanGToShopFromMainLevelSelectMenu(InputMap input, float FreezeZoom, bool DifficultyWarningOverride, Vector2 MenuZoom)
        {
            return FreezeZoom <= 1 && !DifficultyWarningOverride
                                            && MenuZoom.X == 20 && (input.CheckActivate(true, GamePadButtonType.AnyRight) || input.CheckActivate(true, GamePadButtonType.AnyLeft) || input.CheckActivate(true, GamePadButtonType.GoShop));
        }

        /// <summary>
        /// Moves PauseMode along a row with Left and Right only. Right goes 0 to 1, 1 to 4 and 4 to
        /// 3; Left goes 0 to 3, 3 to 4 and 4 to 1. The row order is therefore 1, 4, 3, and 0 means
        /// no highlight: Right from 0 enters at 1 and Left from 0 enters at 3.
        /// </summary>
        public void UpdateForPauseMenu(Obbenex_Player obbenexplayer, float DeltaTime, ref int PauseMode, ref bool DoActionNow, Vector2 TouchLocation, int Mode, int LevelActiveWonOrFailed, float FreezeZoom)
        {

            if (TouchLocation.X <= -1 && MouseBoolSCheck == 0)
            {
                MouseBoolSCheck = 1;
            }
            else if (TouchLocation.X > 0 && MouseBoolSCheck == 1)
            {
                MouseBoolSCheck = 2;
            }

            // This runs before the confirm check below, so a Confirm or Back press in the same
            // call still sets DoActionNow true.
            if (MouseBoolSCheck < 2)
            {
                DoActionNow = false;
            }

            DirectionPressed Direction;

            // Up and Down are passed as false, so vertical input never moves this menu.
            if (Pausebuttonrepeater.UpdateMenuRepeats(DeltaTime, out Direction, false, false, obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyLeft], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyRight]))
            {
                if (Direction == DirectionPressed.Right)
                {
                    if (PauseMode == 4)
                    {
                        PauseMode = 3;
                    }
                    else if (PauseMode == 1)
                    {
                        PauseMode = 4;
                    }
                    else if (PauseMode == 0)
                    {
                        PauseMode = 1;
                    }
                }
                if (Direction == DirectionPressed.Left)
                {
                    if (PauseMode == 3)
                    {
                        PauseMode = 4;
                    }
                    else if (PauseMode == 4)
                    {
                        PauseMode = 1;
                    }
                    else if (PauseMode == 0)
                    {
                        PauseMode = 3;
                    }
                }

            }

            if (obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Confirm) || obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back))
            {
                DoActionNow = true;

                // Back always selects 3. Confirm with nothing highlighted (0) also selects 3. For
                // example, PauseMode 1 with Back gives 3 and an action.
                if (PauseMode == 0 || obbenexplayer.inputmap.CheckActivate(true, GamePadButtonType.Back))
                {
                    PauseMode = 3;

                }
            }
        }

        /// <summary>
        /// Returns false without moving anything while the fade alpha is below 1. Navigation only
        /// runs in mode 0 while ViewingZygotte is true. The cursor moves between the top item (5),
        /// the main row (0 to 4) and the extras grid. Index 4 is an end slot: Up and Down are
        /// ignored there, and a pause is added on arriving at it. Returns true when the selection
        /// changed.
        /// </summary>
        public bool UpdateControllerNavigationMatrix(Obbenex_Player obbenexplayer, float DeltaTime, int mode, bool ViewingZygotte, float KnowldgePurchaseAlpha)
        {


            if (KnowldgePurchaseAlpha < 1)
            {
                return false;
            }



            bool Returnval = false;

            // Restarts the repeater's timer and cycle whenever the viewing flag flips.
            if (this.ViweingZygotteLastFrame != ViewingZygotte)
            {
                this.ViweingZygotteLastFrame = ViewingZygotte; 
                buttonrepeater.ResetTimerAndCycle();
            }

            DirectionPressed Direction;

            if (mode == 0)
            {

                if (ViewingZygotte)
                {
                    if (buttonrepeater.UpdateMenuRepeats(DeltaTime, out Direction, obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.Up], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.Down], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyLeft], obbenexplayer.inputmap.GamePadButtonTypeHeld[(int)GamePadButtonType.AnyRight]))
                    {

                        Obbenex_Player.IsUsingController = true;
                        // On the first controller step with nothing remembered, main-row 0 becomes
                        // the return point.
                        if (LastzygotteModSelected == -1)
                        {
                            LastzygotteModSelected = 0;
                        }

                        if (layerofmenu == LayerOfMenuSelected.Extras_TimeTrial)
                        {

                            if (Direction == DirectionPressed.Up)
                            {
                                // Up from the top of either column (button 0 or 2) leaves the grid
                                // for the main row at the remembered index and adds 0.2 to the
                                // repeater's current pause. Up from 1 or 3 moves up within its
                                // column.
                                if ((layerofmenu == LayerOfMenuSelected.Extras_TimeTrial && SelectedExtrasButton == 0) || SelectedExtrasButton == 2)
                                {
                                    SelectedZygotte = LastzygotteModSelected;
                                    Returnval = true;
                                    layerofmenu = LayerOfMenuSelected.MainRowOfZygottes;

                                    buttonrepeater.AddToCurrentPause(0.2f);

                                }
                                else if (ControllerNavigationMatrix.SelectedExtrasButton == 1)
                                {
                                    ControllerNavigationMatrix.SelectedExtrasButton--;
                                    Returnval = true;
                                }
                                else if (ControllerNavigationMatrix.SelectedExtrasButton == 3)
                                {
                                    Returnval = true;
                                    ControllerNavigationMatrix.SelectedExtrasButton--;
                                }

                            }
                            else if (Direction == DirectionPressed.Down)
                            {

                                // Down moves 0 to 1 and 2 to 3. Left and Right below switch
                                // columns and keep the row: 2 to 0, 3 to 1, 0 to 2 and 1 to 3.
                                if (ControllerNavigationMatrix.SelectedExtrasButton == 0)
                                {
                                    ControllerNavigationMatrix.SelectedExtrasButton++;
                                    Returnval = true;
                                }
                                else if (ControllerNavigationMatrix.SelectedExtrasButton == 2)
                                {
                                    ControllerNavigationMatrix.SelectedExtrasButton++;
                                    Returnval = true;
                                }

                            }
                            if (Direction == DirectionPressed.Left)
                            {
                                if (ControllerNavigationMatrix.SelectedExtrasButton == 2)
                                {
                                    ControllerNavigationMatrix.SelectedExtrasButton = 0;
                                    Returnval = true;
                                }
                                else if (ControllerNavigationMatrix.SelectedExtrasButton == 3)
                                {
                                    ControllerNavigationMatrix.SelectedExtrasButton = 1;
                                    Returnval = true;
                                }

                            }
                            else if (Direction == DirectionPressed.Right)
                            {
                                if (ControllerNavigationMatrix.SelectedExtrasButton == 0)
                                {
                                    ControllerNavigationMatrix.SelectedExtrasButton = 2;
                                    Returnval = true;
                                }
                                else if (ControllerNavigationMatrix.SelectedExtrasButton == 1)
                                {
                                    ControllerNavigationMatrix.SelectedExtrasButton = 3; Returnval = true;
                                }

                            }

                        }
                        else if (Direction == DirectionPressed.Down)
                        {
                            // Up and Down do nothing while index 4 is selected.
                            if (SelectedZygotte != 4)
                            {
                                // Down from the top item returns to the remembered main-row index.
                                // Down from the main row saves the index, enters the grid and sets
                                // SelectedZygotte to -1. SelectedExtrasButton is not reset, so the
                                // grid resumes on its previous button.
                                if (ControllerNavigationMatrix.layerofmenu == LayerOfMenuSelected.TopWorldSygotte)
                                {
                                    SelectedZygotte = LastzygotteModSelected;
                                    Returnval = true;
                                    layerofmenu = LayerOfMenuSelected.MainRowOfZygottes;
                                }
                                else if (ControllerNavigationMatrix.layerofmenu == LayerOfMenuSelected.MainRowOfZygottes)
                                {
                                    LastzygotteModSelected = SelectedZygotte;
                                    layerofmenu = LayerOfMenuSelected.Extras_TimeTrial;

                                    buttonrepeater.AddToCurrentPause(0.2f);
                                    SelectedZygotte = -1;
                                    Returnval = true;

                                }


                            }

                        }
                        else if (Direction == DirectionPressed.Up)
                        {

                            if (SelectedZygotte != 4)
                            {
                                // Stores the main-row index so that Down from the top item (5) can
                                // return to it.
                                if (ControllerNavigationMatrix.layerofmenu == LayerOfMenuSelected.MainRowOfZygottes)
                                {
                                    ControllerNavigationMatrix.layerofmenu = LayerOfMenuSelected.TopWorldSygotte;
                                    LastzygotteModSelected = SelectedZygotte;
                                    ControllerNavigationMatrix.SelectedZygotte = 5; Returnval = true;
                                }
                            }
                        }
                        else if (Direction == DirectionPressed.Left || Direction == DirectionPressed.Right)
                        {
                            if (ControllerNavigationMatrix.layerofmenu == LayerOfMenuSelected.MainRowOfZygottes)
                            {
                                if (Direction == DirectionPressed.Left)
                                {
                                    if (ControllerNavigationMatrix.SelectedZygotte > 0)
                                    {
                                        // Left from 4 goes to 3. If 4 was reached from the top
                                        // item, it goes back there instead, with 3 remembered for
                                        // the next Down.
                                        if (ControllerNavigationMatrix.SelectedZygotte == 4)
                                        {
                                            Returnval = true;

                                            buttonrepeater.AddToCurrentPause(0.2f);
                                            ControllerNavigationMatrix.SelectedZygotte -= 1;

                                            if (this.WasOnTopRow)
                                            {
                                                this.WasOnTopRow = false;
                                                ControllerNavigationMatrix.layerofmenu = LayerOfMenuSelected.TopWorldSygotte;
                                                LastzygotteModSelected = 3;
                                                SelectedZygotte = 5;
                                            }

                                        }
                                        else
                                        {
                                            ControllerNavigationMatrix.SelectedZygotte -= 1;
                                            Returnval = true;

                                            LastzygotteModSelected = SelectedZygotte;
                                        }

                                    }
                                }
                                else if (ControllerNavigationMatrix.SelectedZygotte < 4)
                                {
                                    // Right stops at 4, and reaching 4 adds a 0.2 pause to the
                                    // repeater.
                                    ControllerNavigationMatrix.SelectedZygotte += 1;
                                    Returnval = true;
                                    if (ControllerNavigationMatrix.SelectedZygotte == 4)
                                    {

                                        buttonrepeater.AddToCurrentPause(0.2f);

                                    }

                                    LastzygotteModSelected = SelectedZygotte;
                                }
                            }
                            else if (ControllerNavigationMatrix.layerofmenu == LayerOfMenuSelected.TopWorldSygotte)
                            {
                                // From the top item, Right jumps to main-row 4 and records
                                // WasOnTopRow, while Left jumps to 1.
                                if (Direction == DirectionPressed.Right)
                                {

                                    ControllerNavigationMatrix.layerofmenu = LayerOfMenuSelected.MainRowOfZygottes;
                                    ControllerNavigationMatrix.SelectedZygotte = 4;
                                    buttonrepeater.AddToCurrentPause(0.2f);
                                    Returnval = true;
                                    this.WasOnTopRow = true;
                                }
                                if (Direction == DirectionPressed.Left)
                                {

                                    ControllerNavigationMatrix.layerofmenu = LayerOfMenuSelected.MainRowOfZygottes;
                                    ControllerNavigationMatrix.SelectedZygotte = 1;
                                    Returnval = true;
                                    this.WasOnTopRow = false;
                                }
                            }

                        }



                    }
                }

            }
            return Returnval;

        }

    }
}
