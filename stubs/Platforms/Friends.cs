// Stands in for the platform friends lookup across signed-in accounts: no platform friend service on this host.
using System.Collections.Generic;

namespace SpringSocial.Friends
{
    public static class PlatformFreindsGetter
    {
        public static List<SocialPair> GetFriendsFromAllSignedInAccounts_PlatformCallNotFriendsList(SocialManager_SocialType_Deprecate inSocialType)
        {
            return new List<SocialPair>();
        }
    }
}
