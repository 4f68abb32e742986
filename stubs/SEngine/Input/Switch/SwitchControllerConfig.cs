// Stands in for the maker's engine SEngine: its Nintendo Switch console mode (a device service).
namespace SEngine.Input.Switch
{
    public enum SwitchMode
    {
        Docked,
        Handheld
    }

    public static class SwitchControllerConfig
    {
        /// <summary>
        /// This host is not a handheld console: its screen and its controllers are apart, as when docked.
        /// </summary>
        public static SwitchMode GetSwitchMode()
        {
            return SwitchMode.Docked;
        }
    }
}
