/*
 * Swaps the detail area of a popover side menu between navigation stacks keyed by menu item id.
 * NavigateFromMenu has SetNavigationPage build a page the first time its id is picked and stores
 * it in MenuPages, so later picks reuse the same stack and its history. Id 0 is seeded in the
 * constructor with the detail page from the markup. Premium opens a popup and never becomes the
 * detail.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Collections.Generic;

using Xamarin.Forms;
using TigrinyaDictionary.Views;
using TigrinyaDictionary.Services;

using TigrinyaDictionary.Models;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;

namespace TigrinyaDictionary.Views
{
    [DesignTimeVisible(true)]
    public partial class MainPage : MasterDetailPage
    {
        private INotificationManager notificationManager;
		/// <summary>
		/// One navigation stack per id; entries are added but never removed, so each page lives for
		/// the life of this page.
		/// </summary>
		Dictionary<int, NavigationPage> MenuPages = new Dictionary<int, NavigationPage>();
        public MainPage()
        {
            InitializeComponent();
            MasterBehavior = MasterBehavior.Popover;
            // Detail comes from InitializeComponent, and this cast throws if the markup's detail
            // is not a NavigationPage.
            MenuPages.Add(0, (NavigationPage)Detail);
        }
        public async Task NavigateFromMenu(int id)
        {
            if (!MenuPages.ContainsKey(id))
            {
                await SetNavigationPage(id);
            }

            // Premium has no entry, so looking it up here would throw KeyNotFoundException.
            if (id != (int)MenuItemType.Premium)
            {
                var newPage = MenuPages[id];

                // Picking the page already shown changes nothing, and the menu stays open.
                if (newPage != null && Detail != newPage)
                {
                    Detail = newPage;

                    // On Android the menu closes only after a 100 ms wait following the swap.
                    if (Device.RuntimePlatform == Device.Android)
                        await Task.Delay(100);

                    IsPresented = false;
                }
            }
		}

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so this must run only when the id has no entry
        /// yet. Premium only opens a popup and stores nothing, so it opens again on each pick.
        /// </summary>
        async Task SetNavigationPage(int id)
        {
            switch (id)
            {
                case (int)MenuItemType.Browse:

                    MenuPages.Add(id, new NavigationPage(new ItemsPage()));
                    break;
                case (int)MenuItemType.Translate:

                    MenuPages.Add(id, new NavigationPage(new Views.TranslationPage()));
                    break;
                case (int)MenuItemType.MainChatPage:

                    MenuPages.Add(id, new NavigationPage(new ChatPage()));
                    break;
                case (int)MenuItemType.Dictionary:

                    MenuPages.Add(id, new NavigationPage(new DictionaryPage()));
                    break;
                case (int)MenuItemType.About:

                    MenuPages.Add(id, new NavigationPage(new Views.AboutPage()));
                    break;
                case (int)MenuItemType.Contact:

                    MenuPages.Add(id, new NavigationPage(new Views.Contact()));
                    break;
                case (int)MenuItemType.Favorites:

                    MenuPages.Add(id, new NavigationPage(new Views.Favorites()));
                    break;
                case (int)MenuItemType.Recent:

                    MenuPages.Add(id, new NavigationPage(new Views.RecentPage()));
                    break;
                case (int)MenuItemType.Premium:
                    // Awaited with animation on, so NavigateFromMenu returns only once the popup
                    // push completes.
                    await PopupNavigation.Instance.PushAsync(new PremiumPage(), true);
                    break;
                case (int)MenuItemType.Settings:

                    MenuPages.Add(id, new NavigationPage(new SettingsPage()));
                    break;
            }
        }
    }
}
