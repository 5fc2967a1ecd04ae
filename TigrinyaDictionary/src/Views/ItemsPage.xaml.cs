/*
 * Runs the dictionary app's home page. On construction it resolves its services, picks a word of
 * the day from the local database and stores it. It then schedules a local notification for 08:00
 * that day and shows ads and a premium banner when no payment is found. Each time the page appears
 * it sets labels for the preferred language, fills the recent-search and favourite lists, reloads
 * the word tables and shows the latest stored word of the day. The constructor blocks on database
 * and payment calls, so the word-of-the-day row exists before OnAppearing reads it back. The
 * shared title field must be set before the notification is sent.
 */
using Dictionary.Core.Models;

using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.ComponentModel;
using Rg.Plugins.Popup.Services;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services;
using TigrinyaDictionary.Services.EnglishWordServices;
using TigrinyaDictionary.Services.FavoriteServices;
using TigrinyaDictionary.Services.RecentSearchServices;
using TigrinyaDictionary.Services.WordOfTheDayServices;
using TigrinyaDictionary.Services.GeneralServices;
using TigrinyaDictionary.Services.PaymentServices;
using TigrinyaDictionary.Services.AppRatingServices;
using Dictinary.Service.Services.TigrinyaWordServices;
using Dictinary.Service.Services.GenericWordServices;

namespace TigrinyaDictionary.Views
{
    [DesignTimeVisible(true)]
    public partial class ItemsPage : ContentPage
    {
        #region properties
        /// <summary>
        /// Each service is resolved once in the constructor through DependencyService and is never
        /// reassigned by this page.
        /// </summary>
        protected IFavoriteWordService _iFavoriteWordService { get; }
        protected IRecentSearchWordService _iRecentSearchWordService { get; }
        protected IPaymentService _iPaymentService { get; }
        protected IGeneralService _iGeneralService { get; set; }
        protected IAppRatingService _iAppRatingService { get; }
        protected IWordOfTheDayService _iWordOfTheDayService { get; }
        protected ITigrinyaWordService _iTigrinyaWordService { get; }
        private IEnglishWordService _iEnglishWordService { get; }
        protected IWordService _iWordService { get; }

        /// <summary>
        /// Cache of English words. SetWordOfTheDay fills it first, and InitializeTables reloads it
        /// only when it is still empty.
        /// </summary>
        private List<EnglishWord> englishWords;
        private List<TigrinyaWord> tigrinyaWords;
        /// <summary>
        /// Stored word-of-the-day rows, reloaded on each appearance. The last row is the one shown.
        /// </summary>
        private List<WordOfTheDay> wordOfTheDayWords;
        private List<Noun> nouns;
        private List<Adjective> adjectives;
        TigrinyaWord tigrinyaWord = new TigrinyaWord();
        /// <summary>
        /// The current word of the day. SetWordOfTheDay sets it, and InitialWordOfTheDaySetUp
        /// replaces it with the word matching the last stored row.
        /// </summary>
        EnglishWord englishWord = new EnglishWord();
        /// <summary>
        /// Notification title, set once to fixed English text. The language switch in
        /// SetTextValuesPerSelectedLanguage changes only the label, not this field.
        /// </summary>
        string title = string.Empty;
        INotificationManager _notificationManager;

