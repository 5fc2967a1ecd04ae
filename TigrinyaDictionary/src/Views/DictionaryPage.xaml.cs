/*
 * Code-behind for the main dictionary page, written with Xamarin.Forms. The constructor resolves
 * every service through DependencyService, builds the two list templates, picks the default
 * languages and attaches an AdMob binding context when no payment is found. The two pickers write
 * the chosen language names into sourceLanguage and destinationLanguage, and the search handlers
 * read them back. Typing fills the autocomplete list. Pressing search, picking a suggestion or
 * tapping a pronunciation button goes through GetSearchWordResults. The typing, search-button and
 * suggestion handlers only act when isProductFree is true or IsPaymentExisted reports a payment.
 */
using Dictinary.Service.Services.AmharicWordServices;
using Dictinary.Service.Services.ArabicWordServices;
using Dictinary.Service.Services.EnglishWordServices;
using Dictinary.Service.Services.FrenchWordServices;
using Dictinary.Service.Services.GenericWordServices;
using Dictinary.Service.Services.GermanWordServices;
using Dictinary.Service.Services.ItalianWordServices;
using Dictinary.Service.Services.SpanishWordServices;
using Dictinary.Service.Services.TigrinyaWordServices;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services;
using TigrinyaDictionary.Services.AppRatingServices;
using TigrinyaDictionary.Services.EnglishWordServices;
using TigrinyaDictionary.Services.FavoriteServices;
using TigrinyaDictionary.Services.GeneralServices;
using TigrinyaDictionary.Services.InAppPurchases;
using TigrinyaDictionary.Services.PaymentServices;
using TigrinyaDictionary.Services.RecentSearchServices;
using TigrinyaDictionary.Services.WordOfTheDayServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [DesignTimeVisible(true)]
    public partial class DictionaryPage : ContentPage
    {
        /// <summary>
        /// Per-language word, noun and adjective lists held as page state; none of the members
        /// shown here reads or writes them.
        /// </summary>
        private List<Dictionary.Core.Models.EnglishWord> englishWords;
        private List<Dictionary.Core.Models.TigrinyaWord> tigrinyaWords;
        private List<Dictionary.Core.Models.FrenchWord> frenchWords;
        private List<Dictionary.Core.Models.FrenchNoun> frenchNouns;
        private List<Dictionary.Core.Models.FrenchAdjective> frenchAdjectives;
        private List<Dictionary.Core.Models.ItalianWord> italianWords;
        private List<Dictionary.Core.Models.ItalianNoun> italianNouns;
        private List<Dictionary.Core.Models.ItalianAdjective> italianAdjectives;
        private List<Dictionary.Core.Models.GermanWord> germanWords;
        private List<Dictionary.Core.Models.GermanNoun> germanNouns;
        private List<Dictionary.Core.Models.GermanAdjective> germanAdjectives;
        private List<Dictionary.Core.Models.SpanishWord> spanishWords;
        private List<Dictionary.Core.Models.SpanishNoun> spanishNouns;
        private List<Dictionary.Core.Models.SpanishAdjective> spanishAdjectives;
        private List<Dictionary.Core.Models.ArabicWord> arabicWords;
        private List<Dictionary.Core.Models.AmharicWord> amharicWords;
        private List<Dictionary.Core.Models.Noun> nouns;
        private List<Dictionary.Core.Models.Adjective> adjectives;
        private List<WordOfTheDay> wordOfTheDayWords;
        /// <summary>
        /// Starts false and is set to true by DestinationLanguage_SelectedIndexChanged. From then
        /// on the search handlers no longer depend on the payment check alone.
        /// </summary>
        private bool isProductFree = false;
        private int englishWordId = 0;
        /// <summary>
        /// Key passed to the favorites service by AddToFavorites_Clicked when it checks whether the
        /// shown word is already a favorite, so it must match the result currently on screen.
        /// </summary>
        private int destinationLanguageWordId = 0;
        private int recentlySearchedWordId = 0;
        private INotificationManager _notificationManager;
        private const string DailyTime = "08:00:00";

        /// <summary>
        /// Get-only auto-properties like this one can be assigned only in the constructor, which is
        /// why every service is resolved there.
        /// </summary>
        private TigrinyaDictionary.Services.EnglishWordServices.IEnglishWordService _iEnglishWordService
        {
            get;
        }

        protected Dictinary.Service.Services.FrenchWordServices.IFrenchWordService _iFrenchWordService
        {
            get;
        }

        protected Dictinary.Service.Services.GermanWordServices.IGermanWordService _iGermanWordService
        {
            get;
        }

        protected Dictinary.Service.Services.SpanishWordServices.ISpanishWordService _iSpanishWordService
        {
            get;
        }

        protected Dictinary.Service.Services.ItalianWordServices.IItalianWordService _iItalianWordService
        {
            get;
        }

        protected Dictinary.Service.Services.ArabicWordServices.IArabicWordService _iArabicWordService
        {
            get;
        }

        protected Dictinary.Service.Services.AmharicWordServices.IAmharicWordService _iAmharicWordService
        {
            get;
        }

        protected Dictinary.Service.Services.TigrinyaWordServices.ITigrinyaWordService _iTigrinyaWordService
        {
            get;
        }

        protected IFavoriteWordService _iFavoriteWordService
        {
            get;
        }

        protected IRecentSearchWordService _iRecentSearchWordService
        {
            get;
        }

        protected Dictinary.Service.Services.EnglishWordServices.IEnglishWordDefinitionService _iEnglishWordDefinitionService
        {
            get;
        }

        protected Dictinary.Service.Services.FrenchWordServices.IFrenchWordDefinitionService _iFrenchWordDefinitionService
        {
            get;
        }

        protected Dictinary.Service.Services.GermanWordServices.IGermanWordDefinitionService _iGermanWordDefinitionService
        {
            get;
        }

        protected Dictinary.Service.Services.SpanishWordServices.ISpanishWordDefinitionService _iSpanishWordDefinitionService
        {
            get;
        }

        protected Dictinary.Service.Services.ItalianWordServices.IItalianWordDefinitionService _iItalianWordDefinitionService
        {
            get;
        }

        protected IWordService _iWordService
        {
            get;
        }

        protected IBillingServices _iBillingServices
        {
            get;
        }

        protected IPaymentService _iPaymentService
        {
            get;
        }

        /// <summary>
        /// The only service property with a setter, so it can be replaced after construction.
        /// </summary>
        protected IGeneralService _iGeneralService
        {
            get;
            set;
        }

        protected IAppRatingService _iAppRatingService
        {
            get;
        }

        protected IWordOfTheDayService _iWordOfTheDayService
        {
            get;
        }

        private string TextToSpeechSearchWord = string.Empty;
        private string TextToSpeechDestinationWord = string.Empty;
        private string sourceLanguage = string.Empty;
        private string destinationLanguage = string.Empty;
        private string targetLanguageWord = string.Empty;
        private string recentSearchButtonColor = string.Empty;

        /// <summary>
        /// Default heading text; "Word of the day" until something reassigns it.
        /// </summary>
        private string title = "Word of the day";

        /// <summary>
        /// Initializes the objects that we are going to use throughout the project.
        /// </summary>
        public DictionaryPage()
        {
            // The services are resolved before AssignVariables and InitializeComponent run, so
            // code called from those steps can already use them.
            _iEnglishWordService = DependencyService.Get<TigrinyaDictionary.Services.EnglishWordServices.IEnglishWordService>();
            _iEnglishWordDefinitionService = DependencyService.Get<IEnglishWordDefinitionService>();
            _iFrenchWordService = DependencyService.Get<IFrenchWordService>();
            _iFrenchWordDefinitionService = DependencyService.Get<IFrenchWordDefinitionService>();
            _iGermanWordService = DependencyService.Get<IGermanWordService>();
            _iGermanWordDefinitionService = DependencyService.Get<IGermanWordDefinitionService>();
            _iSpanishWordService = DependencyService.Get<ISpanishWordService>();
            _iSpanishWordDefinitionService = DependencyService.Get<ISpanishWordDefinitionService>();
            _iItalianWordService = DependencyService.Get<IItalianWordService>();
            _iItalianWordDefinitionService = DependencyService.Get<IItalianWordDefinitionService>();
            _iArabicWordService = DependencyService.Get<IArabicWordService>();
            _iAmharicWordService = DependencyService.Get<IAmharicWordService>();
            _iTigrinyaWordService = DependencyService.Get<ITigrinyaWordService>();
            _iWordService = DependencyService.Get<IWordService>();
            _iBillingServices = DependencyService.Get<IBillingServices>();
            _iFavoriteWordService = DependencyService.Get<IFavoriteWordService>();
            _iRecentSearchWordService = DependencyService.Get<IRecentSearchWordService>();
            _iPaymentService = DependencyService.Get<IPaymentService>();
            _iGeneralService = DependencyService.Get<IGeneralService>();
            _iAppRatingService = DependencyService.Get<IAppRatingService>();
            _notificationManager = DependencyService.Get<INotificationManager>();
            _iWordOfTheDayService = DependencyService.Get<IWordOfTheDayService>();

            AssignVariables();
            InitializeComponent();
            // Must come after InitializeComponent, because the XAML-named list controls are null
            // until that call creates them.
            RecentlySearchedWordsList.ItemTemplate = new DataTemplate(LoadDataTemplate);
            // Each favorite row template gets this page in parentValues, so the row can reach back
            // to the page that owns it.
            FavoriteWordsList.ItemTemplate = new DataTemplate(() => new FavoriteWordTemplate { parentValues = new object[] { this } }.LoadDataTemplate());

            // Which language each index stands for depends on the order of the pickers' Items. The
            // handlers below store the item text at the selected index as the language name.
            SourceLanguage.SelectedIndex = 2;
            DestinationLanguage.SelectedIndex = 7;
            bool IsPaymentExisting = IsPaymentExisted();

            homePageSection.IsVisible = true;

            // Ads are bound only when no payment is found, so paying users get no AdMob binding
            // context.
            if (IsPaymentExisting == false)
            {
                BindingContext = new AdMob();
            }
        }

        /// <summary>
        /// Sets the texts for the selected language and loads the recently searched and favorite words when the page appears.
        /// </summary>
        protected override async void OnAppearing()
        {
            // The base call runs first. Then the texts, the recent and favorite lists, and finally
            // the tables are set in that order, each awaited before the next starts. Because the
            // override is async void, the page does not wait for these steps.
            base.OnAppearing();
            SetTextValuesPerSelectedLanguage();
            await SetRecentlySearchedAndFavoriteWords();
            await InitializeTables();
        }

        /// <summary>
        /// While the user is typing in the searchbar, this method displays all the words that match the text entered by the user.
        /// </summary>
        private async void MainSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs before the access check, so the panels are reset and hidden on every keystroke,
            // even when the search itself is then skipped.
            InitializeMainSearchBarTextChangedVariables(out var searchWord, out var results);
            bool IsPaymentExisting = IsPaymentExisted();
            if (isProductFree || IsPaymentExisting)
            {
                // Clearing the text returns to the home section; the autocomplete panel stays
                // hidden from the reset above.
                if (!string.IsNullOrEmpty(searchWord))
                {
                    AutocompletePanel.IsVisible = true;
                    homePageSection.IsVisible = false;

                    // With no source language, results stays empty. The no-results block below
                    // then also runs, and DisplayTextWhenNoResults is called a second time with
                    // the no-results message.
                    if (!string.IsNullOrEmpty(sourceLanguage))
                    {
                        results = GetAutoCompleteWordsByLanguage(searchWord, results);
                    }
                    else
                    {
                        string informationMessage = SetInformationMessageAboutLanguage();
                        DisplayTextWhenNoResults(searchWord, informationMessage);
                    }

                    if (results.Count == 0)
                    {
                        string informationMessage = SetInformationMessageIfNoResults();
                        DisplayTextWhenNoResults(searchWord, informationMessage);
                    }

                    // Bound even when empty, so a search with no hits replaces the previous
                    // suggestions with an empty list.
                    AutoCompleteListView.ItemsSource = results;
                 
                    // Separators are turned on only when there are suggestions. The reset does not
                    // turn them back off; only the search-button path sets them to None.
                    if (results.Count > 0)
                    {
                        AutoCompleteListView.SeparatorVisibility = SeparatorVisibility.Default;
                    }
                }
                else { homePageSection.IsVisible = true; }
            }
        }

        /// <summary>
        /// Base on the word that the user typed in the search bar the app shows the resulted word.
        /// </summary>
        private async void MainSearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            bool IsPaymentExisting = IsPaymentExisted();

            if (isProductFree || IsPaymentExisting)
            {
                // Unlike the typing handler, trailing spaces are trimmed here as well, so "Cat "
                // becomes "cat" before the search.
                string searchWord = MainSearchBar.Text != null ? MainSearchBar.Text.TrimEnd().ToLower() : "";
                // The search needs both a word and a destination language. If either is missing,
                // the no-results message is shown and the suggestion panel is closed instead.
                if (!string.IsNullOrEmpty(searchWord) && !string.IsNullOrEmpty(destinationLanguage))
                {
                    await GetSearchWordResults(searchWord, true);
                }
                else
                {
                    string informationMessage = SetInformationMessageIfNoResults();
                    DisplayTextWhenNoResults(searchWord, informationMessage);

                    AutocompletePanel.IsVisible = false;
                    AutoCompleteListView.SeparatorVisibility = SeparatorVisibility.None;
                }
            }
        }

        /// <summary>
        /// Occurs when a user selects an item from the auto-complete list.
        /// </summary>
        private async void AutoCompleteListView_ItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            bool IsPaymentExisting = IsPaymentExisted();
            var view = sender as ListView;

            if (isProductFree || IsPaymentExisting)
            {
                // Setting view.SelectedItem to null below raises ItemSelected again with a null
                // item. This return ends that second call.
                if (args.SelectedItem == null)
                {
                    return;
                }

                // The suggestions bound by the typing handler are strings, so ToString yields the
                // word itself.
                string searchWord = args.SelectedItem.ToString();

                if (!string.IsNullOrEmpty(destinationLanguage))
                {
                    // If the sender is not a ListView, the cast gives null and nothing is
                    // searched.
                    if (view != null)
                    {
                        await GetSearchWordResults(searchWord, true);
                        view.SelectedItem = null;
                    }
                }
                else
                {
                    string informationMessage = SetInformationMessageIfNoResults();
                    DisplayTextWhenNoResults(searchWord, informationMessage);
                }
            }
        }

        /// <summary>
        /// Speaks the searched word in the source language.
        /// </summary>
        private async void TextToSpeechButton_Clicked(object sender, EventArgs e)
        {
            // Swaps the button glyph while speech runs and restores it once SpeakNowDefaultSetting
            // finishes.
            TextToSpeechButton.Text = "\uf28b";
            await SpeakNowDefaultSetting(TextToSpeechSearchWord, sourceLanguage);
            // The restore is posted to the main thread, because the continuation after the await
            // may not be on the UI thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                TextToSpeechButton.Text = "\uf144";
            });
        }

        /// <summary>
        /// Speaks the translated word in the destination language.
        /// </summary>
        private async void TextToSpeechButtonDestination_Clicked(object sender, EventArgs e)
        {
            TextToSpeechButtonDestination.Text = "\uf28b";
            await SpeakNowDefaultSetting(TextToSpeechDestinationWord, destinationLanguage);
            Device.BeginInvokeOnMainThread(() =>
            {
                TextToSpeechButtonDestination.Text = "\uf144";
            });
        }

        /// <summary>
        /// Switches the selected languages and searches for the word of the tapped button.
        /// </summary>
        private async void TigrinyaPronouncation1_Clicked(object sender, EventArgs e)
        {
            // The current languages are copied and handed to SwitchLanguageSelecter. The word to
            // look up is the tapped button's own text.
            string newSourceLanguage = sourceLanguage;
            string newDestinationLanguage = destinationLanguage;
            string searchWord = (sender as Button).Text;

            SwitchLanguageSelecter(newSourceLanguage, newDestinationLanguage);
            await GetSearchWordResults(searchWord, true);
        }

        /// <summary>
        /// Stores the selected source language.
        /// </summary>
        private async void SourceLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            var languagePicker = (Picker)sender;
            int selectedIndex = languagePicker.SelectedIndex;

            // A picker reports -1 when nothing is selected; in that case the previous language
            // name is kept.
            if (selectedIndex != -1)
            {
                sourceLanguage = languagePicker.Items[selectedIndex];
            }
        }

        /// <summary>
        /// Stores the selected destination language and updates the placeholder of the search bar.
        /// </summary>
        private async void DestinationLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            var languagePicker = (Picker)sender;
            int selectedIndex = languagePicker.SelectedIndex;

            if (selectedIndex != -1)
            {
                destinationLanguage = languagePicker.Items[selectedIndex];
            }

            // Choosing any destination language marks the product as free, which opens the search
            // handlers even without a payment.
            isProductFree = true;
            // Uses whatever sourceLanguage holds at this moment. For example, "English" and
            // "French" give "Search English-French". The placeholder is not refreshed when only
            // the source picker changes.
            MainSearchBar.Placeholder = "Search " + sourceLanguage + "-" + destinationLanguage;
        }

        /// <summary>
        /// Sets the focus on the source language image when it is tapped.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            source.Focus();
        }

        /// <summary>
        /// Sets the focus on the destination language image when it is tapped.
        /// </summary>
        private void TapGestureRecognizerDestination_Tapped(object sender, EventArgs e)
        {
            destination.Focus();
        }

        /// <summary>
        /// Adds the shown word to the favorite words, or removes it if it is already a favorite.
        /// </summary>
        private async void AddToFavorites_Clicked(object sender, EventArgs e)
        {
            // The word is read from the result label and normalized the same way as a search, by
            // trimming trailing spaces and lowercasing.
            string searchedWord = searchWord.Text.TrimEnd().ToLower();
            // The HTML entity is decoded into a single character that InsertFavoriteWord receives
            // as the button marker.
            string favoriteWordButtonColor = WebUtility.HtmlDecode("&#9733;");
            // The toggle is keyed on destinationLanguageWordId, not on the word text. A word
            // already stored under that id is removed; otherwise it is inserted.
            if (!await _iFavoriteWordService.CheckIfWordAlreadyExisteWithinFavoritesAsync(destinationLanguageWordId))
            {
                await InsertFavoriteWord(searchedWord, favoriteWordButtonColor);
            }
            else
            {
                await RemoveFavoriteWord();
            }
        }

        /// <summary>
        /// Invites friends from other application like social media network or other places to download the app by letting users use a shared link.
        /// </summary>
        private async void InviteFriendsButton_Clicked(object sender, EventArgs e)
        {
            await _iGeneralService.ShareDownlodLink();
        }

        /// <summary>
        /// Opens the premium pricing popup.
        /// </summary>
        private void UpgradeToPremium_Clicked(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PushAsync(new PremiumPage());
        }

        /// <summary>
        /// Reads the text of the search bar and resets the result and no-results sections.
        /// </summary>
        private void InitializeMainSearchBarTextChangedVariables(out string searchWord, out List<string> results)
        {
            // A null search bar text becomes "", which the caller treats as an empty search. No
            // trimming is done here.
            searchWord = MainSearchBar.Text != null ? MainSearchBar.Text.ToLower() : "";

            ExamplesAndDefinitionPanel.IsVisible = false;
            SearchResultsPanel.IsVisible = false;
            AutoCompleteListView.IsVisible = true;
            // A fixed list height of 150 is set on every keystroke.
            AutoCompleteListView.HeightRequest = 150;
            // The old suggestions are cleared before the new list is built, so stale entries never
            // stay visible while a search runs.
            AutoCompleteListView.ItemsSource = null;
            results = new List<string>();

            noResultsTitle.Text = string.Empty;
            noResultsMessage.Text = string.Empty;

            noResultsTitle.IsVisible = false;
            noResultsMessage.IsVisible = false;
            noResultsSearchWord.IsVisible = false;

            // The no-results margins go back to zero, so each new message starts from the same
            // layout.
            noResultsMessage.Margin = new Thickness(0, 0, 0, 0);
            noResultsTitle.Margin = new Thickness(0, 0, 0, 0);
            // Hidden here; the caller shows the panel again only when the search text is not
            // empty.
            AutocompletePanel.IsVisible = false;
        }

        /// <summary>
        /// Clears the definitions, examples, synonyms and similar words.
        /// </summary>
        private void InitializeExamples()
        {
            // Each noun field is emptied and the noun layout hidden, so a new result starts blank
            // rather than showing text left from the previous word.
            NounsTitle.Text = string.Empty;
            NounsDefinition.Text = string.Empty;
            NounsDefinition1.Text = string.Empty;
            NounsExample.Text = string.Empty;
            NounsExample1.Text = string.Empty;
            nounsynonymousList.ItemsSource = null;
            NounsLayout.IsVisible = false;
            NounsSynonymousTitle.Text = string.Empty;

            // The adjective section is cleared the same way as the noun section.
            AdjectivesTitle.Text = string.Empty;
            AdjectivesDefinition.Text = string.Empty;
            AdjectivesDefinition1.Text = string.Empty;
            AdjectivesExample.Text = string.Empty;
            AdjectivesExample1.Text = string.Empty;
            AdjectivesynonymousList.ItemsSource = null;
            AdjectivesLayout.IsVisible = false;
            AdjectivesSynonymousTitle.Text = string.Empty;

            // The pronunciation labels and their paired English definitions are cleared as well.
            // These are the labels whose text the pronunciation buttons use as a search word.
            tigrinyaPronouncation1.Text = string.Empty;
            tigrinyaGeezPronouncation.Text = string.Empty;
            tigrinyaPronouncation2.Text = string.Empty;
            englishDefinition2.Text = string.Empty;
            tigrinyaPronouncation3.Text = string.Empty;
            englishDefinition3.Text = string.Empty;
            tigrinyaPronouncation4.Text = string.Empty;
            englishDefinition4.Text = string.Empty;
        }
    }
}
