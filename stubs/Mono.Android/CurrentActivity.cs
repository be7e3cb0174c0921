// Stand-in for Plugin.CurrentActivity: the activity the app's lifecycle callbacks last reported.
namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        /// <summary>
        /// Nothing here sets this, unlike the plugin's lifecycle callbacks, so it stays null until
        /// assigned.
        /// </summary>
        public Android.App.Activity Activity { get; set; }
    }
}