        /// <summary>
        /// Parsed by SetNotificationTime as hour, minute and second of the local time.
        /// </summary>
        private const string DailyTime = "08:00:00";
        #endregion
        public ItemsPage()
        {
            _iEnglishWordService = DependencyService.Get<IEnglishWordService>();
            _iFavoriteWordService = DependencyService.Get<IFavoriteWordService>();
            _iRecentSearchWordService = DependencyService.Get<IRecentSearchWordService>();
            _iPaymentService = DependencyService.Get<IPaymentService>();
            _iGeneralService = DependencyService.Get<IGeneralService>();
            _iAppRatingService = DependencyService.Get<IAppRatingService>();
            _iWordOfTheDayService = DependencyService.Get<IWordOfTheDayService>();
            _notificationManager = DependencyService.Get<INotificationManager>();
            _iTigrinyaWordService = DependencyService.Get<ITigrinyaWordService>();
            _iWordService = DependencyService.Get<IWordService>();
            // Gives the lists empty instances before anything reads their Count or calls Any on
            // them.
            AssignVariables();
            // The named XAML elements used below exist only after this call, so no control may be
            // touched before it.
            InitializeComponent();
            // Both lists share one item template built from the same factory method.
            RecentlySearchedWordsList.ItemTemplate = new DataTemplate(LoadDataTemplate);
            FavoriteWordsList.ItemTemplate = new DataTemplate(LoadDataTemplate);
            // Returns the chosen word's text, or an empty string when the English table is empty.
            // That string becomes the notification message.
            var wordOfTheDay = SetWordOfTheDay();
            // The notification carries the title and the word.
            SetNotificationTitle();
            SendNotification(wordOfTheDay);
            // Blocks the constructor until the payment check finishes.
            bool isPaymentExisted = IsPaymentExisted();
            homePageSection.IsVisible = true;
            InviteAndRateSection.IsVisible = true;
            // Without a recorded payment the page binds to the ad model and offers the premium
            // upgrade.
            if (!isPaymentExisted) {
                BindingContext = new AdMob();
                GoToPremiumSection.IsVisible = true;
            }
        }

        /// <summary>
        /// Runs every time the page is shown. As an async void override, exceptions from the
        /// awaited steps are not returned to a caller.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            SetTextValuesPerSelectedLanguage();
            // Order matters: the tables must be reloaded before InitialWordOfTheDaySetUp reads the
            // last word-of-the-day row.
            await SetRecentlySearchedAndFavoriteWords();
            await InitializeTables();
            InitialWordOfTheDaySetUp();

        }
        private void InitialWordOfTheDaySetUp()
        {
            // Guard, because Last throws on an empty list.
            if(wordOfTheDayWords.Any())
            {
                WordOfTheDay wordOfTheDay = wordOfTheDayWords.Last();
                // Find returns the first English word whose Id equals the row's WordId, or null
                // when none matches.
                englishWord = englishWords.Find(c => c.Id == wordOfTheDay.WordId);
                SetWordOfTheDayDetails();
            }
        }
        private async Task InitializeTables()
        {
            // Normally already filled by SetWordOfTheDay, so the English table is read again only
            // when it is empty. The word-of-the-day list is always reloaded so it includes the row
            // inserted during construction.
            if(englishWords.Count <= 0)
            {
                englishWords = await App.Database.GetEnglishWordsListAsync();
            }
            wordOfTheDayWords = await App.Database.GetWordOfTheDayListAsync();
        }
        private void AssignVariables()
        {
            tigrinyaWords = new List<TigrinyaWord>();
            wordOfTheDayWords = new List<WordOfTheDay>();
            englishWords = new List<EnglishWord>();
        }
        private string SetWordOfTheDay()
        {
            var result = string.Empty;
            try
            {
                // Each load is run on the thread pool and waited on synchronously, because a
                // constructor cannot await.
                Task.Run(async () => { englishWords = await App.Database.GetEnglishWordsListAsync(); }).Wait();
                Task.Run(async () => { wordOfTheDayWords = await App.Database.GetWordOfTheDayListAsync(); }).Wait();
                // With an empty English table, nothing is inserted and the method returns an empty
                // string.
                if (englishWords.Count > 0)
                {
                    // Shuffles with a fresh Guid per word, then keeps only words never used as a
                    // word of the day. When every word has been used, the last stored word stays
                    // the word of the day.
                    englishWord = englishWords.OrderBy(c => Guid.NewGuid()).Where(c => !wordOfTheDayWords.Any(w => w.WordId == c.Id)).FirstOrDefault()
                        ?? englishWords.Find(c => c.Id == wordOfTheDayWords.Last().WordId);
                    // WordId and EnglishWordId both take the chosen word's Id. The date is stored
                    // in UTC.
                    WordOfTheDay wordOfTheDay = new WordOfTheDay
                    {
                        WordId = englishWord.Id,
                        EnglishWordId = englishWord.Id,
                        Date = DateTime.UtcNow,
                    };
                    // Waits for the insert, so the row is stored when OnAppearing reloads the
                    // word-of-the-day list.
                    Task.Run(async () => { await _iWordOfTheDayService.InsertWordOfTheDayDetailAsync(wordOfTheDay); }).Wait();
                    result = englishWord.Word;
                }
            }
            catch(Exception e)
            {
                // Rethrows with a suffix appended to the caught message, so the page's
                // construction fails with that text.
                throw new Exception(e.Message + " an error while setting the word of the day.");
            }
            return result;
        }
        /// <summary>
        /// async void, so it can be called from the event handler without awaiting. It shows the
        /// shared title in an alert.
        /// </summary>
        private async void ShowNotification()
        {
            await DisplayAlert("Notification", title, "OK");
        }
        /// <summary>
        /// Set's the word of the day details on the app page.
        /// </summary>
        private void SetWordOfTheDayDetails()
        {
            WordOfTheDaySection.IsVisible = true;
            // Shows the local date, the one used for the notification.
            WordOfTheDayDateTimeLabel.Text = DateTime.Now.ToString("dd-MM-yyyy");
            // Inside this class WordOfTheDay here resolves to the XAML label, while in
            // declarations such as WordOfTheDay wordOfTheDay it names the model type.
            WordOfTheDay.Text = englishWord.Word;
        }
        /// <summary>
        /// Notification of the word of the day is set at 8 AM everyday.
        /// </summary>
        /// <param name="message"></param>
        private void SendNotification(string message)
        {
            try
            {
                // Targets 08:00 local time on the current day, including when the page is built
                // after that hour.
                var notificationDateTime = SetNotificationTime();
                _notificationManager.SendNotification(title, message, notificationDateTime);
                // When the manager raises NotificationReceived, the page shows an alert with the
                // current title.
                _notificationManager.NotificationReceived += (sender, eventArgs) =>
                {
                    ShowNotification();
                };
            }
            catch(Exception e)
            {
                throw new Exception(e.Message + " an error while sending notification");
            }
            
        }
        /// <summary>
        /// Sets the notification title.
        /// </summary>
        private void SetNotificationTitle()
        {
            // Fixed English text is used regardless of the language preference, so the
            // notification title is always English.
            title = "The word to learn today";
            WordOfTheDayTitle.Text = title;
        }
        
