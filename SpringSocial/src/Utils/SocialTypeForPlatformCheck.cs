/*
 * Decides whether a social type goes on the update list: Google returns true, and every other type
 * returns false.
 */
using SpringSocial;
using Spring.Comms;

namespace SpringSocial.Utils
{
    class SocialTypeForPlatformCheck
    {
        internal static bool ShouldThisSocialTypeBeAddedToUpdateList(SocialType socialtype)        
        {
            if (socialtype == SocialType.Google)
            {
                return true;
            }            
            return false;
        }        
    }
}
