/*
 * Shows the user's saved favorite words as a page, with search, suggestions, tap-to-delete and
 * clear-all. OnAppearing loads the list from the favorite word service into the favorites cache,
 * which search and suggestions then filter without calling the service again. Typing filters the
 * cache by prefix into the suggestion list. The search button or a picked suggestion filters by
 * exact word into the main list. Each filter writes results, which NoResultsMessage then reads, so
 * a filter must run before that check. The constructor checks for a payment synchronously and
 * binds an AdMob context only when none is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TigrinyaDictionary.Services.FavoriteServices;
using TigrinyaDictionary.Services.PaymentServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Dictionary.Core.Models;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Favorites : ContentPage
    {

        #region Variables
        protected IFavoriteWordService _iFavoriteWordService { get; }
        protected IPaymentService _iPaymentService { get; }
        #endregion

        #region Variables

        /// <summary>
        /// Cache loaded in OnAppearing and after a delete; search, suggestions and tap-to-show all
        /// filter this list rather than querying the service again.
        /// </summary>
        private List<Favourite> favorites = new List<Favourite>();
        /// <summary>
        /// Output of the latest filter; the no-results checks read its count.
        /// </summary>
        private List<Favourite> results = new List<Favourite>();
        #endregion

        #region Constractors
        public Favorites()
        {
            _iFavoriteWordService = DependencyService.Get<IFavoriteWordService>();
            _iPaymentService = DependencyService.Get<IPaymentService>();
            InitializeComponent();
            // Every row gets a fresh template that is handed this page through parentValues; the
            // suggestion list below is set up the same way.
            FavoritesList.ItemTemplate = new DataTemplate(() => new FavoriteWordTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
            SearchedFavorites.ItemTemplate = new DataTemplate(() => new FavoriteWordTemplate { parentValues = new object[] { this } }.LoadDataTemplate());

            // Blocks the constructor until the payment service answers, and attaches the ad
            // binding context only when it returns false.
            if (!IsPaymentExisted())
            {
                AdMob adMob = new AdMob();
                BindingContext = adMob;
            }
        }
        #endregion

        #region Events
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so the cache picks up favorites changed while the page was
            // hidden.
            await InititalizeFavoriteWords();
        }

        public void favoritesSearchBar_SearchButtonPressed(object sender, EventArgs args)
        {
            FavoritesList.IsVisible = false;
            // Only trailing whitespace is removed and case is kept, because the exact match in
            // DisplayFavoriteWords compares case-sensitively.
            var word = (this.favoritesSearchBar.Text != null) ? this.favoritesSearchBar.Text.TrimEnd() : "";
            DisplayFavoriteWords(word);
            NoResultsMessage();
        }

        public async void favoritesSearchBar_TextChanged(object sender, TextChangedEventArgs args)
        {
            // Hides all three panels so each keystroke starts from a blank state before the branch
            // below shows the right one.
            InitializeVariables();
            // Lowercasing has no effect on matching, since the prefix test in
            // DisplayAutoCompleteWords ignores case.
            var searchedWord = (this.favoritesSearchBar.Text != null) ? this.favoritesSearchBar.Text.TrimEnd().ToLower() : "";
            if (!string.IsNullOrEmpty(searchedWord))
            {
                DisplayAutoCompleteWords(searchedWord);
                if (results.Count() == 0)
                {
                    NoResultsMessage();
                }
            }
            else
            {
                // Clearing the box shows the full list fresh from the service instead of the
                // cache.
                await DisplayAllFavoriteWords();
            }
        }

        public async void SearchedFavorites_ItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // Resetting SelectedItem to null below raises this event again with no item; this
            // return ignores that second call.
            if (args.SelectedItem == null) return;
            var view = sender as ListView;
            var item = args.SelectedItem as Favourite;
            SearchPanel.IsVisible = false;
            FavoritesList.IsVisible = false;

            // item is null when the selected object is not a Favourite.
            if (!string.IsNullOrEmpty(item?.Word))
            {
                DisplayFavoriteWord(item);
                view.SelectedItem = null;
            }
            else
            {
                await DisplayAllFavoriteWords();
            }
        }

        private async void FavoritesList_ItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            if (args.SelectedItem == null) return;

            var item = args.SelectedItem as Favourite;
            // A tap deletes the favorite by its WordId straight away.
            await _iFavoriteWordService.DeleteSingleFavoriteWordAsync(item.WordId);
            // Rebinds to the list fetched from the service, in the service's order rather than
            // sorted by Id, and refreshes the cache that search and suggestions read.
            FavoritesList.ItemsSource = favorites = await GetFavoritesList();
        }

        private async void ClearAllFavorites_Clicked(object sender, EventArgs args)
        {
            // The list is rebound only when the service reports success.
            var result = await _iFavoriteWordService.DeleteAllFavouritesAsync();
            if (result)
            {
                FavoritesList.ItemsSource = favorites = await GetFavoritesList();
            }
        }
        #endregion

        #region Generic methods

        private void DisplayFavoriteWord(Favourite selectedItem)
        {
            FavoritesList.IsVisible = true;
            ClearAllFavorites.IsVisible = true;
            // Exact, case-sensitive match on Word, shown newest first: entries with Id 3 and 7
            // appear as 7, then 3.
            results = favorites.Where(c => c.Word == selectedItem?.Word).ToList();
            FavoritesList.ItemsSource = results.OrderByDescending(c => c.Id);
        }

        private async Task<List<Favourite>> GetFavoritesList()
        {
            return await _iFavoriteWordService.GetFavoritesListAsync();
        }

        private void DisplayFavoriteWords(string searchedWord)
        {
            if (!string.IsNullOrEmpty(searchedWord))
            {
                FavoritesList.IsVisible = true;
                ClearAllFavorites.IsVisible = true;
                results = favorites.Where(c => c.Word == searchedWord).ToList();
                FavoritesList.ItemsSource = results.OrderByDescending(c => c.Id);
            }
        }

        private async Task DisplayAllFavoriteWords()
        {
            FavoritesList.IsVisible = true;
            ClearAllFavorites.IsVisible = true;
            // Unlike the other display paths, this list is neither taken from the favorites cache
            // nor sorted by Id, and the cache is not refreshed here.
            FavoritesList.ItemsSource = await GetFavoritesList();
            SearchPanel.IsVisible = false;
            NoResultsSection.IsVisible = true;
            NoResultsLabel.Text = "You entered no word. Below are list of all your favorites.";
        }

        private List<Favourite> DisplayAutoCompleteWords(string searchedWord)
        {
            SearchPanel.IsVisible = true;
            // A null Word counts as no match. For example, "sel" matches "Selam" but not "Aselam".
            results = favorites.Where(c => c.Word?.StartsWith(searchedWord, StringComparison.OrdinalIgnoreCase) ?? false).ToList();
            SearchedFavorites.ItemsSource = results;

            return results;
        }

        private void InitializeVariables()
        {
            SearchPanel.IsVisible = false;
            FavoritesList.IsVisible = false;
            NoResultsSection.IsVisible = false;
        }

        private void NoResultsMessage()
        {
            // Reads results from whichever filter ran last.
            if (results.Count() == 0)
            {
                SearchPanel.IsVisible = false;
                NoResultsSection.IsVisible = true;
                NoResultsLabel.Text = "The the word you entered is not currently existed in the favorites. Please check the spelling and try again.";
            }
        }

        private bool IsPaymentExisted()
        {
            bool isPaymentExisted = false;

            // The check runs on the thread pool and Wait blocks until it finishes, so the awaited
            // continuation does not need the blocked calling thread.
            Task.Run(async () => {
                isPaymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync();
            }).Wait();

            return isPaymentExisted;
        }

        private async Task InititalizeFavoriteWords()
        {
            favorites = await GetFavoritesList();

            // With no favorites, the whole list section is hidden.
            if (favorites.Count() > 0)
            {
                FavoritesListSection.IsVisible = true;
                FavoritesList.ItemsSource = favorites.OrderByDescending(c => c.Id);
            }
            else
            {
                FavoritesListSection.IsVisible = false;
            }

            // Hides any message left over from an earlier search when the page reappears.
            NoResultsSection.IsVisible = false;
        }
        #endregion
    }
}
