// Stands in for the Google saved-games cloud save: no cloud service on this host, so nothing is ever saved there.
namespace SpringSocial.CloudSave
{
    public enum CloudSaveState
    {
        Idle,
        Saving_SaveFailed
    }

    public static class CloudSaveManager
    {
        public static CloudSaveState cloudesavestate;

        static GooglePlayServices.GooglePlayServicesManager mServices;
        static Android.Graphics.Bitmap mImage;

        public static void Init(GooglePlayServices.GooglePlayServicesManager inServices, Android.Graphics.Bitmap inImage)
        {
            mServices = inServices;
            mImage = inImage;
        }
    }
}
