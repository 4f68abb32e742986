// Stands in for Google Play Games sign-in (PlayServicesManager) and Google Play Services' activity-result hook: no Google services on this host.
using SpringSocial.SocialPlatforms;

namespace SpringSocial.PlayServices
{
    public class PlayServicesManager : PlatformAccount
    {
        public GooglePlayServices.GooglePlayServicesManager gpgsm;

        public PlayServicesManager(Android.App.Activity inActivity)
        {
            gpgsm = new GooglePlayServices.GooglePlayServicesManager();
        }
    }
}

namespace GooglePlayServices
{
    public class GooglePlayServicesManager
    {
        // The request code the saved-games screen is opened with.
        public const int googleApiSaveGamesCode = 9009;

        // Nothing on this host opens a Google screen, so no result is waited for.
        public void OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
        }
    }
}
