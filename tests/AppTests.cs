/*
 * Runs the app end to end. Each test types rows into a redirected console, Phone.Run starts
 * MainActivity with the given device flags, and the printed lines are compared. Phone.Run resets
 * the installed packages and the features on every start, so flags from one test do not carry into
 * the next.
 */
using System;
using System.IO;
using System.Linq;
using Android;
using SELDELIN.Droid;
using SELDELIN.Services;
using Xamarin.Forms;
using Xunit;

namespace SELDELIN.Tests
{
    public class AppTests
    {
        // starts the app through MainActivity on the phone stand-in, as the start command does, and types the input
        static string[] Run(string input, params string[] args)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            Phone.Run(typeof(MainActivity).Assembly, args);
            // RemoveEmptyEntries drops the empty piece after the final newline, so only printed
            // lines remain.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        // what the phone did after it showed the header and the 11 rows
        static string Taps(string input, params string[] args) => string.Join("\n", Run(input, args).Skip(12));

        [Fact]
        public void ListShowsHeadingsAndRowsInOrder()
        {
            var names = new[] { "Apps for All-School Communication", "SchoolRush", "Lookup", "Mascot Media", "Apps for Teaching and Learning",
                "PowerSchool", "FreshGrade", "Kaymbu", "Stay Up To Date and Contact Us", "Calendar", "Call us" };
            var lines = Run("");
            // These are the header and 11 rows; empty input makes the first ReadLine return null,
            // so the loop prints nothing more.
            Assert.Equal(12, lines.Length);
            for (var row = 0; row < names.Length; row++)
            {
                Assert.StartsWith($"{row}  {names[row]}", lines[row + 1]);
            }
            // Text puts button texts after the labels, so only rows whose visible cell holds a
            // button end this way.
            Assert.Equal(8, lines.Count(line => line.EndsWith(" | [Open]")));
        }

        [Fact]
        public void TappingCalendarOpensItsUrl()
        {
            Assert.Equal("StartActivity: android.intent.action.VIEW https://lookup.cedarhill.example/hc/en-us/articles/115008130127-School-Calendars [NewTask]", Taps("9"));
        }

        [Fact]
        public void CallUsDialsTheSchoolOrSaysCallingIsNotAvailable()
        {
            Assert.Equal("StartActivity: android.intent.action.DIAL tel:5555550123 [NewTask]", Taps("10"));
            // --no-telephony empties the features, so the dialer stub throws
            // FeatureNotSupportedException and an alert is expected instead of an intent.
            Assert.Equal("Alert: Calling Not Available: This device does not support making a phone call [OK]", Taps("10", "--no-telephony"));
        }

        [Fact]
        public void AppRowOpensAnInstalledAppElseItsStorePage()
        {
            Assert.Equal("StartActivity: android.intent.action.MAIN com.powerschool.portal [NewTask]", Taps("5", "--installed", "com.powerschool.portal"));
            // "open 7" clicks the row's button rather than selecting the row; with nothing
            // installed, a store VIEW intent is expected.
            Assert.Equal("StartActivity: android.intent.action.VIEW market://details?id=com.kaymbu.parentapp [NewTask]", Taps("open 7"));
        }

        [Fact]
        public void TappingAHeadingStartsNothing()
        {
            Assert.Empty(Taps("0"));
        }

        [Fact]
        public void OnIosPowerSchoolLearningIsListedAndIconsAreUnderImages()
        {
            // Set directly because only Forms.Init sets the platform; the next Phone.Run sets it
            // back to Android.
            Device.RuntimePlatform = "iOS";
            var items = new ItemsService().AllMenuItems();
            Assert.Contains(items, item => item.Name == "PowerSchool Learning");
            Assert.Equal("Images/appCall.png", items.Last().IconSource);
        }
    }
}
