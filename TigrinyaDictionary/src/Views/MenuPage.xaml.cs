/*
 * Builds the flyout menu for the app's main page, highlights the tapped row, and sends menu
 * choices either to the root page's navigation or to a share action. The title fields are filled
 * by SetTextValuesPerSelectedLanguage and only then read by SetHomeMenuItems, so that order has to
 * hold wherever the list is rebuilt. The list is rebuilt when the page appears, when the flyout
 * opens (once the selection handler has subscribed to IsPresentedChanged), and on each selection
 * once a payment exists. The Premium entry is left out whenever the payment service reports an
 * existing payment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services.GeneralServices;
using TigrinyaDictionary.Services.PaymentServices;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class MenuPage : ContentPage
    {

        #region Methods

        /// <summary>
        /// Menu titles, null until SetTextValuesPerSelectedLanguage runs; SetHomeMenuItems copies
        /// their current values into new items, so later changes show only after a rebuild.
        /// </summary>
        private string premiumPageTitle;
        private string homePageTitle;
        private string translationPageTitle;

        private string favoritesPageTitle;
        private string recentsearchesPageTitle;
        private string aboutPageTitle;
        private string settingsPageTitle;
        private string inviteFriendsPageTitle;
        private string contactPageTitle;

        private string chatPageTitle;
        private string dictionaryPageTitle;

        /// <summary>
        /// The row currently drawn as selected, kept so its background can be cleared on the next
        /// tap.
        /// </summary>
        ViewCell lastCell;

        /// <summary>
        /// Looked up on every access; if the application's main page is not a MainPage this is null
        /// and every use below throws.
        /// </summary>
        private MainPage RootPage
        {
            get { return Application.Current.MainPage as MainPage; }
        }

        /// <summary>
        /// Both services are resolved once in the constructor through DependencyService and reused
        /// for the page's lifetime.
        /// </summary>
        private IGeneralService _iGeneralService { get; }
        protected IPaymentService _iPaymentService { get; }

        public MenuPage()
        {
            InitializeComponent();

            _iGeneralService = DependencyService.Get<IGeneralService>();
            _iPaymentService = DependencyService.Get<IPaymentService>();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Titles are set first because the list built next reads them.
            SetTextValuesPerSelectedLanguage();

            await SetHomeMenuItems();
        }

        /// <summary>
        /// Raised on both opening and closing of the flyout; the menu is rebuilt only while it is
        /// opening, when IsPresented is true.
        /// </summary>
        private async void SetUpMenuTextLanguage(object sender, EventArgs e)
        {
            if(RootPage.IsPresented)
            {
                SetTextValuesPerSelectedLanguage();

                await SetHomeMenuItems();
            }             
        }

        /// <summary>
        /// Creates a new list on every call and replaces ItemsSource. For example, with a payment
        /// present the eleven items drop to ten.
        /// </summary>
        private async Task SetHomeMenuItems()
        {
            string home = "\uf015";
            string infoCircle = "\uf05a";
            string star = "\uf005";
            string addressCard = "\uf2b9";
            string clock = "\uf017";
            string wrench = "\uf013";
            string userFriends = "\uf500";
            string chessQueen = "\uf43f";
            string language = "\uf1ab";
            string chat = "\uf075";
            string book = "\uf02d";

            var menuItems = new List<HomeMenuItem>
            {
                    new HomeMenuItem { Id = MenuItemType.Premium, Title = premiumPageTitle, Icon = chessQueen},
                    new HomeMenuItem { Id = MenuItemType.Browse, Title = homePageTitle, Icon = home },
                    new HomeMenuItem { Id = MenuItemType.MainChatPage, Title = chatPageTitle, Icon = chat },
                    new HomeMenuItem { Id = MenuItemType.Translate, Title = translationPageTitle, Icon = language },
                    new HomeMenuItem { Id = MenuItemType.Dictionary, Title = dictionaryPageTitle, Icon = book },
                    new HomeMenuItem { Id = MenuItemType.Favorites, Title = favoritesPageTitle, Icon = star },
                    new HomeMenuItem { Id = MenuItemType.Recent, Title = recentsearchesPageTitle, Icon = clock },
                    new HomeMenuItem { Id = MenuItemType.InviteFriends, Title = inviteFriendsPageTitle, Icon = userFriends },
                    new HomeMenuItem { Id = MenuItemType.Settings, Title = settingsPageTitle, Icon = wrench},
                    new HomeMenuItem { Id = MenuItemType.About, Title = aboutPageTitle, Icon = infoCircle},
                    new HomeMenuItem { Id = MenuItemType.Contact, Title = contactPageTitle, Icon = addressCard}
            };

            // FirstOrDefault with the null check means nothing is removed if no Premium item is
            // found.
            if (await IsPaymentAlreadyExisted())
            {
                var homeMenuItem = menuItems.Where(c => c.Id == MenuItemType.Premium).FirstOrDefault();

                if (homeMenuItem != null)
                {
                    menuItems.Remove(homeMenuItem);
                }

            }

            ListViewMenu.ItemsSource = menuItems;
        }

        private void ViewCell_Tapped(object sender, EventArgs e)
        {
            // The previous highlight is cleared before the new one is set, so at most one row is
            // shaded.
            if (lastCell != null)
                lastCell.View.BackgroundColor = Color.Transparent;
            var viewCell = (ViewCell)sender;
            // If the tapped cell has no View, lastCell keeps pointing to the old cell, whose
            // shading was already cleared.
            if (viewCell.View != null)
            {
                viewCell.View.BackgroundColor = Color.Gainsboro;
                lastCell = viewCell;
            }
        }

        private void SetTextValuesPerSelectedLanguage()
        {
                premiumPageTitle = "Premium";
                homePageTitle = "Home";
                translationPageTitle = "Translate";
                dictionaryPageTitle = "Dictionary";
                chatPageTitle = "Chat";

                favoritesPageTitle = "Favorites";
                recentsearchesPageTitle = "Recent";
                aboutPageTitle = "About";
                settingsPageTitle = "Settings";
                inviteFriendsPageTitle = "Invite Friends";
                contactPageTitle = "Contact Us";

           
        }

        /// <summary>
        /// Any failure from the payment service is rethrown as a plain Exception carrying only the
        /// original message plus added text, with no inner exception.
        /// </summary>
        async Task<bool> IsPaymentAlreadyExisted()
        {
            bool hasPaymentExisted = false;
            try
            {
                hasPaymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while checking is payment has processed or not.");
            }
            return hasPaymentExisted;
        }

        private async void ListViewMenu_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Rebuilding here lets the Premium entry disappear right after a payment, without
            // reopening the menu.
            if (await IsPaymentAlreadyExisted())
            {
                await SetHomeMenuItems();
            }

            // A null selection is ignored, after the possible rebuild above.
            if (e.SelectedItem == null)
                return;

            // The enum is cast to int so it matches the int-cast case labels.
            var id = (int)((HomeMenuItem)e.SelectedItem).Id;
            switch (id)
            {
                // Invite Friends shares the download link in place of navigating, and the
                // selection stays unchanged.
                case (int)MenuItemType.InviteFriends:
                    await _iGeneralService.ShareDownlodLink();
                    break;
                default:
                    ///This is for resolving the broken menu when changing the language manually
                    RootPage.IsPresentedChanged -= SetUpMenuTextLanguage;
                    RootPage.IsPresentedChanged += SetUpMenuTextLanguage;

                    // MainPage receives the integer id and chooses the page to show.
                    await RootPage.NavigateFromMenu(id);
                    break;
            }


        }

        #endregion
    }
}