        /// <summary>
        /// Set notification time to the day.
        /// </summary>
        /// <returns></returns>
        private static DateTime SetNotificationTime()
        {
            // Example: "08:00:00" splits into "08", "00" and "00", which parse to 8, 0 and 0,
            // giving today at 08:00:00. The DateTime constructor used leaves Kind unspecified.
            var today = DateTime.Now;
            string[] dateTime = DailyTime.Split(':');
            return new DateTime(today.Year, today.Month, today.Day, int.Parse(dateTime[0]), int.Parse(dateTime[1]), int.Parse(dateTime[2]));
        }
        /// <summary>
        /// Share the app download link to friends using social media.
        /// </summary>
        private async void InviteFriendsButton_Clicked(object sender, EventArgs e)
        {
            await _iGeneralService.ShareDownlodLink();
        }
        /// <summary>
        /// redirect to store base on the device.
        /// </summary>
        private async void RateAppButton_Clicked(object sender, EventArgs e)
        {
            // Reads the "application_rated" preference, which is false when it was never stored.
            var isAppRated = Preferences.Get("application_rated", false);
            // Opens the store rating only when the app is not yet marked as rated. Both branches
            // hide the rating section.
            if(isAppRated == false)
            {
                await _iAppRatingService.RateAppOnStore();
                RateAppSection.IsVisible = false;
                // A height request of zero collapses the inner section so it takes no space.
                RateAppInternalSection.HeightRequest = 0;
            }
            else
            {
                RateAppSection.IsVisible = false;
                RateAppInternalSection.HeightRequest = 0;
            }
            
        }
        private void UpgradeToPremium_Clicked(object sender, EventArgs e)
        {
            // The popup push is not awaited, so the handler returns immediately.
            PopupNavigation.Instance.PushAsync(new PremiumPage());
        }
        /// <summary>
        /// set recently searched and favorite words
        /// </summary>
        /// <returns></returns>
        private async Task SetRecentlySearchedAndFavoriteWords()
        {
            // Each list is loaded only when its service reports entries. Otherwise its section
            // keeps the visibility set in XAML.
            if (_iRecentSearchWordService.HasRecentSearches())
            {
                RecentlySearchedWordsList.ItemsSource = await GetRecentSearchedWordsList();
                RecentSearchSection.IsVisible = true;
            }
            if (_iFavoriteWordService.HasFavoriteWords())
            {
                FavoriteWordsList.ItemsSource = await GetFavoriteWordsList();
                FavoriteWordsSection.IsVisible = true;
            }

        }
        private async Task<List<Recent>> GetRecentSearchedWordsList()
        {
            return await _iRecentSearchWordService.GetRecentSearchListAsync();
        }
        private async Task<List<Favourite>> GetFavoriteWordsList()
        {
            return await _iFavoriteWordService.GetFavoritesListAsync();
        }
        /// <summary>
        /// Checks if premium is already existed.
        /// </summary>
        /// <returns></returns>
        public bool IsPaymentExisted()
        {
            bool isPaymentExisted = false;
            // Waits synchronously on the async payment check. The result is false unless the
            // service reports a payment.
            Task.Run(async () => { isPaymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync(); }).Wait();

            return isPaymentExisted;
        }
        private async void AskButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ChatPage());
        }
        private async void DictionaryButoon_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new DictionaryPage());
        }
        private async void TranslationButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TranslationPage());
        }
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Opens the same premium popup as UpgradeToPremium_Clicked.
            await PopupNavigation.Instance.PushAsync(new PremiumPage());
        }
        /// <summary>
        /// Say the word of the day
        /// </summary>
        private async void TextToSpeechButtonDestination_Clicked(object sender, EventArgs e)
        {
            // Swaps the button glyph while speaking and restores it on the main thread after
            // SpeakAsync completes.
            TextToSpeechButtonDestination.Text = "\uF28B";
            // Speaks the text currently shown in the word-of-the-day label with the English
            // setting.
            await SpeakNowDefaultSetting(WordOfTheDay.Text, "English");
            Device.BeginInvokeOnMainThread(() =>
            {
                TextToSpeechButtonDestination.Text = "\uF144";
            });
        }
        /// <summary>
        /// Applies to source text control.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public async Task SpeakNowDefaultSetting(string text, string language)
        {
            try
            {
                IEnumerable<Locale> locales = await TextToSpeech.GetLocalesAsync();
                // The code from _iWordService is later compared exactly with each Locale.Language.
                var languageCode = _iWordService.GetLanguage(language);
                // On iOS the code gets a region suffix. English gets "-GB", and any other code
                // "xx" becomes "xx-XX".
                if (Device.RuntimePlatform == "iOS")
                {
                    if (language == "English")
                    {
                        languageCode = languageCode + "-GB";
                    }
                    else
                    {
                        languageCode = languageCode + "-" + languageCode.ToUpper();
                    }
                }
                await SetSpeechLocal(text, locales, languageCode);
            }
            catch (Exception e)
            {
                // Shown rather than rethrown, as the click handler that calls this is async void.
                await DisplayAlert("Alert", e.Message + " an error while playing the pronouncation of the word.", "OK");
            }


        }
        /// <summary>
        /// Set spoke language.
        /// </summary>
        private static async Task SetSpeechLocal(string text, IEnumerable<Locale> locales, string languageCode)
        {
            try
            {
                // Keeps only locales whose Language equals the code exactly. When none match,
                // FirstOrDefault gives null and the speech options carry no locale.
                var setLocal = locales.Where(c => c.Language == languageCode);
                // Null, empty or whitespace text skips speaking without raising an error.
                if (!string.IsNullOrWhiteSpace(text))
                {
                    var settings = new SpeechOptions()
                    {
                        Volume = .95f,
                        Pitch = 1.0f,
                        Locale = setLocal != null ? setLocal.FirstOrDefault() : null
                    };
                    // Completes when the text has been spoken.
                    await TextToSpeech.SpeakAsync(text, settings);
                }
            }
            catch (Exception e)
            {

                // The rethrown exception reaches SpeakNowDefaultSetting's catch, which shows it in
                // an alert.
                throw new Exception(e.Message + " an error while setting the language local.");
            }


        }
        private void SetTextValuesPerSelectedLanguage()
        {
            // Reads "DefaultLanguage", which is "Tigrinya" when unset. Any value other than
            // "English" takes the Tigrinya branch.
            var defaultLanguage = Preferences.Get("DefaultLanguage", "Tigrinya");
            if (defaultLanguage == "English")
            {
                toolbarItem.Text = "Tigrinya AI";

                InviteFriendsLabel.Text = "Every one needs an Tigrinya AI chatbot";
                // The two branches use different font sizes for the same labels.
                InviteFriendsLabel.FontSize = 14;

                RateUsLabel.Text = "Enjoying the AI Chatbot App, Rate Us";
                RateUsLabel.FontSize = 14;

                RecentlySearchLabel.Text = "Recently Searched Words";
                FavoriteWordsLabel.Text = "Favorite Words";

                InviteFriendsButton.Text = "Invite Friends";
                RateAppButton.Text = "Rate Our App";
                AskButton.Text = "Ask me anything";
                AskLabel.Text = "Helps you to solve any problem.Get answers";
                AskLabel.FontSize = 13;

                TranslationButton.Text = "Translation services";
                TranslationLabel.Text = "Translate full sentences";
                TranslationLabel.FontSize = 13;

                DictionaryLabel.Text = "Define words with examples";
                DictionaryLabel.FontSize = 13;
                DictionaryButton.Text = "Dictionary services";

                PremiumTitle.Text = "Go Premium";
                PremiumSubTitle.Text = "Unlimited questions and answers";

                // Replaces the label text set by SetNotificationTitle on every appearance, leaving
                // the title field unchanged.
                WordOfTheDayTitle.Text = "The word to learn today";
            }
            else
            {
                // The same controls as the English branch, given Tigrinya-script text.
                toolbarItem.Text = "ትግርኛ ኤኣይ";

                InviteFriendsLabel.Text = "ንኩሉ ሰብ ዘድልዮ ናይ  ትግርኛ ቻትቦት";
                InviteFriendsLabel.FontSize = 13;

                RateUsLabel.Text = "ብናይ AI ችት ቦት ተዘናግዑ፡ ደረጃ ሃቡና";
                RateUsLabel.FontSize = 13;

                RecentlySearchLabel.Text = "ኣብ ቀረባ ግዜ ዝተደልዩ ቃላት";
                FavoriteWordsLabel.Text = "ትፈትዎም ቃላት";

                InviteFriendsButton.Text = "ካልኦት ሰባት ምዕዳም";
                RateAppButton.Text = "ን ኣፕና ደረጃ ሃብዎ";
                AskButton.Text = "ዝኾነ ሕቶ ሕተት";
                AskLabel.Text = "ናይ ዝኾነ ጸግም መፍትሒ ንኽትረክብ ይሕግዝ";
                AskLabel.FontSize = 11;

                TranslationButton.Text = "ናይ ምትርጓም ኣገልግሎት";
                TranslationLabel.Text = "ምሉእ ሓሳባት ምትርጓም";
                TranslationLabel.FontSize = 13;

                DictionaryLabel.Text = "ቃላት ምስ ኣብነታቶም ምግላጽ";
                DictionaryLabel.FontSize = 13;
                DictionaryButton.Text = "ናይ መዝገበ ቃላት ኣገልግሎት";

                PremiumTitle.Text = "ፕሪምየም ኣገልግሎት";
                PremiumSubTitle.Text = "መወዳእታ ዘይብሉ ሕቶታትን መልስን";

                WordOfTheDayTitle.Text = "ሎሚ ክንመሃሮ ዘለና ቃል";
            }
        }


    }
}
