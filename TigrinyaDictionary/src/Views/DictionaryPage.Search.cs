/*
 * Looks up a selected search term in two steps and fills the page with the result:
 * GetEnglishWordIdByLanguage turns the term into English word ids, then GetWordByLanguage fetches
 * the target-language words for the first id. The search writes fields such as englishWordId,
 * destinationLanguageWordId and targetLanguageWord, which BuildFavoriteWord reads afterwards, so a
 * favorite depends on an earlier successful search. The file also decides whether a language pair
 * is free or shows the premium popup, and speaks text through Xamarin.Essentials TextToSpeech with
 * a locale chosen per platform. It also sets label text from the stored DefaultLanguage preference
 * and holds navigation handlers.
 */
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using TigrinyaDictionary.ViewModels;
using TigrinyaDictionary.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TigrinyaDictionary.Helpers;
using System.Threading.Tasks;
using Dictionary.Core.Models;
using Dictinary.Service.Services.GenericWordServices;

namespace TigrinyaDictionary.Views
{
    public partial class DictionaryPage : ContentPage
    {
        #region Properties

        /// <summary>
        /// Takes the ids, the language pair and targetLanguageWord from fields set by
        /// GetSearchWordResults, so it must run after a search has set them.
        /// </summary>
        private Favourite BuildFavoriteWord(string searchedWord, string favoriteButtonColor)
        {
            Favourite favoriteWord = new()
            {
                Word = searchedWord.Replace("'", "’"),
                EnglishWordId = englishWordId,
                WordId = destinationLanguageWordId,
                SourceLanguage = sourceLanguage,
                TargetLanguage = destinationLanguage,
                TargetLanguageWord = targetLanguageWord.Replace("'", "’"),
                FavoriteButtonColor = favoriteButtonColor
            };

            return favoriteWord;
        }

        /// <summary>
        /// Sets the recently searched word identifier.
        /// </summary>
        /// <param name="recentlySearchedWord">The recently searched word.</param>
        void SetRecentlySearchedWordId(Words recentlySearchedWord)
        {
           // English source words are keyed by their English id, all other languages by their own
           // wordId.
           if(sourceLanguage == "English")
           {
                recentlySearchedWordId = recentlySearchedWord.engId;
                
           }

           else
           {
                recentlySearchedWordId = recentlySearchedWord.wordId;
           }
        }
        #endregion

        #region The two functions responsible for identifying the product type whether it is free or in app purchase and setting the word speech aspect per Os

        /// <summary>
        /// Identities if product type is free or in application.
        /// </summary>
        async Task IdentityIfProductTypeIsFreeOrInAppPurchase()
        {
            try
            {
                var isPaymentExisted = IsPaymentExisted();
                // Reset before the checks so that a true value from an earlier free pair does not
                // carry over.
                isProductFree = false;

                // Only these four pairs are free: Amharic and English both ways, and Tigrinya and
                // Amharic both ways; for example English to Tigrinya is not listed and goes on to
                // the payment check.
                if ((sourceLanguage == "Amharic" && destinationLanguage == "English") || (sourceLanguage == "English" && destinationLanguage == "Amharic") || (sourceLanguage == "Tigrinya" && destinationLanguage == "Amharic") || (sourceLanguage == "Amharic" && destinationLanguage == "Tigrinya"))
                {
                    isProductFree = true;
                    // A free pair returns here, so the premium popup never opens for it, even
                    // though IsPaymentExisted has already been called.
                    return;
                }

                if (!isPaymentExisted)
                {
                    // The premium popup opens animated only when no payment exists; isProductFree
                    // stays false either way.
                    await PopupNavigation.Instance.PushAsync(new PremiumPage(), true);
                }
            }

            catch (Exception ex)
            {
                // Only the original message is kept, with text appended; the original exception
                // type and stack trace are not carried into the new exception.
                throw new Exception(ex.Message + " an error while identifying if product is free or premium.");
            }
        }


