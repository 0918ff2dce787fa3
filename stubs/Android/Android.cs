// Stand-in for Mono.Android and Xamarin.Forms' Android platform: one phone, its installed packages and features, the
// intents started on it, and Phone.Run, which starts the app's MainLauncher activity and shows its page as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;

namespace Android
{
    public static class Phone
    {
        // args: [--installed PACKAGE,PACKAGE] [--no-telephony]
        public static void Run(Assembly app, string[] args)
        {
            var device = Android.App.Application.Context.PackageManager;
            var installed = Array.IndexOf(args, "--installed");
            device.InstalledPackages = installed < 0 ? new string[0] : args[installed + 1].Split(',');
            device.SystemFeatures = args.Contains("--no-telephony") ? new string[0] : new[] { PackageManager.FeatureTelephony };
            var launcher = app.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            ((Activity)Activator.CreateInstance(launcher)).Create();

            // as a renderer does: a cell for each item, from the ListView's template
            var list = Shown(Xamarin.Forms.Application.Current.MainPage).OfType<ListView>().First();
            var items = list.ItemsSource.Cast<object>().ToList();
            var cells = items.Select(item => (ViewCell)list.ItemTemplate.CreateContent()).ToList();
            Console.WriteLine(Text(list.Header));
            for (var row = 0; row < items.Count; row++)
            {
                cells[row].BindingContext = items[row];
                Console.WriteLine($"{row}  {Text(cells[row])}");
            }
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                var open = line.StartsWith("open ");
                if (!int.TryParse(open ? line.Substring(5) : line, out var row) || row < 0 || row >= items.Count)
                {
                    Console.WriteLine($"There is no row {line}.");
                }
                else if (open)
                {
                    Shown(cells[row]).OfType<Button>().FirstOrDefault()?.SendClicked();
                }
                else
                {
                    list.SelectedItem = items[row];
                }
            }
        }

        static IEnumerable<BindableObject> Shown(BindableObject element) => element is VisualElement visual && !visual.IsVisible
            ? Enumerable.Empty<BindableObject>() : element.LogicalChildren.SelectMany(Shown).Prepend(element);

        static string Text(BindableObject element)
        {
            var shown = Shown(element).ToList();
            return string.Join(" | ", shown.OfType<Label>().Select(label => label.Text).Concat(shown.OfType<Button>().Select(button => $"[{button.Text}]")));
        }
    }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        /// <summary>
        /// Empty here; on Android every override must call the base OnCreate, or the activity fails
        /// with SuperNotCalledException.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void Create() => OnCreate(null);
    }

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Net
{
    public class Uri
    {
        string uriString;

        public static Uri Parse(string uriString) => new Uri { uriString = uriString };

        public override string ToString() => uriString;
    }
}

namespace Android.Content
{
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    /// <summary>
    /// StartActivity here only prints the intent and never checks its flags, while Android throws
    /// when a context that is not an activity starts one without NewTask.
    /// </summary>
    public class Context
    {
        static readonly PackageManager device = new PackageManager();

        public PackageManager PackageManager => device;

        // the device opens the intent's activity: here, a line that says which
        public void StartActivity(Intent intent) => Console.WriteLine($"StartActivity: {intent.Action} {(object)intent.Data ?? intent.Package} [{intent.Flags}]");
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionDial = "android.intent.action.DIAL";

        public Intent(string action, Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }
        public Net.Uri Data { get; }
        public string Package { get; set; }
        public ActivityFlags Flags { get; set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }
}

namespace Android.Content.PM
{
    public class PackageManager
    {
        public const string FeatureTelephony = "android.hardware.telephony";

        public string[] InstalledPackages { get; set; }
        public string[] SystemFeatures { get; set; }

        public Intent GetLaunchIntentForPackage(string packageName) =>
            InstalledPackages.Contains(packageName) ? new Intent(Intent.ActionMain) { Package = packageName } : null;

        public bool HasSystemFeature(string featureName) => SystemFeatures.Contains(featureName);
    }
}

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>
        /// Only sets the platform name, unlike Xamarin.Forms, whose Init also sets up the Android
        /// platform services and renderers.
        /// </summary>
        public static void Init(Context activity, Bundle bundle) => Device.RuntimePlatform = "Android";
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        /// <summary>
        /// Only records the app as current; Xamarin.Forms also renders its MainPage into the
        /// activity.
        /// </summary>
        protected void LoadApplication(Application application) => Application.Current = application;
    }
}
