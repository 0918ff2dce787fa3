/*
 * Shows menu entries loaded from ItemsService and acts on one when the user taps its button or
 * selects its row. Both handlers pass the entry to PerformActionForMenuItem, which uses the
 * entry's type to open an installed app or its store page, start the phone dialer, or open a link
 * in the external browser. The list is loaded once, in the constructor.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using SELDELIN.Models;
using SELDELIN.Services;
using SELDELIN.Interfaces;

namespace SELDELIN
{
    public partial class MainPage : ContentPage
    {
        ItemsService _itemsService;

        List<SELDELIN.Models.MenuItem> MenuItems { get; set; }


        public MainPage()
        {
            InitializeComponent();
            // The service must exist before LoadMenuItems runs, since that method calls it at
            // once.
            _itemsService = new ItemsService();
            LoadMenuItems();
        }


        protected void LoadMenuItems()
        {
            MenuItems = _itemsService.AllMenuItems();
            ItemsListView.ItemsSource = MenuItems;
        }

        protected async void OpenButtonClicked(object sender, EventArgs e)
        {
            // The button's CommandParameter is expected to carry its row's MenuItem.
            var menuItem = (sender as Button).CommandParameter as SELDELIN.Models.MenuItem;

            await PerformActionForMenuItem(menuItem);
        }

        protected async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection below raises this event again with a null item, and returning
            // here ends that second call.
            if (e.SelectedItem == null)
            {
                return;
            }
                
            // The item is read before the selection is cleared, so the same row can be chosen
            // again.
            var menuItem = e.SelectedItem as SELDELIN.Models.MenuItem;

            ((ListView)sender).SelectedItem = null;

            await PerformActionForMenuItem(menuItem);
        }

        async System.Threading.Tasks.Task PerformActionForMenuItem(SELDELIN.Models.MenuItem menuItem)
        {
            switch (menuItem.ItemType)
            {
                case MenuItemType.App:
                    var appLauncherService = Xamarin.Forms.DependencyService.Get<IAppLauncher>();

                    // On iOS the app is found by its URL scheme and its App Store URL is the
                    // fallback, while on Android the package name serves for both.
                    var appUrlToOpen = Device.RuntimePlatform == "iOS" ? menuItem.iOSAppScheme : menuItem.AndroidPackageName;
                    var urlToAppStore = Device.RuntimePlatform == "iOS" ? menuItem.iOSAppStoreUrl : menuItem.AndroidPackageName;

                    // With neither value set, nothing happens.
                    if (!string.IsNullOrEmpty(appUrlToOpen) && appLauncherService.IsAppInstalled(appUrlToOpen))
                    {
                        appLauncherService.OpenExternalApp(appUrlToOpen);
                    }
                    else if (!string.IsNullOrEmpty(urlToAppStore))
                    {
                        appLauncherService.ViewAppInStore(urlToAppStore);
                    }

                    break;

                case MenuItemType.PhoneNumber:
                    try
                    {
                        PhoneDialer.Open(menuItem.PhoneNumber);
                    }
                    catch (FeatureNotSupportedException ex)
                    {
                        // Dialing failures become alerts instead of escaping the async void
                        // handler.
                        await DisplayAlert("Calling Not Available", "This device does not support making a phone call", "OK");
                    }
                    catch (Exception ex)
                    {
                        await DisplayAlert("Error Occurred", ex.Message, "OK");
                    }

                    break;

                case MenuItemType.Link:
                    // new Uri throws on a null or malformed LinkUrl, and nothing here catches it.
                    await Browser.OpenAsync(new Uri(menuItem.LinkUrl), BrowserLaunchType.External);

                    break;
            }
        }
    }
}
