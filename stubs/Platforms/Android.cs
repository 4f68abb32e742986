// Stands in for the Android host types (Xamarin.Android) that the social layer names: Activity, Result, Intent, Bitmap.
namespace Android.App
{
    public class Activity
    {
    }

    public enum Result
    {
        Canceled
    }
}

namespace Android.Content
{
    public class Intent
    {
    }
}

namespace Android.Graphics
{
    public class Bitmap
    {
    }
}
