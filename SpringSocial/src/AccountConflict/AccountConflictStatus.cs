/*
 * Starts resolving an account conflict by passing the local pix ID, the server's pix ID and the
 * friend code to ServerQueryManager, then blocks game saves through a static SocialManagerMain
 * flag. ConflictInfo groups the same three strings into one object.
 */
using SpringSocial.ServerQuery;

namespace SpringSocial.AccountConflict
{
    public class AccountConflictStatus
    {
        internal static int GhostRetryCounter;

        internal static bool AccountWasResolvedSuccesfully;
        internal static bool AccountNeedsToRefreshData;

        internal static void SetAccountConflict(string LocalPixID, string ServerReturnedPixIDWeWillSwitchTo, string CurrentUserFriendCode)        
        {
            ServerQueryManager.TryToResolve_GhostConflict(LocalPixID, ServerReturnedPixIDWeWillSwitchTo, CurrentUserFriendCode);

            // Set right after the resolve request is issued, and nothing in SetAccountConflict
            // clears it again.
            SpringSocial.SocialManagerMain.BlockSaveGameDuringAccountConflict = true;            
        }
    }

    class ConflictInfo
    {
        public string LocalPixID;
        public string ServerReturnedPixIDWeWillSwitchTo;
        public string CurrentFriendCode;
        public ConflictInfo(string _LocalPixID, string _ServerReturnedPixIDWeWillSwitchTo, string UserFriendCode)
        {
            LocalPixID =_LocalPixID;
            ServerReturnedPixIDWeWillSwitchTo = _ServerReturnedPixIDWeWillSwitchTo;
            CurrentFriendCode = UserFriendCode;
        }
    }
}
