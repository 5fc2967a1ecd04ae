/*
 * Checks navigation from the side menu and from the home page, and the home sections that depend
 * on stored recent words, favourites and the premium offer. Gestures go through TestApp.Do as text
 * commands such as menu, tap and back, while TestApp.Root exposes the menu (Master), the current
 * page (Detail) and whether the menu is open (IsPresented). EveryMenuEntryOpensItsPage goes
 * through the entries twice, so on the second pass it can require the very page instance it found
 * on the first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dictionary.Core.Models;
using Rg.Plugins.Popup.Services;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services.FavoriteServices;
using TigrinyaDictionary.Services.RecentSearchServices;
using TigrinyaDictionary.Views;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        public MenuTests()
        {
            _ = TestApp.Phone;
        }

        [Fact]
        public async Task EveryMenuEntryOpensItsPage()
        {
            var entries = new (string Title, Type Page)[]
            {
                ("Chat", typeof(ChatPage)), ("Translate", typeof(TranslationPage)), ("Dictionary", typeof(DictionaryPage)),
                ("Favorites", typeof(Favorites)), ("Recent", typeof(RecentPage)), ("Settings", typeof(SettingsPage)),
                ("About", typeof(AboutPage)), ("Contact Us", typeof(Contact)), ("Home", typeof(ItemsPage))
            };
            // Every title starts with null; the first pass records a page and the second must find
            // the same one.
            var opened = entries.ToDictionary(entry => entry.Title, entry => (Page)null);
            foreach (var pass in new[] { 1, 2 })
            {
                foreach (var entry in entries)
                {
                    await TestApp.Do("menu", "tap " + entry.Title);
                    await TestApp.Until(() => TestApp.Phone.VisiblePage.GetType() == entry.Page);
                    var page = TestApp.Phone.VisiblePage;
                    // The menu must be closed after each choice.
                    Assert.False(TestApp.Root.IsPresented);
                    // On the first pass opened is null, so the page is compared with itself; on
                    // the second the page must be the instance recorded before.
                    Assert.Same(opened[entry.Title] ?? page, page);
                    opened[entry.Title] = page;
                }
            }
            // Home is the last entry, so its page is the one left showing.
            Assert.Same(TestApp.Home, TestApp.Phone.VisiblePage);

            var detail = TestApp.Root.Detail;
            await TestApp.Do("menu", "tap Premium");
            Assert.IsType<PremiumPage>(TestApp.Phone.VisiblePage);
            // Premium opens as a popup and leaves Detail unchanged; the popup is popped to clear
            // the popup stack.
            Assert.Same(detail, TestApp.Root.Detail);
            await PopupNavigation.Instance.PopAsync();

            var shared = await TestApp.Do("menu", "tap Invite Friends");
            // Do returns the printed output, which must contain the share text and the store
            // address.
            Assert.Contains("[share] Tigrinya Dictionary App", shared);
            Assert.Contains("https://play.google.com/store/apps/details?id=com.companyname.TigrinyaDictionary", shared);
            // The menu is closed by hand so later tests start with it shut.
            TestApp.Root.IsPresented = false;
        }

        [Fact]
        public async Task HomeButtonsOpenTheirPages()
        {
            await TestApp.Open("Home");
            var home = TestApp.Home;
            foreach (var (button, page) in new[] { ("AskButton", typeof(ChatPage)), ("DictionaryButton", typeof(DictionaryPage)), ("TranslationButton", typeof(TranslationPage)) })
            {
                await TestApp.Do("tap " + button);
                Assert.IsType(page, TestApp.Phone.VisiblePage);
                await TestApp.Do("back");
                // Back must return to the same home instance after each button.
                Assert.Same(home, TestApp.Phone.VisiblePage);
            }
            await TestApp.Raise(home, "UpgradeToPremium_Clicked");
            Assert.IsType<PremiumPage>(TestApp.Phone.VisiblePage);
            // Popped so the popup stack is empty for later tests.
            await PopupNavigation.Instance.PopAsync();
        }

        [Fact]
        public async Task HomeShowsRecentWordsAndFavouritesOnlyWhenThereAreSome()
        {
            var favourites = DependencyService.Get<IFavoriteWordService>();
            var recents = DependencyService.Get<IRecentSearchWordService>();
            await favourites.DeleteAllFavouritesAsync();
            // Both stores are emptied so the sections start hidden.
            await recents.DeleteAllRecentSearchAsync();

            var home = await TestApp.Appear(new ItemsPage());
            Assert.False(TestApp.Field<View>(home, "RecentSearchSection").IsVisible);
            Assert.False(TestApp.Field<View>(home, "FavoriteWordsSection").IsVisible);
            Assert.True(TestApp.Field<View>(home, "GoToPremiumSection").IsVisible);
            // With no payment stored, the home page is bound to an AdMob object and offers
            // premium.
            Assert.IsType<AdMob>(home.BindingContext);

            var word = new Recent { WordId = 1, Word = "house", EnglishWordId = 1, SourceLanguage = "English", TargetLanguage = "Tigrinya", TargetLanguageWord = "ገዛ", FavoriteButtonColor = "☆" };
            await recents.InsertRecentSearchWordAsync(word);
            await favourites.InsertFavoriteWordAsync(new Favourite { WordId = 4, Word = "good", EnglishWordId = 4, SourceLanguage = "English", TargetLanguage = "Tigrinya", TargetLanguageWord = "ጽቡቕ", FavoriteButtonColor = "★" });
            // Appearing again makes the home page read the stores again and show the new sections.
            await TestApp.Appear(home);

            Assert.True(TestApp.Field<View>(home, "RecentSearchSection").IsVisible);
            Assert.Equal("house", TestApp.Field<CollectionView>(home, "RecentlySearchedWordsList").ItemsSource.Cast<Recent>().Single().Word);
            Assert.True(TestApp.Field<View>(home, "FavoriteWordsSection").IsVisible);
            Assert.Equal("good", TestApp.Field<CollectionView>(home, "FavoriteWordsList").ItemsSource.Cast<Favourite>().Single().Word);
            // Calls the phone's non-public ItemText through reflection to render the favourites
            // template for the one item; the expected text gives the language pair, source
            // language, word, star, target language and target word separated by bars.
            Assert.Equal("English - Tigrinya | English | good | ★ | Tigrinya | ጽቡቕ", TestApp.Phone.GetType().GetMethod("ItemText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, new[] { typeof(DataTemplate), typeof(BindableObject), typeof(object) })
                .Invoke(TestApp.Phone, new object[] { TestApp.Field<CollectionView>(home, "FavoriteWordsList").ItemTemplate, home, TestApp.Field<CollectionView>(home, "FavoriteWordsList").ItemsSource.Cast<object>().Single() }));

            await favourites.DeleteAllFavouritesAsync();
            // Cleared so these two rows do not reach later tests.
            await recents.DeleteAllRecentSearchAsync();
        }
    }
}