        /// <summary>
        /// Sets the speech local.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="locales">The locales.</param>
        /// <param name="languageCode">The language code.</param>
        /// <returns></returns>
        private static async Task SetSpeechLocal(string text, IEnumerable<Locale> locales, string languageCode)
        {
            try
            {
                // Matches on Locale.Language exactly, so on iOS the code must already include the
                // region suffix added by SpeakNowDefaultSetting.
                var setLocale = locales.Where(c => c.Language == languageCode);
                // Blank or whitespace text is skipped without speaking and without an error.
                if (!string.IsNullOrWhiteSpace(text))
                {
                    var settings = new SpeechOptions()
                    {
                        Volume = .95f,
                        Pitch = 1.0f,

                        Locale = setLocale?.FirstOrDefault()
                    };

                    await TextToSpeech.SpeakAsync(text, settings);
                }
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while setting the language local.");
            }


        }
        /// <summary>
        /// Speaks the now default setting.
        /// </summary>
        public async Task SpeakNowDefaultSetting(string text, string language)
        {
            try
            {
                var locales = await TextToSpeech.GetLocalesAsync();
                // The language code comes from the word service for the given language name.
                var languageCode = _iWordService.GetLanguage(language);

                // On iOS a region is appended: English becomes code plus "-GB", and any other code
                // is repeated in upper case, so a code "ab" becomes "ab-AB"; other platforms
                // compare the bare code.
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

            catch (Exception ex)
            {
                // Shown rather than rethrown, as the click handlers that call this are async void.
                await DisplayAlert("Alert", ex.Message + " an error while playing the pronouncation of the word.", "OK");
            }

        }

        #endregion

        /// <summary>
        /// Sets the notification time.
        /// </summary>
        private static DateTime SetNotificationTime()
        {
            // DailyTime must be three colon-separated integers, for example "08:30:00" gives
            // today's local date at 08:30:00; fewer parts or non-numeric parts make the indexing
            // or Int32.Parse throw.
            DateTime now = DateTime.Now;
            var parsedDate = DailyTime.Split(':');
            return new DateTime(now.Year, now.Month, now.Day, Int32.Parse(parsedDate[0]), Int32.Parse(parsedDate[1]), Int32.Parse(parsedDate[2]));

        }

        /// <summary>
        /// Sets the text for if no translated word is returned.
        /// </summary>
        /// <returns></returns>
        private static string SetInformationMessageIfNoResults()
        {
            // Shown by GetSearchWordResults when the target-language lookup returns null or no
            // words.
            return "Please make sure the word is spelled correctly or may be the word is not available on our database";
        }


        /// <summary>
        /// Sets the information message about language.
        /// </summary>
        /// <returns></returns>
        private static string SetInformationMessageAboutLanguage()
        {
            return "Please Select the language you want to translate from and translate to";
        }

        /// <summary>
        /// Sets the category words per language.
        /// </summary>
        private void SetTextValuesPerSelectedLanguage()
        {
            // The default "Tigrinya" applies when the preference is unset, so only an explicit
            // "English" gives the English texts; any other value gives the Tigrinya ones.
            if (Preferences.Get("DefaultLanguage", "Tigrinya") == "English")
            {
                toolbarItem.Text = "Tigrinya AI";
                MainSearchBar.Placeholder = "Search";
                RecentlySearchLabel.Text = "Recently Searched Words";
                FavoriteWordsLabel.Text = "Favorite Words";
                // The picker titles stay in English in both branches.
                DestinationLanguage.Title = "Translate to";
                SourceLanguage.Title = "Translate From";

            }

            else
            {
                toolbarItem.Text = "ትግርኛ ኤኣይ";
                MainSearchBar.Placeholder = "መድለዪ";
                RecentlySearchLabel.Text = "ኣብ ቀረባ ግዜ ዝተደልዩ ቃላት";
                // Unlike the English label, this text ends with a line break.
                FavoriteWordsLabel.Text = "ትፈትዎም ቃላት\n";
                DestinationLanguage.Title = "Translate to";
                SourceLanguage.Title = "Translate From";
            }
        }

        /// <summary>
        /// Sets the recently searched word identifier.
        /// </summary>
        /// <param name="IsDestinationLanguageDisplayed">if set to <c>true</c> [is destination language displayed].</param>
        /// <param name="recentlySearchedWord">The recently searched word.</param>
        private int SetRecentlySearchedWordId(bool IsDestinationLanguageDisplayed, int SourceLanguageEnglishWordId, List<Words> recentlySearchedWord)
        {
            try
            {
                // An empty list changes nothing and returns the id that was passed in.
                if (recentlySearchedWord.Count > 0)
                {
                    var setEnglishId = recentlySearchedWord.FirstOrDefault().engId;
                    englishWordId = setEnglishId;
                    // The int parameter is a copy, so this assignment reaches the caller only
                    // through the return value, while englishWordId is written directly.
                    SourceLanguageEnglishWordId = setEnglishId;

                    if (IsDestinationLanguageDisplayed)
                    {
                        // Only when the destination section is shown does the overload store engId
                        // or wordId, depending on the source language.
                        SetRecentlySearchedWordId(recentlySearchedWord.FirstOrDefault());
                    }
                }
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting recently searched word Id.");
            }

            return SourceLanguageEnglishWordId;
        }

        /// <summary>
        /// Sets the UI elements visibility.
        /// </summary>
        /// <param name="SelectedItem">The selected item.</param>
        /// <param name="IsDestinationLanguageDisplayed">if set to <c>true</c> [is destination language displayed].</param>
        private void SetUiElementsVisibility(string SelectedItem, bool IsDestinationLanguageDisplayed)
        {

            // All noun and adjective definition and example views are hidden on each search.
            NounsDefinition.IsVisible = false;
            NounsExample.IsVisible = false;
            NounsDefinition1.IsVisible = false;
            NounsExample1.IsVisible = false;

            AdjectivesDefinition.IsVisible = false;
            AdjectivesExample.IsVisible = false;
            AdjectivesDefinition1.IsVisible = false;
            AdjectivesExample1.IsVisible = false;

            // Switches from the home section to the results panels.
            homePageSection.IsVisible = false;
            ExamplesAndDefinitionPanel.IsVisible = true;
            SearchResultsPanel.IsVisible = true;
            DestinationLanguageSection.IsVisible = IsDestinationLanguageDisplayed;

            ///clicking on a selected another search term will only display that word on the search box but if you clicked on search it will be 
            ///empty. This is the fix to that feature
            MainSearchBar.Text = SelectedItem;
            searchWord.Text = SelectedItem;
            TextToSpeechButton.IsVisible = true;
            AddToFavorites.IsVisible = true;
            // Clearing the items and hiding the list closes the suggestions once a term has been
            // chosen.
            AutoCompleteListView.ItemsSource = null;
            AutoCompleteListView.IsVisible = false;
            TextToSpeechSearchWord = SelectedItem;
        }

        /// <summary>
        /// Gets the nouns and adjectives.
        /// </summary>
        /// <param name="destinationLanguageWordId">The destination language word identifier.</param>
        private void GetNounsAndAdjectives(int destinationLanguageWordId)
        {
            GetNounsExample(destinationLanguageWordId, true);
        }

        /// <summary>
        /// Sets the word translation.
        /// </summary>
        /// <param name="resultsList">The results list.</param>
        private void SetTheWordTranslation(List<Words> resultsList)
        {
            SourceLanguageTitle.Text = sourceLanguage;
            DestinationLanguageTitle.Text = destinationLanguage;
            // Only the first result is used; a null first element gives id 0 and null texts.
            destinationLanguageWordId = resultsList[0]?.wordId ?? 0;
            TextToSpeechDestinationWord = resultsList[0]?.Word;

            tigrinyaPronouncation1.IsVisible = true;
            tigrinyaPronouncation1.Text = resultsList[0]?.Word;
            // Only the Tigrinya service fills tigWord, with the Ge'ez pronunciation.
            tigrinyaGeezPronouncation.Text = resultsList[0]?.tigWord;
            tigrinyaGeezPronouncation.IsVisible = !string.IsNullOrEmpty(tigrinyaGeezPronouncation.Text);
            targetLanguageWord = resultsList[0]?.Word;
        }
        /// <summary>
        /// Gets the search word results.
        /// </summary>
        /// <param name="SelectedItem">The selected item.</param>
        /// <param name="IsDestinationLanguageDisplayed">if set to <c>true</c> [is destination language displayed].</param>
        public async Task GetSearchWordResults(string SelectedItem, bool IsDestinationLanguageDisplayed)
        {
            IEnumerable<Words> results = new List<Words>();
            var recentlySearchedWord = string.Empty;
            int SourceLanguageEnglishWordId;

            // The initial values above are replaced by the out arguments, and the returned term
            // replaces SelectedItem.
            SelectedItem = InitializeSearchWordVariables(SelectedItem, out results, out recentlySearchedWord, out SourceLanguageEnglishWordId);

            InitializeExamples();

            try
            {
                // First step: resolve the term to entries carrying the English id that links
                // languages.
                var translation = GetEnglishWordIdByLanguage(SelectedItem);

                if (translation.Count > 0)
                {
                    englishWordId = translation.FirstOrDefault().engId;

                    SourceLanguageEnglishWordId = SetRecentlySearchedWordId(IsDestinationLanguageDisplayed, SourceLanguageEnglishWordId, translation);
                    // Second step: fetch the target-language words that share that English id.
                    results = GetWordByLanguage(englishWordId);

                    if (results != null)
                    {
                        if (results.Count() > 0)
                        {
                            var wordId = results.FirstOrDefault().wordId;
                            SetUiElementsVisibility(SelectedItem, IsDestinationLanguageDisplayed);
                            ShowAndHideAudioButtonPerLanguage();
                            var resultsList = results.ToList();

                            // If the first element is null, no message is shown and the method
                            // ends with the result panels already made visible.
                            if (resultsList.ElementAtOrDefault(0) is not null)
                            {
                                // Must come first because it sets destinationLanguageWordId, which
                                // the next line reads.
                                SetTheWordTranslation(resultsList);
                                GetNounsAndAdjectives(destinationLanguageWordId);

                                await InsertRecentSearchedWordAndSetFavoriteColor(recentlySearchedWord);

                                ///Handling favorite button layout(button color)
                                await SetFavouriteWordTextColor();
                                return;
                            }
                        }

                        else
                        {
                            // A null result and an empty one show the same spelling hint, while an
                            // empty id lookup shows a message naming the term instead.
                            var informationMsg = SetInformationMessageIfNoResults();
                            DisplayTextWhenNoResults(SelectedItem, informationMsg);
                            return;
                        }
                    }

                    else
                    {
                        var informationMsg = SetInformationMessageIfNoResults();
                        DisplayTextWhenNoResults(SelectedItem, informationMsg);
                        return;
                    }

                }
                else
                {

                    var informationMsg = "no words for the search word " + SelectedItem;
                    DisplayTextWhenNoResults(SelectedItem, informationMsg);

                }
            }

            catch (Exception ex)
            {

                // Any exception, including the ones the helpers rethrow with appended text, ends
                // here and its message is shown in the results area.
                var informationMsg = ex.Message;
                DisplayTextWhenNoResults(SelectedItem, informationMsg);
            }
        }
        async void AskButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ChatPage());
        }
        /// <summary>
        /// This handler and TranslationButton_Clicked both open TranslationPage.
        /// </summary>
        async void DictionaryButoon_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TranslationPage());
        }
        async void TranslationButton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new TranslationPage());
        }
    }
}
