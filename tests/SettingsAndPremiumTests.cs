/*
 * Covers the settings page, the premium popup, store purchases and the about, contact and rating
 * buttons. Several tests change shared state: the DefaultLanguage preference, the billing plugin's
 * AnswersPaid flag, stored payments and the application_rated preference. The tests that must
 * leave that state as they found it restore it in finally blocks. Outside effects such as opening
 * a browser or the store are checked through TestApp.Printed, reading only what was printed after
 * a saved length.
 */
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Services;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services.PaymentServices;
using TigrinyaDictionary.Views;
using TigrinyaDictionary.Views.Partials;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class SettingsAndPremiumTests
    {
        public SettingsAndPremiumTests()
        {
            _ = TestApp.Phone;
        }

        [Fact]
        public async Task TheDefaultLanguageRelabelsThePagesAndIsKept()
        {
            var settings = await TestApp.Appear(new SettingsPage());
            try
            {
                await TestApp.Do("menu", "tap Home");
                TestApp.Root.IsPresented = false;
                // With Tigrinya as the default, the home Ask button shows its Tigrinya text.
                Assert.Equal("ዝኾነ ሕቶ ሕተት", TestApp.Field<Button>(TestApp.Home, "AskButton").Text);

                TestApp.Field<CheckBox>(settings, "DefaultLanguageEnglishCheckBox").IsChecked = true;
                // The fallback passed to Get is the other language, so the assertion cannot pass
                // when nothing was stored.
                Assert.Equal("English", Preferences.Get("DefaultLanguage", "Tigrinya"));
                // The two checkboxes act as a pair: checking one unchecks the other.
                Assert.False(TestApp.Field<CheckBox>(settings, "DefaultLanguageTigrinyaCheckBox").IsChecked);
                Assert.Equal(("Restore Purchase", "Tigrinya AI"), (TestApp.Field<Button>(settings, "RestorePurchase").Text, TestApp.Field<ToolbarItem>(settings, "toolbarItem").Text));

                // Home is made to appear again before its button text is checked.
                await TestApp.Appear(TestApp.Home);
                Assert.Equal("Ask me anything", TestApp.Field<Button>(TestApp.Home, "AskButton").Text);
                var chat = await TestApp.Appear(new ChatPage());
                Assert.Equal("Chat history", TestApp.Field<Button>(chat, "ShowChatHistory").Text);
                Assert.Equal("Ask me anything...", TestApp.Field<Editor>(TestApp.Field<ChatInputBarView>(chat, "chatInput"), "chatTextInput").Placeholder);
                Assert.Equal("Please enter text here", TestApp.Field<Editor>(await TestApp.Appear(new TranslationPage()), "SourceLanguageText").Placeholder);
            }
            finally
            {
                // Restores Tigrinya even when an assertion fails, since the preference persists
                // across tests.
                TestApp.Field<CheckBox>(settings, "DefaultLanguageTigrinyaCheckBox").IsChecked = true;
            }
            Assert.Equal("Tigrinya", Preferences.Get("DefaultLanguage", "English"));
            // Switching back also relabels the settings page in Tigrinya.
            Assert.Equal("ዕድጊት ምምላስ", TestApp.Field<Button>(settings, "RestorePurchase").Text);
        }

        [Fact]
        public async Task RestorePurchaseFindsNothingInTheStore()
        {
            var settings = await TestApp.Appear(new SettingsPage());
            await TestApp.Raise(settings, "RestorePurchase_Clicked");
            // The store answers with no earlier purchase, so the page shows this message.
            Assert.Equal("Please purchased the item from App store.", TestApp.Field<Label>(settings, "PurchaseInformation").Text);
        }

        [Fact]
        public async Task PremiumShowsThePriceAndTheStoreAnswersUnpaid()
        {
            var premium = await OpenPremium();
            Assert.Equal("Subscribe Yearly For £11.99", TestApp.Field<Button>(premium, "UpgradeToPremium").Text);

            // A tap outside the popup must not close it.
            await TestApp.Do("outside");
            Assert.Same(premium, TestApp.Phone.VisiblePage);

            await TestApp.Do("tap UpgradeToPremium");
            // With the store answering unpaid, the purchase tap closes the popup without storing a
            // payment.
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.Empty(await DependencyService.Get<IPaymentService>().GetPaymentListAsync());
            await TestApp.Do("menu");
            // An unpaid app keeps the Premium menu entry and the AdMob binding on home.
            Assert.Contains(MenuTitles(), title => title == "Premium");
            Assert.IsType<AdMob>((await TestApp.Appear(new ItemsPage())).BindingContext);

            premium = await OpenPremium();
            await TestApp.Do("tap Premium");
            // A tap on Premium while the popup is shown also leaves the popup stack empty.
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public async Task APaidSubscriptionIsStoredAndDropsThePremiumEntry()
        {
            // Cast to the concrete billing class so the test can make the store answer paid.
            var store = (InAppBillingImplementation)CrossInAppBilling.Current;
            var payments = DependencyService.Get<IPaymentService>();
            store.AnswersPaid = true;
            try
            {
                await OpenPremium();
                await TestApp.Do("tap UpgradeToPremium");
                var payment = Assert.Single(await payments.GetPaymentListAsync());
                // The one stored payment is marked both purchased and valid.
                Assert.True(payment.IsProductPurchased && payment.IsSubValid);
                Assert.True(await payments.IsPaymentAlreadyExistedAsync());

                await TestApp.Do("menu");
                Assert.DoesNotContain(MenuTitles(), title => title == "Premium");
                // Once paid, the Premium menu entry and the home premium section are gone.
                Assert.False(TestApp.Field<View>(await TestApp.Appear(new ItemsPage()), "GoToPremiumSection").IsVisible);
            }
            finally
            {
                store.AnswersPaid = false;
                // Undoes the paid answer and the stored payment so later tests see an unpaid app.
                await payments.DeleteAllPaymentsAsync();
                TestApp.Root.IsPresented = false;
            }
        }

        /// <summary>
        /// Opens the popup from the menu, closes the menu and returns the popup, failing if another
        /// page is showing.
        /// </summary>
        private static async Task<PremiumPage> OpenPremium()
        {
            await TestApp.Do("menu", "tap Premium");
            TestApp.Root.IsPresented = false;
            return Assert.IsType<PremiumPage>(TestApp.Phone.VisiblePage);
        }

        /// <summary>
        /// Titles come from the HomeMenuItem rows bound to the menu's list.
        /// </summary>
        private static string[] MenuTitles()
        {
            var menu = (MenuPage)TestApp.Root.Master;
            return TestApp.Field<ListView>(menu, "ListViewMenu").ItemsSource.Cast<HomeMenuItem>().Select(item => item.Title).ToArray();
        }

        [Fact]
        public async Task AboutAndContactOpenTheirLinks()
        {
            var about = await TestApp.Appear(new AboutPage());
            var printed = TestApp.Printed.Length;
            await TestApp.Raise(about, "Button_Clicked");
            var contact = await TestApp.Appear(new Contact());
            foreach (var button in new[] { "Facebook_Clicked", "Instagram_Clicked", "Website_Clicked" })
            {
                await TestApp.Raise(contact, button);
            }
            // The About button and the Website button open the same address; Substring(16) drops
            // the 16-character "[browser] opens " prefix.
            Assert.Equal(new[] { "https://app-site.example/", "https://www.facebook.com/examplepage", "https://www.instagram.com/example_page/", "https://app-site.example/" },
                TestApp.Printed.Substring(printed).Split('\n').Where(line => line.StartsWith("[browser] opens ")).Select(line => line.Substring(16).Trim()));
        }

        [Fact]
        public async Task RatingTheAppAsksTheStoreOnceAndHidesItsSection()
        {
            // Removing the flag makes the page treat the app as not yet rated.
            Preferences.Remove("application_rated");
            var home = await TestApp.Appear(new ItemsPage());
            var printed = TestApp.Printed.Length;
            await TestApp.Raise(home, "RateAppButton_Clicked");
            Assert.Contains("[store] opens the rating page of com.companyname.TigrinyaDictionary", TestApp.Printed.Substring(printed));
            Assert.True(Preferences.Get("application_rated", false));
            // The rating is saved in preferences and the section is hidden.
            Assert.False(TestApp.Field<View>(home, "RateAppSection").IsVisible);

            var again = await TestApp.Appear(new ItemsPage());
            printed = TestApp.Printed.Length;
            await TestApp.Raise(again, "RateAppButton_Clicked");
            // A new home page that reads the saved flag does not open the store again.
            Assert.DoesNotContain("[store]", TestApp.Printed.Substring(printed));
        }
    }
}
