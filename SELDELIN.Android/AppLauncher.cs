/*
 * Implements IAppLauncher for Xamarin.Forms' DependencyService, keyed by package name. The install
 * check and the launch both ask the package manager for a launch intent, and null means there is
 * nothing to launch. In that case OpenExternalApp starts nothing and returns false, which lets a
 * caller fall back to ViewAppInStore.
 */
using Android.Content;
using SELDELIN.Droid;
using SELDELIN.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(AppLauncher))]
namespace SELDELIN.Droid
{
    public class AppLauncher : IAppLauncher
    {
        public bool IsAppInstalled(string app)
        {
            return LaunchIntent(app) != null;
        }

        public bool OpenExternalApp(string app)
        {
            var intent = LaunchIntent(app);
            if (intent == null)
            {
                return false;
            }
            // NewTask is needed because the activity is started from the application context, not
            // from an activity.
            Android.App.Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
            return true;
        }

        public void ViewAppInStore(string app)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + app));
            Android.App.Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
        }

        Intent LaunchIntent(string app)
        {
            return Android.App.Application.Context.PackageManager.GetLaunchIntentForPackage(app);
        }
    }
}
