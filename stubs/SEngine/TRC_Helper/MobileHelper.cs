// Stands in for the maker's helper library TRC_Helper: quitting the app on a phone.
using System;

namespace TRC_Helper
{
    public static class MobileHelper
    {
        /// <summary>
        /// On this host quitting the app ends the program.
        /// </summary>
        public static void QuitMobileGame()
        {
            Environment.Exit(0);
        }
    }
}
