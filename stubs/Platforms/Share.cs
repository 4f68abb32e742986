// Stands in for the platform share sheet: it takes the screenshot asked for, but there is no share service on this host, so nothing is shared.
using SpringSocial.ScreenGrab;

namespace SpringSocial.Share
{
    public enum ShareTarget
    {
    }

    public class Sharemanager
    {
        bool mShareRequested;
        bool mScreenShotAsked;

        public void takeScreenShotNowAndShare(ShareTarget inTarget)
        {
            mShareRequested = true;
            mScreenShotAsked = false;
        }

        public void UpdateShareManager(ScreenShotManager inScreenShots)
        {
            if (!mShareRequested)
            {
                return;
            }
            if (!mScreenShotAsked)
            {
                inScreenShots.RequestScreenShot();
                mScreenShotAsked = true;
            }
            else if (inScreenShots.ScreenShot != null)
            {
                // The picture is ready; with no share service to hand it to, the request ends here.
                mShareRequested = false;
            }
        }
    }
}
