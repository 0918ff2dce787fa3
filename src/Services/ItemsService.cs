/*
 * Builds the fixed, ordered menu as one flat list in which heading items mark where each of the
 * three sections starts. Each entry comes from a MenuItem factory, so its kind decides which
 * target it carries: store URLs, package names and an iOS scheme for apps, a URL for links, and
 * digits for the phone entry. A new list is built on every call. Its content depends on the
 * platform, because one app is added only on iOS.
 */
using System.Collections.Generic;
using System.Linq;
using SELDELIN.Models;

namespace SELDELIN.Services
{
    public class ItemsService
    {
        /// <summary>
        /// Sections are not MenuItemGroup instances, so the order of the Add and AddRange calls
        /// alone sets which rows follow which heading. The result has 11 items on most platforms
        /// and 12 on iOS: 3 headings, 3 rows in the first section, 3 or 4 in the second and 2 in
        /// the last.
        /// </summary>
        public List<MenuItem> AllMenuItems()
        {
            var items = new List<MenuItem>();

            // Apps for All-School Communication
            items.Add(MenuItem.HeadingMenuItem("Apps for All-School Communication"));
            items.AddRange(new List<MenuItem>{
                MenuItem.AppMenuItem(
                    "SchoolRush",
                    "Download to receive all-school, divisional and grade-level community messages (non-learning) on your phone. Similar to social media see most non-curriculum based communications in your own newsfeed.",
                    "appSchoolRush.png",
                    "",
                    "https://itunes.apple.com/us/app/school-rush!/id860182927?mt=8",
                    "com.smartappsinc.smartschool",
                    "https://play.google.com/store/apps/details?id=com.smartappsinc.smartschool" ),
                
                MenuItem.LinkMenuItem(
                    "Lookup",
                    "Cedar Hill’s searchable resource for forms, lists, dates, and other school information, specifically tailored for our families.",
                    "appLookup.png",
                    "https://lookup.cedarhill.example/hc/en-us" ),
                
                MenuItem.AppMenuItem(
                    "Mascot Media",
                    "Your mobile resource for athletic rosters, schedules, and scores.",
                    "appMascotMedia.png",
                    "",
                    "https://itunes.apple.com/us/app/mascot-media/id963291250?mt=8",
                    "com.sidelineaccess.niaaa",
                    "https://play.google.com/store/apps/details?id=com.sidelineaccess.niaaa" )
            });

            // Apps for Teaching and Learning
            items.Add(MenuItem.HeadingMenuItem("Apps for Teaching and Learning"));
            items.Add(MenuItem.AppMenuItem(
                    "PowerSchool",
                    "Access your child’s homeroom information/attendance/progress reports. Used in Kindergarten through grade 12.",
                    "appPowerschoolMobile.png",
                    "psportal://",
                    "https://itunes.apple.com/us/app/powerschool-mobile/id973741088?mt=8",
                    "com.powerschool.portal",
                    "https://play.google.com/store/apps/details?id=com.powerschool.portal" ));

            // PowerSchool Learning exists only on iOS and passes null for both Android fields. On
            // other platforms the teaching section therefore has three app rows instead of four.
            if (Xamarin.Forms.Device.RuntimePlatform == "iOS") {
                items.Add(MenuItem.AppMenuItem(
                        "PowerSchool Learning",
                        "Access your child’s class curriculum and teacher messages. Used in Kindergarten through grade 12.",
                        "appPowerSchoolLearning.png",
                        "haikulearning://",
                        "https://itunes.apple.com/us/app/powerschool-learning/id1158313040?mt=8",
                        null,
                        null ));
            }

            // FreshGrade has an iOS scheme, while Kaymbu, like SchoolRush, passes an empty one.
            items.AddRange(new List<MenuItem>{
                MenuItem.AppMenuItem(
                    "FreshGrade",
                    "A digital portfolio platform making your child’s learning visible. Get notified when your child’s teacher posts a photo with a caption. Used in Grades K-4 only.",
                    "appFreshGrade.png",
                    "freshgradeparent://",
                    "https://itunes.apple.com/us/app/freshgrade-for-parents/id886872010?mt=8",
                    "com.freshgrade.ParentApp",
                    "https://play.google.com/store/apps/details?id=com.freshgrade.ParentApp" ),
                
                MenuItem.AppMenuItem(
                    "Kaymbu",
                    "A daily digest of your child’s life in the classroom. Used in Preschool only.",
                    "appKaymbu.png",
                    "",
                    "https://itunes.apple.com/us/app/kaymbu-for-parents/id1238915455?mt=8",
                    "com.kaymbu.parentapp",
                    "https://play.google.com/store/apps/details?id=com.kaymbu.parentapp" )
            });

            // Stay Up To Date and Contact Us
            items.Add(MenuItem.HeadingMenuItem("Stay Up To Date and Contact Us"));
            // The phone entry stores the number as bare digits, while its description shows the
            // dashed form. Changing the number means editing both strings.
            items.AddRange(new List<MenuItem>{
                MenuItem.LinkMenuItem(
                    "Calendar",
                    "See what is coming up at Cedar Hill.",
                    "appCalendar.png",
                    "https://lookup.cedarhill.example/hc/en-us/articles/115008130127-School-Calendars" ),
                
                MenuItem.PhoneMenuItem(
                    "Call us",
                    "Tap the phone icon to give us a call at 555-555-0123.",
                    "appCall.png",
                    "5555550123" )
            });

            // return
            return items;
        }
    }
}
