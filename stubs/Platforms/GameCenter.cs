// Stands in for the iOS Game Center manager and the platform friends request: no Game Center on this host.
using System.Collections.Generic;
using Spring.Comms;

namespace SpringSocial.SocialPlatforms
{
    public class IOSGameCenterManager : PlatformAccount
    {
        public bool GetIsAuthenticated()
        {
            return IsSignedIn();
        }
    }

    public class SocialPlatformManager
    {
        // No platform friend service answers here, so no request is started.
        public void GetFriendsFromSocialPlatform(List<SocialType> inPlatforms, SocialManagerMain inSocialManager, out bool WasStartedSuccesfully)
        {
            WasStartedSuccesfully = false;
        }
    }
}
