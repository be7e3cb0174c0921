// Stand-in for Xamarin.Essentials.Platform (Android): the activity hook-ups MainActivity makes.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        // Permission requests here are answered as they are asked (Plugin.Permissions stand-in), so nothing waits for this.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
