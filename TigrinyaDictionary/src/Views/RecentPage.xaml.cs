/*
 * Shows the user's stored recent searches, filters them by prefix while typing, finds an exact
 * match on search, and deletes one entry or all of them through IRecentSearchWordService.
 * OnAppearing loads the list into the recentSearchedWords cache, and both the typing filter and
 * the exact lookup read that cache instead of calling the service. A successful delete reloads the
 * cache through ResetRecentlySearchedList. Each lookup stores its matches in results, and
 * NoResultsMessage reads that count to decide whether to show the no-results section. The
 * constructor binds an AdMob context only when the payment check returns false.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services.PaymentServices;
using TigrinyaDictionary.Services.RecentSearchServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    public partial class RecentPage : ContentPage
    {
        /// <summary>
        /// Filled on appearing and after a successful delete; filtering and exact lookup read this
        /// list, not the service.
        /// </summary>
        List<Recent> recentSearchedWords = new List<Recent>();
        /// <summary>
        /// Starts empty, so NoResultsMessage shows its text if it runs before any lookup has filled
        /// it.
        /// </summary>
        List<Recent> results = new List<Recent>();

        protected IRecentSearchWordService _iRecentSearchWordService { get; }
        protected IPaymentService _iPaymentService { get; }

        public RecentPage()
        {
            InitializeComponent();
            _iRecentSearchWordService = DependencyService.Get<IRecentSearchWordService>();
            _iPaymentService = DependencyService.Get<IPaymentService>();
            // The payment check blocks the constructor until the service answers, so the binding
            // context is settled before the page shows.
            if (!IsPaymentExisted())
                BindingContext = new AdMob();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Reloads the cache at each appearance, so the list matches the store.
            await InitializeRecentSearchedWords();
        }

        public void RecentSearchBar_SearchButtonPressed(object sender, EventArgs args)
        {
            // Only trailing spaces are removed and case is kept, so the exact comparison in
            // DisplaySearchedWord is case-sensitive; null text becomes empty, which
            // DisplaySearchedWord ignores.
            var text = RecentSearchBar.Text?.TrimEnd() ?? "";
            RecentSearchedList.IsVisible = false;

            DisplaySearchedWord(text);
            NoResultsMessage();
        }

        public async void RecentSearchBar_TextChanged(object sender, TextChangedEventArgs args)
        {
            // Every panel is hidden first so each keystroke starts from the same state; the
            // branches below show what applies.
            InitializeVariables();

            // Lowercased here; the prefix match ignores case, so stored words with capitals match.
            var text = RecentSearchBar.Text?.TrimEnd().ToLower() ?? "";

            if (!string.IsNullOrEmpty(text))
            {
                DisplayAutoCompleteWords(text);
                // Example: with cached "Salam", typing "sa" keeps one match; typing "x" leaves
                // zero and shows the message.
                if (results.Count() == 0)
                {
                    NoResultsMessage();
                }
            }
            else
            {
                await DisplayAllRecentlySearchedWords();
            }
        }

        async void SearchRecentWordsListView_ItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            // Clearing SelectedItem below raises this event again with null; this guard ends that
            // second call.
            if (args.SelectedItem == null)
                return;

            var view = (sender as ListView);
            Recent recentWord = args.SelectedItem as Recent;
            SearchPanel.IsVisible = false;
            RecentSearchedList.IsVisible = false;
            if (!string.IsNullOrEmpty(recentWord?.Word))
            {
                DisplaySearchedWord(recentWord?.Word);
                // Clears the selection so tapping the same word again raises the event.
                view.SelectedItem = null;
            }
            else
            {
                await DisplayAllRecentlySearchedWords();
            }
        }

        private async void RecentSearchedList_ItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            Recent recentWord = args.SelectedItem as Recent;
            if (recentWord == null)
                return;
            // Tapping an entry in the full list deletes it; it does not open it.
            bool isRecentWordDeleted = await DeleteRecentSearchWords(recentWord.WordId);
            await ResetRecentlySearchedList(isRecentWordDeleted);
        }

        /// <summary>
        /// Refreshes the bound list and the cached recentSearchedWords used for filtering.
        /// </summary>
        async Task ResetRecentlySearchedList(bool isRecentWordDeleted)
        {
            if (isRecentWordDeleted)
            {
                // Assigning both keeps the shown list and the filter cache in step; on a failed
                // delete neither changes.
                RecentSearchedList.ItemsSource = recentSearchedWords = await GetRecentSearchWords();
            }
        }

        async void ClearAllRecentSearches_Clicked(object sender, EventArgs args)
        {
            // The list is reloaded only if the service reports success.
            bool deleted = await _iRecentSearchWordService.DeleteAllRecentSearchAsync();
            await ResetRecentlySearchedList(deleted);
        }

        async Task<bool> DeleteRecentSearchWords(int recentSearchWordId)
        {
            return await _iRecentSearchWordService.DeleteSingleRecentSearchWordAsync(recentSearchWordId);
        }

        async Task<List<Recent>> GetRecentSearchWords()
        {
            return await _iRecentSearchWordService.GetRecentSearchListAsync();
        }

        void DisplayAutoCompleteWords(string searchedWord)
        {
            SearchPanel.IsVisible = true;
            // Entries with a null Word yield false and are dropped.
            results = recentSearchedWords.Where(c => c.Word?.StartsWith(searchedWord, StringComparison.OrdinalIgnoreCase) ?? false).ToList();
            SearchRecentWordsListView.ItemsSource = results;
        }

        bool IsPaymentExisted()
        {
            bool isPaymentExisted = false;
            // The async check runs on a pool thread and Wait blocks until it finishes, so a
            // synchronous caller gets the result.
            Task.Run(async () =>
            {
                isPaymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync();
            }).Wait();
            return isPaymentExisted;
        }

        async Task DisplayAllRecentlySearchedWords()
        {
            RecentSearchedList.IsVisible = true;
            ClearAllRecentSearches.IsVisible = true;
            // Binds a fresh fetch but leaves the recentSearchedWords cache as it was.
            RecentSearchedList.ItemsSource = await GetRecentSearchWords();
            SearchPanel.IsVisible = false;
            NoResultsSection.IsVisible = true;
            NoResultsLabel.Text = "You entered no word. Below are list of all your favorites.";
        }

        void InitializeVariables()
        {
            SearchPanel.IsVisible = false;
            RecentSearchedList.IsVisible = false;
            NoResultsSection.IsVisible = false;
            ClearAllRecentSearches.IsVisible = false;
        }

        void NoResultsMessage()
        {
            // On the search-button path this is the only check; the typing path tests the count
            // before calling.
            if (results.Count() == 0)
            {
                SearchPanel.IsVisible = false;
                NoResultsSection.IsVisible = true;
                NoResultsLabel.Text = "The the word you entered is not currently existed in the favorites. Please check the spelling and try again.";
            }
        }

        async Task InitializeRecentSearchedWords()
        {
            recentSearchedWords = await GetRecentSearchWords();
            // An empty store hides the whole section instead of showing an empty list.
            if (recentSearchedWords.Count() > 0)
            {
                RecentSearchedListSection.IsVisible = true;
                RecentSearchedList.ItemsSource = recentSearchedWords;
            }
            else
            {
                RecentSearchedListSection.IsVisible = false;
            }

            // Hides any message left from earlier typing.
            NoResultsSection.IsVisible = false;
        }

        void DisplaySearchedWord(string searchedWord)
        {
            // Empty input changes neither the list nor results.
            if (!string.IsNullOrEmpty(searchedWord))
            {
                RecentSearchedList.IsVisible = true;
                ClearAllRecentSearches.IsVisible = true;
                // Matches against the cached list, which a delete refreshes.
                results = recentSearchedWords.Where(c => c.Word == searchedWord).ToList();
                RecentSearchedList.ItemsSource = results;
            }
        }
    }
}
