// Stands in for the Facebook SDK wrapper (FacebookManager, its callback manager, FacebookUser): no Facebook on this host.
using SpringSocial.SocialPlatforms;

namespace SpringSocial.Facebook
{
    public class FacebookUser
    {
    }

    public class FacebookCallbackManager
    {
        // Nothing on this host opens a Facebook screen, so no result is waited for.
        public void OnActivityResult(int requestCode, int resultCode, Android.Content.Intent data)
        {
        }
    }

    public class FacebookManager : PlatformAccount
    {
        FacebookCallbackManager mCallbackManager = new FacebookCallbackManager();
        Android.App.Activity mActivity;

        public void InitializeFacebookSDK(Android.App.Activity inActivity)
        {
            mActivity = inActivity;
        }

        public FacebookCallbackManager GetCallBackManager()
        {
            return mCallbackManager;
        }

        public FacebookUser GetUserInfo()
        {
            return IsSignedIn() ? new FacebookUser() : null;
        }
    }
}
