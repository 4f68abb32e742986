// Stands in for the maker's engine SEngine: its links to app-store pages and the browser (a host service).
using System.ComponentModel;
using System.Diagnostics;

namespace SEngine
{
    /// <summary>
    /// Store pages the game links to.
    /// </summary>
    public enum ExternalLinks
    {
        MoreGames,
        RateThisGame,
        HiraganaOnGooglePlay,
        ObbenexOnGooglePlay,
        SpaceLiftOnGooglePlay,
        ElleVioFullVersionOnGooglePlay,
        ElleVioOnGooglePlay,
        Hiragana_SpaceLiftOnGooglePlay
    }

    public static class AppStoreLinker
    {
        /// <summary>
        /// This host has no app store, so no page opens; the request is logged.
        /// </summary>
        public static void OpenAppStore(ExternalLinks inLink)
        {
            Logger.Print("No app store on this host: " + inLink);
        }

        /// <summary>
        /// Opens the address with the host's default opener, or logs that the host has none.
        /// </summary>
        public static void LaunchBrowser(string inUrl)
        {
            try
            {
                Process.Start(new ProcessStartInfo(inUrl) { UseShellExecute = true });
            }
            catch (Win32Exception e)
            {
                Logger.Print("No browser opened for " + inUrl + ": " + e.Message);
            }
        }
    }
}
