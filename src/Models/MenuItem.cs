/*
 * Describes one menu entry, which is an app, a web link, a phone number or a section heading. The
 * static factories set ItemType and fill only the properties that kind uses, so every other
 * property stays null. IconSource adjusts the icon file name to the running platform, and IsHeader
 * and IsRow split headings from all other entries.
 */
using Xamarin.Forms;

namespace SELDELIN.Models
{
    public enum MenuItemType
    {
        App,
        Link,
        PhoneNumber,
        Heading
    }

    public class MenuItem
    {
        /// <summary>
        /// Tells which properties are filled: for example, only LinkMenuItem sets LinkUrl and only
        /// PhoneMenuItem sets PhoneNumber.
        /// </summary>
        public MenuItemType ItemType { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public string LinkUrl { get; set; }
        public string iOSAppScheme { get; set; }
        public string iOSAppStoreUrl { get; set; }
        public string AndroidPackageName { get; set; }
        public string AndroidStoreUrl { get; set; }
        public string PhoneNumber { get; set; }


        // make easy to create, regardless of backend
        public static MenuItem AppMenuItem(string name, string description, string icon, string iosappscheme, string iosappstoreurl, string androidPackageName, string androidStoreUrl){
            return new MenuItem{
                ItemType = MenuItemType.App,
                Name = name,
                Description = description,
                Icon = icon,
                iOSAppScheme = iosappscheme,
                iOSAppStoreUrl = iosappstoreurl,
                AndroidPackageName = androidPackageName,
                AndroidStoreUrl = androidStoreUrl
            };
        }

        public static MenuItem LinkMenuItem(string name, string description, string icon, string link){
            return new MenuItem{
                ItemType = MenuItemType.Link,
                Name = name,
                Description = description,
                Icon = icon,
                LinkUrl = link
            };
        }

        public static MenuItem PhoneMenuItem(string name, string description, string icon, string phoneNumber){
            return new MenuItem{
                ItemType = MenuItemType.PhoneNumber,
                Name = name,
                Icon = icon,
                Description = description,
                PhoneNumber = phoneNumber
            };
        }

        /// <summary>
        /// A heading carries only its name, so its Description, Icon and all target properties stay
        /// null.
        /// </summary>
        public static MenuItem HeadingMenuItem(string name){
            return new MenuItem{
                ItemType = MenuItemType.Heading,
                Name = name
            };
        }

        // get a path that will work across Android and iOS
        public string IconSource {
            get {
                var platform = Xamarin.Forms.Device.RuntimePlatform;
                // On iOS, "appCall.png" becomes "Images/appCall.png"; on every other platform the
                // bare name is returned unchanged.
                return platform == "iOS" ? "Images/" + Icon : Icon;
            }
        }

        /// <summary>
        /// IsHeader and IsRow are exact opposites, so each item is exactly one of the two.
        /// </summary>
        public bool IsHeader => ItemType == MenuItemType.Heading;

        public bool IsRow => ItemType != MenuItemType.Heading;

    }
}
