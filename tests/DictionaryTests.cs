/*
 * Exercises the dictionary page, the favourites and recent-search pages and the recent-search
 * store through named fields and handlers reached by TestApp. The house table holds the same word
 * in eight languages so every ordered language pair can be checked, and OpenDictionary sets both
 * pickers before any lookup. Text returns the shown text of a field, or null when the view is
 * hidden, so assertions made through it also check visibility. SearchesAndEmptiesTheList holds the
 * steps that the favourites and recent pages share. Tests that count or order stored words clear
 * the favourites or recent store first, because those stores are shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dictionary.Core.Models;
using TigrinyaDictionary.Services.FavoriteServices;
using TigrinyaDictionary.Services.RecentSearchServices;
using TigrinyaDictionary.Views;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class DictionaryTests
    {
        public DictionaryTests()
        {
            _ = TestApp.Phone;
        }

        /// <summary>
        /// Eight entries give 56 ordered pairs in EveryLanguagePairFindsItsWord; Italian and
        /// Spanish have the same spelling, so those two pairs expect the searched word back.
        /// </summary>
        private static readonly Dictionary<string, string> house = new Dictionary<string, string>
        {
            ["Amharic"] = "ቤት", ["Arabic"] = "بيت", ["English"] = "house", ["French"] = "maison",
            ["German"] = "Haus", ["Italian"] = "casa", ["Spanish"] = "casa", ["Tigrinya"] = "ገዛ"
        };

        /// <summary>
        /// Setting SelectedItem on the pickers is what chooses the languages for the next search.
        /// </summary>
        private static async Task<DictionaryPage> OpenDictionary(string source = "English", string target = "Tigrinya")
        {
            var page = await TestApp.Appear(new DictionaryPage());
            TestApp.Field<Picker>(page, "SourceLanguage").SelectedItem = source;
            TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem = target;
            return page;
        }

        private static string Text(Page page, string name)
        {
            var view = TestApp.Field<VisualElement>(page, name);
            // A hidden view yields null; a visible one yields a Label's text, otherwise it is cast
            // to Button, so any other visible view type throws InvalidCastException.
            return view.IsVisible ? (view as Label)?.Text ?? ((Button)view).Text : null;
        }

        [Fact]
        public async Task LooksUpATypedWordAndStoresTheSearch()
        {
            var recents = DependencyService.Get<IRecentSearchWordService>();
            // Both stores are cleared so the star starts empty and this search becomes the first
            // recent entry.
            await DependencyService.Get<IFavoriteWordService>().DeleteAllFavouritesAsync();
            await recents.DeleteAllRecentSearchAsync();
            var page = await TestApp.Appear(new DictionaryPage());
            Assert.Equal(("English", "Tigrinya"), ((string)TestApp.Field<Picker>(page, "SourceLanguage").SelectedItem, (string)TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem));

            var searchBar = TestApp.Field<SearchBar>(page, "MainSearchBar");
            searchBar.Text = "ho";
            // Two letters fill the suggestion list; the test expects house as the only match.
            Assert.Equal(new[] { "house" }, TestApp.Field<ListView>(page, "AutoCompleteListView").ItemsSource.Cast<string>());
            TestApp.Field<ListView>(page, "AutoCompleteListView").SelectedItem = "house";
            // Picking a suggestion starts the lookup, and the star showing ☆ marks that the result
            // has been drawn.
            await TestApp.Until(() => Text(page, "AddToFavorites") == "☆");

            // The searched word, its Tigrinya form and a reading of it in Latin letters.
            Assert.Equal(("house", "ገዛ", "geza"), (Text(page, "searchWord"), Text(page, "tigrinyaPronouncation1"), Text(page, "tigrinyaGeezPronouncation")));
            // Recent searches list the newest first.
            Assert.Equal("house", (await recents.GetRecentSearchListAsync()).First().Word);

            // Speech for English; none for Tigrinya.
            Assert.False(TestApp.Field<View>(page, "TextToSpeechButtonDestination").IsVisible);
            // Only output printed from here on is searched for the speech line.
            var start = TestApp.Printed.Length;
            TestApp.Field<Button>(page, "TextToSpeechButton").SendClicked();
            await TestApp.Until(() => TestApp.Printed.Substring(start).Contains("[speech] says \"house\" in English"));
        }

        [Fact]
        public async Task EveryLanguagePairFindsItsWord()
        {
            var page = await OpenDictionary();
            foreach (var source in house.Keys)
            {
                foreach (var target in house.Keys.Where(language => language != source))
                {
                    TestApp.Field<Picker>(page, "SourceLanguage").SelectedItem = source;
                    TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem = target;
                    // The second argument is passed as true throughout these tests; the target
                    // word is expected in the tigrinyaPronouncation1 field whatever the target
                    // language is.
                    await page.GetSearchWordResults(house[source], true);
                    Assert.Equal(house[target], Text(page, "tigrinyaPronouncation1"));
                }
            }
        }

        [Fact]
        public async Task ShowsDefinitionsOfTheTargetWord()
        {
            // Tigrinya to English, so the target side has definition tables.
            var page = await OpenDictionary("Tigrinya", "English");

            // ጽቡቕ stands for good and nice: the first English match is shown.
            await page.GetSearchWordResults("ጽቡቕ", true);
            Assert.Equal("good", Text(page, "tigrinyaPronouncation1"));
            // Each definition reads as its number, a colon, two spaces and the meaning.
            Assert.Equal(("ADJECTIVE", "1:  having the right qualities", "'a good idea'", "/ɡʊd/"),
                (Text(page, "AdjectivesTitle"), Text(page, "AdjectivesDefinition"), Text(page, "AdjectivesExample"), Text(page, "DestinationLanguagePhonetic")));
            // The adjective synonym list must hold exactly one Words item.
            Assert.Equal("fine", TestApp.Field<ListView>(page, "AdjectivesynonymousList").ItemsSource.Cast<Words>().Single().engWord);
            // This word has no noun meaning, so the nouns layout stays hidden.
            Assert.False(TestApp.Field<View>(page, "NounsLayout").IsVisible);

            // Two meanings: both shown, the similar words of the second.
            await page.GetSearchWordResults("ገዛ", true);
            Assert.Equal(("1:  a building for people to live in", "2:  a family or dynasty"), (Text(page, "NounsDefinition"), Text(page, "NounsDefinition1")));
            Assert.Equal("family", TestApp.Field<ListView>(page, "nounsynonymousList").ItemsSource.Cast<Words>().Single().engWord);

            // Tigrinya has no definition tables.
            TestApp.Field<Picker>(page, "SourceLanguage").SelectedItem = "English";
            TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem = "Tigrinya";
            await page.GetSearchWordResults("house", true);
            Assert.Equal("ገዛ", Text(page, "tigrinyaPronouncation1"));
            // The assertion passes if the panel is hidden, or if it is shown but with both the
            // noun and adjective layouts hidden.
            Assert.False(TestApp.Field<View>(page, "ExamplesAndDefinitionPanel").IsVisible && (TestApp.Field<View>(page, "NounsLayout").IsVisible || TestApp.Field<View>(page, "AdjectivesLayout").IsVisible));
        }

        [Fact]
        public async Task ShowsNoResultsForAnUnknownOrEmptyWord()
        {
            var page = await OpenDictionary();
            await page.GetSearchWordResults("xyz", true);
            // An unknown English word fills the title and the word fields of the no-results block.
            Assert.Equal(("No results found for", "xyz"), (Text(page, "noResultsTitle"), Text(page, "noResultsSearchWord")));
            Assert.StartsWith("Please make sure the word is spelled correctly", Text(page, "noResultsMessage"));
            // The results panel is hidden while the no-results block is shown.
            Assert.False(TestApp.Field<View>(page, "SearchResultsPanel").IsVisible);

            TestApp.Field<Picker>(page, "SourceLanguage").SelectedItem = "Tigrinya";
            TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem = "English";
            await page.GetSearchWordResults("ሓድሽ", true);
            // A Tigrinya source word with no match gives a different message that names the word.
            Assert.Equal("no words for the search word ሓድሽ", Text(page, "noResultsMessage"));

            TestApp.Field<SearchBar>(page, "MainSearchBar").Text = string.Empty;
            TestApp.Field<SearchBar>(page, "MainSearchBar").OnSearchButtonPressed();
            // Searching with an empty box still shows the no-results title, with an empty word.
            Assert.Equal(("No results found for", string.Empty), (Text(page, "noResultsTitle"), Text(page, "noResultsSearchWord")));
        }

        [Fact]
        public async Task SwapsLanguagesAndLooksTheTranslationUpTheOtherWay()
        {
            var page = await OpenDictionary("English", "French");
            await TestApp.Raise(page, "SwitchLanguages_Clicked");
            // The switch handler swaps the two pickers.
            Assert.Equal(("French", "English"), ((string)TestApp.Field<Picker>(page, "SourceLanguage").SelectedItem, (string)TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem));

            await page.GetSearchWordResults("maison", true);
            Assert.Equal("house", Text(page, "tigrinyaPronouncation1"));
            // Tapping the result looks it up the other way: the languages become English to
            // French, house becomes the searched word and maison the result.
            TestApp.Field<Button>(page, "tigrinyaPronouncation1").SendClicked();
            await TestApp.Until(() => Text(page, "tigrinyaPronouncation1") == "maison");
            Assert.Equal(("English", "French", "house"), ((string)TestApp.Field<Picker>(page, "SourceLanguage").SelectedItem, (string)TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem, Text(page, "searchWord")));
            // The French definition shows that the definitions now come from the new target
            // language.
            Assert.Equal("1:  bâtiment où l'on habite", Text(page, "NounsDefinition"));
        }

        [Fact]
        public async Task TheStarAddsOrRemovesAFavouriteAndTheFavouritesPageKeepsThem()
        {
            var favourites = DependencyService.Get<IFavoriteWordService>();
            await favourites.DeleteAllFavouritesAsync();
            var dictionary = await OpenDictionary();
            foreach (var word in new[] { "water", "house", "book" })
            {
                await dictionary.GetSearchWordResults(word, true);
                TestApp.Field<Button>(dictionary, "AddToFavorites").SendClicked();
                // Waiting for ★ confirms that each favourite was saved before the next lookup
                // replaces the shown word.
                await TestApp.Until(() => Text(dictionary, "AddToFavorites") == "★");
            }
            // A second tap on the last word shown, book, removes it again, leaving two favourites.
            TestApp.Field<Button>(dictionary, "AddToFavorites").SendClicked();
            await TestApp.Until(() => Text(dictionary, "AddToFavorites") == "☆");

            var page = await TestApp.Appear(new Favorites());
            var list = TestApp.Field<ListView>(page, "FavoritesList");
            // Favourites are listed newest first: house, then water.
            Assert.Equal(new[] { "house", "water" }, list.ItemsSource.Cast<Favourite>().Select(f => f.Word));
            Assert.Equal("ገዛ", list.ItemsSource.Cast<Favourite>().First().TargetLanguageWord);
            // CreateContent builds one cell from the template, checking that it yields a ViewCell.
            Assert.IsType<ViewCell>(list.ItemTemplate.CreateContent());

            await SearchesAndEmptiesTheList(page, "favoritesSearchBar", "SearchedFavorites", "FavoritesList", "ClearAllFavorites_Clicked");
            Assert.Empty(await favourites.GetFavoritesListAsync());
        }

        [Fact]
        public async Task EveryLookupIsARecentSearchThatTheRecentPageKeeps()
        {
            var recents = DependencyService.Get<IRecentSearchWordService>();
            await recents.DeleteAllRecentSearchAsync();
            var dictionary = await OpenDictionary();
            await dictionary.GetSearchWordResults("water", true);
            await dictionary.GetSearchWordResults("house", true);
            // A word looked up again is not recorded twice.
            await dictionary.GetSearchWordResults("water", true);

            var page = await TestApp.Appear(new RecentPage());
            var list = TestApp.Field<ListView>(page, "RecentSearchedList");
            // The order is house then water, so looking water up again neither added a second row
            // nor moved it ahead of house.
            Assert.Equal(new[] { "house", "water" }, list.ItemsSource.Cast<Recent>().Select(r => r.Word));
            Assert.IsType<ViewCell>(list.ItemTemplate.CreateContent());

            await SearchesAndEmptiesTheList(page, "RecentSearchBar", "SearchRecentWordsListView", "RecentSearchedList", "ClearAllRecentSearches_Clicked");
            Assert.Empty(await recents.GetRecentSearchListAsync());
        }

        /// <summary>
        /// Favorites and Recent work alike: suggestions while typing, exact search, a message for
        /// a word that is not there and for an empty box, a tap removes one, Clear All the rest.
        /// </summary>
        private static async Task SearchesAndEmptiesTheList(Page page, string searchBarName, string suggestionsName, string listName, string clearAll)
        {
            var searchBar = TestApp.Field<SearchBar>(page, searchBarName);
            var list = TestApp.Field<ListView>(page, listName);
            searchBar.Text = "wa";
            // dynamic lets the same helper read Word from both Favourite and Recent items.
            Assert.Equal("water", ((dynamic)TestApp.Field<ListView>(page, suggestionsName).ItemsSource.Cast<object>().Single()).Word);

            searchBar.Text = "zz";
            // No stored word matches "zz", so the label shows the not-found message.
            Assert.StartsWith("The the word you entered is not currently existed", TestApp.Field<Label>(page, "NoResultsLabel").Text);

            searchBar.Text = "house";
            searchBar.OnSearchButtonPressed();
            // Pressing search narrows the main list to the exact word.
            Assert.Equal("house", ((dynamic)list.ItemsSource.Cast<object>().Single()).Word);

            searchBar.Text = string.Empty;
            await TestApp.Until(() => TestApp.Field<Label>(page, "NoResultsLabel").Text.StartsWith("You entered no word."));
            // An empty box shows its own message and brings both entries back.
            Assert.Equal(2, list.ItemsSource.Cast<object>().Count());

            var removed = list.ItemsSource.Cast<object>().First();
            list.SelectedItem = removed;
            // Selecting an item removes it; the wait ends once the list has one entry left.
            await TestApp.Until(() => list.ItemsSource.Cast<object>().Count() == 1);
            // What was removed is no longer suggested, nor after Clear All the rest.
            searchBar.Text = ((dynamic)removed).Word;
            Assert.StartsWith("The the word you entered is not currently existed", TestApp.Field<Label>(page, "NoResultsLabel").Text);
            await TestApp.Raise(page, clearAll);
            // The Clear All handler leaves the main list empty.
            Assert.Empty(list.ItemsSource.Cast<object>());
            searchBar.Text = "wa";
            Assert.StartsWith("The the word you entered is not currently existed", TestApp.Field<Label>(page, "NoResultsLabel").Text);
        }

        [Fact]
        public async Task PastFiftyRecentSearchesOneIsDropped()
        {
            var recents = DependencyService.Get<IRecentSearchWordService>();
            await recents.DeleteAllRecentSearchAsync();
            for (var i = 1; i <= 51; i++)
            {
                // Fifty-one rows, one past the fifty-row limit the test name refers to.
                await recents.InsertRecentSearchWordAsync(new Recent { WordId = i, Word = "word" + i, SourceLanguage = "English" });
            }
            // The returned list still counts 51 rows.
            Assert.Equal(51, (await recents.DeleteIfRecentSearchWordsAreMore()).Count);
            var kept = await recents.GetRecentSearchListAsync();
            // Fifty remain, newest first from word51 down to word2; word1, the oldest, was
            // dropped.
            Assert.Equal((50, "word51", "word2"), (kept.Count, kept.First().Word, kept.Last().Word));
            // Cleared so the fifty rows do not reach later tests.
            await recents.DeleteAllRecentSearchAsync();
        }
    }
}
