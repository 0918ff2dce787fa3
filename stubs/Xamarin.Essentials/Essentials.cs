// Stand-in for Xamarin.Essentials as its Android build opens the browser and the dialer: with intents on the phone stand-in.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Platform = Android.App.Application;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchType
    {
        External
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public static class Browser
    {
        /// <summary>
        /// launchMode is ignored and every call sends an external VIEW intent, unlike
        /// Xamarin.Essentials, which can also open a system-preferred in-app browser.
        /// </summary>
        public static Task OpenAsync(Uri uri, BrowserLaunchType launchMode)
        {
            Platform.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.AbsoluteUri)).AddFlags(ActivityFlags.NewTask));
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                throw new ArgumentNullException(nameof(number));
            }
            if (!Platform.Context.PackageManager.HasSystemFeature(PackageManager.FeatureTelephony))
            {
                throw new FeatureNotSupportedException();
            }
            Platform.Context.StartActivity(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + number)).AddFlags(ActivityFlags.NewTask));
        }
    }
}
