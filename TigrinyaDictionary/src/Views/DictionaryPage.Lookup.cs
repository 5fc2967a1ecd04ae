/*
 * Supports the lookup screen of the dictionary page: it resets and fills the result panels, loads
 * the per-language word tables from App.Database into page fields, and manages recent searches and
 * favourites. A lookup runs in two steps: GetEnglishWordIdByLanguage maps the selected word to
 * English word ids through the service for sourceLanguage, and GetWordByLanguage maps an id to
 * words through the service for destinationLanguage. GetNounsExample then fills the noun and
 * adjective definitions, examples, phonetics and similar-word lists. Every service searches the
 * in-memory lists, so AssignVariables must run before InitializeTables, and both before any
 * lookup. Many methods catch an exception and throw a plain Exception carrying the original
 * message plus a context phrase.
 */
using Dictionary.Core.Models;
using Dictinary.Service.Services;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Views
{
    public partial class DictionaryPage : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Prepares a new lookup and returns the selected text in lower case. The search bar gets
        /// the text as passed, before lowering. For "Hello" the bar shows "Hello" and both the
        /// return value and englishWord are "hello". The out values start as an empty list, the
        /// lowered word and 0. SelectedItem must not be null, because ToLower is called on it.
        /// </summary>
        private string InitializeSearchWordVariables(string SelectedItem, out IEnumerable<Words> results, out string englishWord, out int SourceLanguageEnglishWordId)
        {
            MainSearchBar.Text = SelectedItem;
            SelectedItem = SelectedItem.ToLower();
            //Hide search results and menu
            phonetic.IsVisible = false;
            DestinationLanguagePhonetic.IsVisible = false;
            results = new List<Words>();
            englishWord = string.Empty;
            SourceLanguageEnglishWordId = 0;
            SearchResultsPanel.IsVisible = false;
            // The autocomplete list is shrunk to a height of 5 and then hidden.
            // DisplayTextWhenNoResults does the same.
            AutoCompleteListView.HeightRequest = 5;
            AutocompletePanel.IsVisible = false;
            AutoCompleteListView.IsVisible = false;
            ExamplesAndDefinitionPanel.IsVisible = false;
            tigrinyaPronouncation1.IsVisible = false;
            tigrinyaPronouncation2.IsVisible = false;
            tigrinyaPronouncation3.IsVisible = false;
            tigrinyaPronouncation4.IsVisible = false;
            DestinationLanguageSection.IsVisible = false;
            tigrinyaGeezPronouncation.IsVisible = false;
            englishDefinition2.IsVisible = false;
            englishDefinition3.IsVisible = false;
            englishDefinition4.IsVisible = false;
            DefinitionSimilarWords.IsVisible = false;
            TextToSpeechButton.IsVisible = false;

            // englishWord gets the lowered selection whatever the source language is, not only for
            // English.
            englishWord = SelectedItem.ToLower();
            return SelectedItem;
        }

        /// <summary>
        /// Fills the page's word, noun and adjective lists one after another, each awaited before
        /// the next starts. The services read these lists in later lookups.
        /// </summary>
        private async Task InitializeTables()
        {
            // The English list is fetched only while it is empty, so a list already in memory is
            // kept. Every other table below is fetched again on each call. englishWords must be
            // non-null here, or Count throws, which is why AssignVariables has to run first.
            if (englishWords.Count <= 0)
            {
                englishWords = await App.Database.GetEnglishWordsListAsync();
            }
            amharicWords = await App.Database.GetAmharicWordsListAsync();

            frenchWords = await App.Database.GetFrenchWordsListAsync();
            frenchAdjectives = await App.Database.GetFrenchAdjectivesListAsync();
            frenchNouns = await App.Database.GetFrenchNounsListAsync();

            italianWords = await App.Database.GetItalianWordsListAsync();
            italianAdjectives = await App.Database.GetItalianAdjectivesListAsync();
            italianNouns = await App.Database.GetItalianNounsListAsync();

            germanWords = await App.Database.GetGermanWordsListAsync();
            germanAdjectives = await App.Database.GetGermanAdjectivesListAsync();
            germanNouns = await App.Database.GetGermanNounsListAsync();

            arabicWords = await App.Database.GetArabicWordsListAsync();

            spanishWords = await App.Database.GetSpanishWordsListAsync();
            spanishAdjectives = await App.Database.GetSpanishAdjectivesListAsync();
            spanishNouns = await App.Database.GetSpanishNounsListAsync();

            // The Tigrinya fetch runs on the thread pool. The field is assigned inside the lambda,
            // and the outer await finishes before the noun and adjective tables load.
            await Task.Run(async () => tigrinyaWords = await App.Database.GetTigrinyaWordsListAsync());

            // nouns and adjectives are the tables GetWordDefinitionByLanguage uses when English is
            // the destination.
            nouns = await App.Database.GetNounsAsync();
            adjectives = await App.Database.GetAdjectivesAsync();
        }

        /// <summary>
        /// Gives every word list an empty, non-null list so that counts and service searches work
        /// before InitializeTables has loaded anything. nouns and adjectives are not set here, so
        /// GetWordDefinitionByLanguage checks them for null. wordOfTheDayWords is set here but is
        /// not loaded by InitializeTables.
        /// </summary>
        private void AssignVariables()
        {
            englishWords = new List<EnglishWord>();
            frenchWords = new List<FrenchWord>();
            frenchNouns = new List<FrenchNoun>();
            frenchAdjectives = new List<FrenchAdjective>();

            italianWords = new List<ItalianWord>();
            italianNouns = new List<ItalianNoun>();
            italianAdjectives = new List<ItalianAdjective>();

            germanWords = new List<GermanWord>();
            germanNouns = new List<GermanNoun>();
            germanAdjectives = new List<GermanAdjective>();

            spanishWords = new List<SpanishWord>();
            spanishNouns = new List<SpanishNoun>();
            spanishAdjectives = new List<SpanishAdjective>();

            amharicWords = new List<AmharicWord>();
            arabicWords = new List<ArabicWord>();
            tigrinyaWords = new List<TigrinyaWord>();
            wordOfTheDayWords = new List<WordOfTheDay>();
        }

        /// <summary>
        /// Swaps the two language pickers, given the languages as they were before the swap. The
        /// index found in DestinationLanguage.Items is applied to SourceLanguage, and the reverse,
        /// so both pickers must list the languages in the same order. With items [English,
        /// Tigrinya, French], source English and destination Tigrinya, the source picker gets index
        /// 1 and the destination picker gets index 0. If a language is not found, that picker and
        /// its field keep their values.
        /// </summary>
        private void SwitchLanguageSelecter(string currentSourceLanguage, string currentDestinationLanguage)
        {
            try
            {
                for (int i = 0; i < DestinationLanguage.Items.Count(); i++)
                {
                    if (DestinationLanguage.Items[i] == currentDestinationLanguage)
                    {
                        SourceLanguage.SelectedIndex = i;
                        // The source field is overwritten in this loop, which is why the second
                        // loop compares against the parameter and not against the field.
                        sourceLanguage = currentDestinationLanguage;
                    }
                }

                for (int i = 0; i < SourceLanguage.Items.Count(); i++)
                {
                    if (SourceLanguage.Items[i] == currentSourceLanguage)
                    {
                        DestinationLanguage.SelectedIndex = i;
                        destinationLanguage = currentSourceLanguage;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while switching the language selector.");
            }
        }
        /// <summary>
        /// Runs the same swap as SwitchLanguageSelecter from the button. Both fields are copied to
        /// locals first: the first loop overwrites sourceLanguage, and without the copy the second
        /// loop would search for the new source instead of the old one.
        /// </summary>
        private void SwitchLanguages_Clicked(object sender, EventArgs e)
        {
            var currentSourceLanguage = sourceLanguage;
            var currentDestinationLanguage = destinationLanguage;
            try
            {
                for (int i = 0; i < DestinationLanguage.Items.Count(); i++)
                {
                    if (DestinationLanguage.Items[i] == currentDestinationLanguage)
                    {
                        SourceLanguage.SelectedIndex = i;
                        sourceLanguage = currentDestinationLanguage;
                    }
                }

                for (int i = 0; i < SourceLanguage.Items.Count(); i++)
                {
                    if (SourceLanguage.Items[i] == currentSourceLanguage)
                    {
                        DestinationLanguage.SelectedIndex = i;
                        destinationLanguage = currentSourceLanguage;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while switching the language selector.");
            }
        }
        /// <summary>
        /// Only the English list is reloaded here, with the recent and favourite lists. The other
        /// tables keep what is already in memory.
        /// </summary>
        private async Task SetRecentlySearchedAndFavoriteWords()
        {
            englishWords = await App.Database.GetEnglishWordsListAsync();
            await setRecentAndFavoriteListViewAsync();
        }

        /// <summary>
        /// Shows the no-results labels with 20-unit left and right margins. searchWord goes in its
        /// own label and message in another. The autocomplete list, definitions and results panel
        /// are hidden, and the title is set last.
        /// </summary>
        private void DisplayTextWhenNoResults(string searchWord, string message)
        {
            ExamplesAndDefinitionPanel.IsVisible = false;
            AutoCompleteListView.HeightRequest = 5;
            AutoCompleteListView.IsVisible = false;
            noResultsMessage.IsVisible = true;
            noResultsTitle.IsVisible = true;
            noResultsSearchWord.IsVisible = true;
            noResultsMessage.Margin = new Xamarin.Forms.Thickness(20, 0, 20, 0);
            noResultsTitle.Margin = new Xamarin.Forms.Thickness(20, 0, 20, 0);

            noResultsSearchWord.Text = searchWord;
            noResultsMessage.Text = message;
            SearchResultsPanel.IsVisible = false;

            SetNoResultMessagePerDefaultLanguage();
        }

        /// <summary>
        /// Sets the same English title text whatever languages are selected.
        /// </summary>
        private void SetNoResultMessagePerDefaultLanguage()
        {
            noResultsTitle.Text = "No results found for";
        }

        /// <summary>
        /// Gives a synchronous answer from the async payment service. The call runs on the thread
        /// pool and the calling thread blocks in Wait until it completes. An exception from the
        /// service reaches the caller wrapped in an AggregateException from Wait.
        /// </summary>
        public bool IsPaymentExisted()
        {
            bool isPaymentExisted = false;
            Task.Run(async () =>
            {
                isPaymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync();
            }).Wait();

            return isPaymentExisted;
        }

        /// <summary>
        /// Fills the noun and adjective sections for one destination-language word id. A null id
        /// returns at once and leaves the screen unchanged. Both lists start empty and are replaced
        /// by reference in GetWordDefinitionByLanguage. For a destination with no definition tables
        /// they stay empty, and neither section is touched.
        /// </summary>
        private void GetNounsExample(int? destinationLanguageWordId, bool isDefinitionWhenAmharicIsSourceLanguage)
        {
            try
            {
                if (destinationLanguageWordId == null)
                {
                    return;
                }
                var wordNounsId = (int)destinationLanguageWordId;
                List<WordDefinition> listOfWordNouns = new List<WordDefinition>();
                List<WordDefinition> listOfWordAdjectives = new List<WordDefinition>();
                GetWordDefinitionByLanguage(wordNounsId, ref listOfWordNouns, ref listOfWordAdjectives);

                // Nouns are filled before adjectives. When both lists have entries, the adjective
                // pass calls SetPhonetic last, so its phonetic is the one left showing.
                GetWordNouns(listOfWordNouns, isDefinitionWhenAmharicIsSourceLanguage);

                GetWordAdjectives(listOfWordAdjectives, isDefinitionWhenAmharicIsSourceLanguage);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while setting the adjective and noun definition and example.");
            }
        }

        /// <summary>
        /// Shows at most the first two noun entries. The phonetic comes from the first entry. The
        /// similar words come from the second entry when it exists and otherwise from the first. An
        /// empty list changes nothing, and the section keeps whatever visibility it already had.
        /// </summary>
        private void GetWordNouns(List<WordDefinition> listOfWordNouns, bool isDefinitionWhenAmharicIsSourceLanguage)
        {
            string similarWords = string.Empty;
            try
            {
                if (listOfWordNouns.Count > 0)
                {
                    NounsLayout.IsVisible = true;
                    NounsTitle.Text = "NOUN";

                    if (listOfWordNouns.ElementAtOrDefault(0) != null)
                    {
                        SetPhonetic(listOfWordNouns, isDefinitionWhenAmharicIsSourceLanguage);

                        SetFirstNounDefinitionAndExample(listOfWordNouns);

                        similarWords = listOfWordNouns[0]?.Synonymous;
                    }

                    if (listOfWordNouns.ElementAtOrDefault(1) != null)
                    {
                        SetSecondNounDefinitionAndExample(listOfWordNouns);
                        similarWords = listOfWordNouns[1]?.Synonymous;
                    }

                    // Called even when similarWords is empty or null. The list view changes only
                    // when the service returns at least one word.
                    SetNounSynonymousListView(similarWords);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while setting the noun definition and example.");
            }
        }

        /// <summary>
        /// Mirrors GetWordNouns for adjectives: up to two entries, phonetic from the first entry,
        /// and similar words from the last non-null entry of the two.
        /// </summary>
        private void GetWordAdjectives(List<WordDefinition> ListOfAdjectives, bool isDefinitionWhenAmharicIsSourceLanguage)
        {
            string similarWords = string.Empty;
            try
            {
                if (ListOfAdjectives.Count > 0)
                {
                    AdjectivesLayout.IsVisible = true;
                    AdjectivesTitle.Text = "ADJECTIVE";

                    if (ListOfAdjectives.ElementAtOrDefault(0) != null)
                    {
                        SetPhonetic(ListOfAdjectives, isDefinitionWhenAmharicIsSourceLanguage);

                        SetFirstAdjectiveDefinitionAndExample(ListOfAdjectives);

                        similarWords = ListOfAdjectives[0]?.Synonymous;
                    }

                    if (ListOfAdjectives.ElementAtOrDefault(1) != null)
                    {
                        SetSecondAdjectiveDefinitionAndExample(ListOfAdjectives);
                        similarWords = ListOfAdjectives[1]?.Synonymous;
                    }

                    SetAdjectiveSynonymousListView(similarWords);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while setting the adjective definition and example.");
            }
        }

        /// <summary>
        /// The flag picks the label only. When it is true the phonetic goes to the destination-side
        /// label, and when it is false to the source-side label. Either way the text is taken from
        /// the first entry.
        /// </summary>
        private void SetPhonetic(List<WordDefinition> wordDefinition, bool isDefinitionWhenAmharicIsSourceLanguage)
        {
            if (isDefinitionWhenAmharicIsSourceLanguage)
            {
                SetDestinationLanguagePhonetic(wordDefinition);
            }
            else
            {
                SetSourceLanguagePhonetic(wordDefinition);
            }
        }

        /// <summary>
        /// A definition counts as missing only when null or empty, so a whitespace-only definition
        /// is still shown after "1:  ". An example counts as missing when blank. Missing text
        /// becomes a single space and is hidden. Definition "a greeting" and example "hi there"
        /// give "1:  a greeting" and "'hi there'".
        /// </summary>
        private void SetFirstNounDefinitionAndExample(List<WordDefinition> ListOfNouns)
        {
            NounsDefinition.IsVisible = !string.IsNullOrEmpty(ListOfNouns[0]?.Definition);
            NounsExample.IsVisible = !string.IsNullOrWhiteSpace(ListOfNouns[0]?.Example);
            NounsDefinition.Text = string.IsNullOrEmpty(ListOfNouns[0]?.Definition) ? " " : "1:  " + ListOfNouns[0]?.Definition;
            NounsExample.Text = string.IsNullOrWhiteSpace(ListOfNouns[0]?.Example) ? " " : "'" + ListOfNouns[0]?.Example + "'";
        }

        /// <summary>
        /// Same rules for the second entry, numbered "2:  ". The example is read without a null
        /// check, which relies on the caller having checked that entry.
        /// </summary>
        private void SetSecondNounDefinitionAndExample(List<WordDefinition> ListOfNouns)
        {
            NounsDefinition1.IsVisible = !string.IsNullOrEmpty(ListOfNouns[1]?.Definition);
            NounsExample1.IsVisible = !string.IsNullOrWhiteSpace(ListOfNouns[1].Example);
            NounsDefinition1.Text = string.IsNullOrEmpty(ListOfNouns[1]?.Definition) ? " " : "2:  " + ListOfNouns[1]?.Definition;
            NounsExample1.Text = string.IsNullOrWhiteSpace(ListOfNouns[1].Example) ? " " : "'" + ListOfNouns[1].Example + "'";
        }

        /// <summary>
        /// Binds the noun similar-word list only when the service finds at least one word.
        /// Otherwise the previous items and title stay as they were.
        /// </summary>
        private void SetNounSynonymousListView(string similarWords)
        {
            List<Words> listSimilarWords = _iWordService.GetSimilarWords(similarWords);

            if (listSimilarWords.Count > 0)
            {
                nounsynonymousList.ItemsSource = listSimilarWords;
                NounsSynonymousTitle.Text = "Similar words";
            }
        }
        /// <summary>
        /// Unlike the noun version, a definition made only of whitespace counts as missing here and
        /// is hidden.
        /// </summary>
        private void SetFirstAdjectiveDefinitionAndExample(List<WordDefinition> ListOfAdjectives)
        {
            AdjectivesDefinition.IsVisible = !string.IsNullOrWhiteSpace(ListOfAdjectives[0]?.Definition);
            AdjectivesExample.IsVisible = !string.IsNullOrWhiteSpace(ListOfAdjectives[0]?.Example);

            AdjectivesDefinition.Text = string.IsNullOrWhiteSpace(ListOfAdjectives[0]?.Definition) ? " " : "1:  " + ListOfAdjectives[0]?.Definition;
            AdjectivesExample.Text = string.IsNullOrWhiteSpace(ListOfAdjectives[0]?.Example) ? " " : "'" + ListOfAdjectives[0]?.Example + "'";
        }

        /// <summary>
        /// A missing second definition gets an empty string rather than the single space the other
        /// fields use. Either way the label is hidden.
        /// </summary>
        private void SetSecondAdjectiveDefinitionAndExample(List<WordDefinition> ListOfAdjectives)
        {
            AdjectivesDefinition1.IsVisible = !string.IsNullOrWhiteSpace(ListOfAdjectives[1].Definition);
            AdjectivesExample1.IsVisible = !string.IsNullOrWhiteSpace(ListOfAdjectives[1].Example);
            AdjectivesDefinition1.Text = string.IsNullOrWhiteSpace(ListOfAdjectives[1].Definition) ? "" : "2:  " + ListOfAdjectives[1].Definition;
            AdjectivesExample1.Text = string.IsNullOrWhiteSpace(ListOfAdjectives[1].Example) ? " " : "'" + ListOfAdjectives[1].Example + "'";
        }

        private void SetAdjectiveSynonymousListView(string similarWords)
        {
            List<Words> listSimilarWords = _iWordService.GetSimilarWords(similarWords);

            if (listSimilarWords.Count > 0)
            {
                AdjectivesynonymousList.ItemsSource = listSimilarWords;
                AdjectivesSynonymousTitle.Text = "Similar words";
            }
        }

        /// <summary>
        /// When English is the destination, the phonetic is shown as stored, or as an empty string
        /// when null. For any other destination it is wrapped in slashes, so "abc" becomes "/abc/".
        /// </summary>
        private void SetSourceLanguagePhonetic(List<WordDefinition> ListOfDefinition)
        {
            phonetic.IsVisible = true;
            if (destinationLanguage == "English")
            {
                phonetic.Text = ListOfDefinition[0]?.Phonetic ?? "";
            }
            else
            {
                phonetic.Text = "/" + ListOfDefinition[0]?.Phonetic + "/";
            }
        }
        /// <summary>
        /// Same formatting as SetSourceLanguagePhonetic, written to the destination-side label.
        /// Both methods test destinationLanguage.
        /// </summary>
        private void SetDestinationLanguagePhonetic(List<WordDefinition> ListOfDefinition)
        {
            DestinationLanguagePhonetic.IsVisible = true;
            if (destinationLanguage == "English")
            {
                DestinationLanguagePhonetic.Text = ListOfDefinition[0]?.Phonetic ?? "";
            }
            else
            {
                DestinationLanguagePhonetic.Text = "/" + ListOfDefinition[0]?.Phonetic + "/";
            }
        }
        /// <summary>
        /// Each side is decided on its own. The speech button is hidden when that side is Arabic,
        /// Amharic or Tigrinya and shown for any other value. With source English and destination
        /// Tigrinya, the source button shows and the destination button hides.
        /// </summary>
        private void ShowAndHideAudioButtonPerLanguage()
        {
            try
            {
                if (destinationLanguage == "Arabic" || destinationLanguage == "Amharic" || destinationLanguage == "Tigrinya")
                {
                    TextToSpeechButtonDestination.IsVisible = false;
                }
                else
                {
                    TextToSpeechButtonDestination.IsVisible = true;
                }

                if (sourceLanguage == "Arabic" || sourceLanguage == "Amharic" || sourceLanguage == "Tigrinya")
                {
                    TextToSpeechButton.IsVisible = false;
                }
                else
                {
                    TextToSpeechButton.IsVisible = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Gets the destination-language words linked to an English word id by searching the
        /// matching in-memory list. An unrecognised destination returns an empty list. With tables
        /// that are not loaded, the services search empty lists.
        /// </summary>
        private IEnumerable<Words> GetWordByLanguage(int SourceLanguageEnglishWordId)
        {
            IEnumerable<Words> results = new List<Words>();
            try
            {
                switch (destinationLanguage)
                {
                    case "Amharic":
                        results = _iAmharicWordService.GetAmharicWord(SourceLanguageEnglishWordId, amharicWords);
                        break;
                    case "Arabic":
                        results = _iArabicWordService.GetArabicWord(SourceLanguageEnglishWordId, arabicWords);
                        break;
                    case "English":
                        results = _iEnglishWordService.GetWordFromEnglish(SourceLanguageEnglishWordId, englishWords);
                        break;
                    case "French":
                        results = _iFrenchWordService.GetFrenchWord(SourceLanguageEnglishWordId, frenchWords);
                        break;
                    case "Italian":
                        results = _iItalianWordService.GetItalianWord(SourceLanguageEnglishWordId, italianWords);
                        break;
                    case "German":
                        results = _iGermanWordService.GetGermanWord(SourceLanguageEnglishWordId, germanWords);
                        break;
                    case "Spanish":
                        results = _iSpanishWordService.GetSpanishWord(SourceLanguageEnglishWordId, spanishWords);
                        break;
                    case "Tigrinya":
                        results = _iTigrinyaWordService.GetTigrinyaWord(SourceLanguageEnglishWordId, tigrinyaWords);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return results;
        }

        /// <summary>
        /// Gets the English word id entries for the selected source-language word. Every source
        /// except Tigrinya returns one Words, which is wrapped in a one-element list. Tigrinya
        /// returns its list directly, which may hold several entries. For an unrecognised source
        /// language the result is still one element: the default Words created above.
        /// </summary>
        private List<Words> GetEnglishWordIdByLanguage(string SelectedItem)
        {
            List<Words> results = new List<Words>();
            List<Words> wordsEntityList = new List<Words>();
            Words wordsEntity = new Words();
            try
            {
                switch (sourceLanguage)
                {
                    case "Amharic":
                        wordsEntity = _iAmharicWordService.GetEnglishWordIdFromAmharic(SelectedItem, amharicWords);
                        break;
                    case "Arabic":
                        wordsEntity = _iArabicWordService.GetEnglishWordIdFromArabic(SelectedItem, arabicWords);
                        break;
                    case "English":
                        wordsEntity = _iEnglishWordService.GetEnglishWordId(SelectedItem, englishWords);
                        break;
                    case "French":
                        wordsEntity = _iFrenchWordService.GetEnglishWordIdFromFrench(SelectedItem, frenchWords);
                        break;
                    case "Italian":
                        wordsEntity = _iItalianWordService.GetEnglishWordIdFromItalian(SelectedItem, italianWords);
                        break;
                    case "German":
                        wordsEntity = _iGermanWordService.GetEnglishWordIdFromGerman(SelectedItem, germanWords);
                        break;
                    case "Spanish":
                        wordsEntity = _iSpanishWordService.GetEnglishWordIdFromSpanish(SelectedItem, spanishWords);
                        break;
                    case "Tigrinya":
                        wordsEntityList = _iTigrinyaWordService.GetEnglishWordIdFromTigrinya(SelectedItem, tigrinyaWords);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " and error while getting English word Id.");
            }
            if (sourceLanguage == "Tigrinya")
            {
                return wordsEntityList;
            }
            results.Add(wordsEntity);
            return results;
        }

        /// <summary>
        /// Replaces the caller's noun and adjective lists through ref for English, French, Italian,
        /// German and Spanish destinations. English reads the nouns and adjectives tables, and each
        /// other language reads its own pair. Amharic, Arabic and Tigrinya have no branch, so the
        /// caller's lists stay as passed. A null table is skipped, which also leaves that list
        /// unchanged.
        /// </summary>
        private void GetWordDefinitionByLanguage(int wordId, ref List<WordDefinition> listOfWordNouns,
            ref List<WordDefinition> listOfWordAdjectives)
        {
            try
            {
                if (destinationLanguage == "English")
                {
                    if (nouns != null)
                    {
                        listOfWordNouns = _iEnglishWordDefinitionService.GetEnglishWordNounDefinition(nouns, wordId);
                    }

                    if (adjectives != null)
                    {
                        listOfWordAdjectives = _iEnglishWordDefinitionService.GetEnglishWordAdjectiveDefinition(adjectives, wordId);
                    }
                }
                else if (destinationLanguage == "French")
                {
                    if (frenchNouns != null)
                    {
                        listOfWordNouns = _iFrenchWordDefinitionService.GetFrenchWordNounDefinition(frenchNouns, wordId);
                    }

                    if (frenchAdjectives != null)
                    {
                        listOfWordAdjectives = _iFrenchWordDefinitionService.GetFrenchWordAdjectiveDefinition(frenchAdjectives, wordId);
                    }
                }
                else if (destinationLanguage == "Italian")
                {
                    if (italianNouns != null)
                    {
                        listOfWordNouns = _iItalianWordDefinitionService.GetItalianWordNounDefinition(italianNouns, wordId);
                    }

                    if (italianAdjectives != null)
                    {
                        listOfWordAdjectives = _iItalianWordDefinitionService.GetItalianWordAdjectiveDefinition(italianAdjectives, wordId);
                    }
                }
                else if (destinationLanguage == "German")
                {
                    if (germanNouns != null)
                    {
                        listOfWordNouns = _iGermanWordDefinitionService.GetGermanWordNounDefinition(germanNouns, wordId);
                    }

                    if (germanAdjectives != null)
                    {
                        listOfWordAdjectives = _iGermanWordDefinitionService.GetGermanWordAdjectiveDefinition(germanAdjectives, wordId);
                    }
                }
                else if (destinationLanguage == "Spanish")
                {
                    if (spanishNouns != null)
                    {
                        listOfWordNouns = _iSpanishWordDefinitionService.GetSpanishWordNounDefinition(spanishNouns, wordId);
                    }

                    if (spanishAdjectives != null)
                    {
                        listOfWordAdjectives = _iSpanishWordDefinitionService.GetSpanishWordAdjectiveDefinition(spanishAdjectives, wordId);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting the noun and adjective definition by langauge.");
            }
        }

        /// <summary>
        /// Returns the autocomplete suggestions for searchWord from the source-language service.
        /// The passed results list is replaced only when the source language matches a case. For
        /// any other value it comes back unchanged.
        /// </summary>
        private List<string> GetAutoCompleteWordsByLanguage(string searchWord, List<string> results)
        {
            try
            {
                switch (sourceLanguage)
                {
                    case "Amharic":
                        results = _iAmharicWordService.GetAmharicWordsFromSearchBox(searchWord, amharicWords);
                        break;
                    case "Arabic":
                        results = _iArabicWordService.GetArabicWordsFromSearchBox(searchWord, arabicWords);
                        break;
                    case "English":
                        results = _iEnglishWordService.GetEnglishWordsFromSearchBox(searchWord, englishWords);
                        break;
                    case "French":
                        results = _iFrenchWordService.GetFrenchWordsFromSearchBox(searchWord, frenchWords);
                        break;
                    case "Italian":
                        results = _iItalianWordService.GetItalianWordsFromSearchBox(searchWord, italianWords);
                        break;
                    case "German":
                        results = _iGermanWordService.GetGermanWordsFromSearchBox(searchWord, germanWords);
                        break;
                    case "Spanish":
                        results = _iSpanishWordService.GetSpanishWordsFromSearchBox(searchWord, spanishWords);
                        break;
                    case "Tigrinya":
                        results = _iTigrinyaWordService.GetTigrinyaWordsFromSearchBox(searchWord, tigrinyaWords);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while setting the auto complete list words.");
            }
            return results;
        }

        /// <summary>
        /// Adds the current word to recent searches only when its WordId is not already stored. The
        /// star text is chosen first because BuildRecentlySearchedWord copies
        /// recentSearchButtonColor into the new entry. The insert's boolean result is not used.
        /// </summary>
        private async Task InsertRecentSearchedWordAndSetFavoriteColor(string searchWord)
        {
            try
            {
                if (await CheckIfRecentlySearchedWordIsNew())
                {
                    await SetRecentlySearchedTextColor();

                    await InsertRecentSearchWords(searchWord);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while setting the  word text color and insert in to recent searches.");
            }
        }

        /// <summary>
        /// The service call also returns the current recent list. The result is true when no
        /// stored entry has the WordId of the current word, so the caller may insert it; it is
        /// false when the word is already among the recent searches.
        /// </summary>
        private async Task<bool> CheckIfRecentlySearchedWordIsNew()
        {
            List<Recent> recentSearchWordList = await _iRecentSearchWordService.DeleteIfRecentSearchWordsAreMore();

            bool isWordNew = false;

            try
            {
                // An empty list gives true directly, which is the same value All would give. With
                // stored ids 4 and 9 and a current id of 9, the result is false.
                if (recentSearchWordList.Count > 0)
                {
                    isWordNew = recentSearchWordList.All(recentWord => recentWord.WordId != recentlySearchedWordId);
                }
                else
                {
                    isWordNew = true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while checking if recently searched word already existed.");
            }
            return isWordNew;
        }

        /// <summary>
        /// Stores in recentSearchButtonColor the decoded text of the first entity when
        /// destinationLanguageWordId is in favourites, and of the second entity otherwise. The
        /// recent entry built next saves this text.
        /// </summary>
        private async Task SetRecentlySearchedTextColor()
        {
            try
            {
                if (await _iFavoriteWordService.CheckIfWordAlreadyExisteWithinFavoritesAsync(destinationLanguageWordId))
                {
                    recentSearchButtonColor = _iFavoriteWordService.GetHtmlDecode("&#9733;");
                }
                else
                {
                    recentSearchButtonColor = _iFavoriteWordService.GetHtmlDecode("&#9734;");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while setting the recently searched text color.");
            }
        }

        /// <summary>
        /// Returns the service's result for the insert of the entry built from the current lookup
        /// fields.
        /// </summary>
        private async Task<bool> InsertRecentSearchWords(string searchWord)
        {
            try
            {
                return await _iRecentSearchWordService.InsertRecentSearchWordAsync(BuildRecentlySearchedWord(searchWord));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while insering the recently searched word to the database.");
            }
        }

        /// <summary>
        /// Builds a Recent entry from searchWord and the page fields set by the current lookup, so
        /// those fields must be assigned before this runs. Straight apostrophes in the word and in
        /// targetLanguageWord become ’, so "don't" is stored as "don’t". Both strings must be
        /// non-null, or Replace throws.
        /// </summary>
        private Recent BuildRecentlySearchedWord(string searchWord)
        {
            try
            {
                return new Recent()
                {
                    Word = searchWord.Replace("'", "’"),
                    WordId = recentlySearchedWordId,
                    TargetLanguage = destinationLanguage,
                    SourceLanguage = sourceLanguage,
                    TargetLanguageWord = targetLanguageWord.Replace("'", "’"),
                    EnglishWordId = englishWordId,
                    FavoriteButtonColor = recentSearchButtonColor
                };
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while builiding the recently searched word.");
            }
        }
        /// <summary>
        /// Sets the favourite label from whether destinationLanguageWordId is already in
        /// favourites. The colour is the same in both branches, so only the text shows which state
        /// the word is in.
        /// </summary>
        private async Task SetFavouriteWordTextColor()
        {
            if (await _iFavoriteWordService.CheckIfWordAlreadyExisteWithinFavoritesAsync(destinationLanguageWordId))
            {
                AddToFavorites.TextColor = Xamarin.Forms.Color.FromHex("#318FED");
                AddToFavorites.Text = _iFavoriteWordService.GetHtmlDecode("&#9733;");
            }
            else
            {
                AddToFavorites.TextColor = Xamarin.Forms.Color.FromHex("#318FED");
                AddToFavorites.Text = _iFavoriteWordService.GetHtmlDecode("&#9734;");
            }
        }

        /// <summary>
        /// Switches the label to the not-favourite text only when the service reports that the
        /// delete worked. Otherwise the label keeps its current text.
        /// </summary>
        private async Task RemoveFavoriteWord()
        {
            if (await _iFavoriteWordService.DeleteSingleFavoriteWordAsync(destinationLanguageWordId))
            {
                AddToFavorites.TextColor = Xamarin.Forms.Color.FromHex("#318FED");
                AddToFavorites.Text = _iFavoriteWordService.GetHtmlDecode("&#9734;");
            }
        }

        /// <summary>
        /// Builds the favourite entry from the word and the given text, then shows the favourite
        /// text only when the insert reports success. That text matches what
        /// SetFavouriteWordTextColor shows for a stored favourite.
        /// </summary>
        private async Task InsertFavoriteWord(string searchedWord, string favoriteButtonColor)
        {
            Favourite favoriteWord = BuildFavoriteWord(searchedWord, favoriteButtonColor);

            if (await _iFavoriteWordService.InsertFavoriteWordAsync(favoriteWord))
            {
                AddToFavorites.TextColor = Xamarin.Forms.Color.FromHex("#318FED");
                AddToFavorites.Text = _iFavoriteWordService.GetHtmlDecode("&#9733;");
            }
        }
    }
}
