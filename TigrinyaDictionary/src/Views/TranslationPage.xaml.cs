/*
 * Runs a translation screen with two language pickers, a text box, a translate button and two
 * text-to-speech buttons. The picker handlers keep the sourceLanguage and destinationLanguage
 * fields current, and the translate, swap and speech code all read those fields. Translate maps
 * the language names to short codes and asks Deep Translate first, then Google when Deep Translate
 * returns no text. It shows the result or the collected error text in the destination box and
 * keeps a copy for speech. Speech matches a device locale to the language and skips languages
 * whose speak button is hidden.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TigrinyaDictionary.Services.HttpClientServices;
using Dictionary.Core.Models.Response;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Threading.Tasks;
using Dictinary.Service.Services.GenericWordServices;
using TigrinyaDictionary.Services.PaymentServices;
using TigrinyaDictionary.Models;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TranslationPage : ContentPage
    {
        /// <summary>
        /// Field initializers run before the constructor body, so _iPaymentService is already
        /// resolved when the constructor calls IsPaymentExisted.
        /// </summary>
        private IHttpClientService _iHttpClientService = DependencyService.Get<IHttpClientService>();
        protected IPaymentService _iPaymentService { get; } = DependencyService.Get<IPaymentService>();
        protected IWordService _iWordService { get; } = DependencyService.Get<IWordService>();

        private string sourceLanguage = string.Empty;
        private string destinationLanguage = string.Empty;
        /// <summary>
        /// SourceText and DestinationText hold the text as of the last translate, and the speech
        /// buttons read these fields rather than the boxes.
        /// </summary>
        private string SourceText = string.Empty;
        private string DestinationText = string.Empty;


        public TranslationPage()
        {
            InitializeComponent();
            // The ad binding context is set only when no payment is found. Otherwise
            // BindingContext is left unset.
            if (!IsPaymentExisted())
            {
                BindingContext = new AdMob();
            }
            // Setting SelectedIndex raises SelectedIndexChanged. The language fields stay empty
            // until a selection handler stores a picker item name in them.
            SourceLanguage.SelectedIndex = 3;
            DestinationLanguage.SelectedIndex = 13;
        }

        /// <summary>
        /// The texts are refreshed on every appearance, so a change to the DefaultLanguage
        /// preference made elsewhere shows up when the user returns to this page.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            SetTextValuesPerSelectedLanguage();
        }

        private void SetTextValuesPerSelectedLanguage()
        {
            // An unset preference reads as "Tigrinya", so every value other than "English" gets
            // the second set of texts.
            if (Preferences.Get("DefaultLanguage", "Tigrinya") == "English")
            {
                toolbarItem.Text = "Tigrinya AI";
                SourceLanguageText.Placeholder = "Please enter text here";
            }
            else
            {
                toolbarItem.Text = "ትግርኛ ኤኣይ";
                SourceLanguageText.Placeholder = "ኣብዚ ጽሑፍ ኣእትዉ";
            }
        }

        private void SourceLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            var selectedIndex = picker.SelectedIndex;

            if (selectedIndex != -1)
            {
                sourceLanguage = picker.Items[selectedIndex];
            }
        }

        /// <summary>
        /// Tapping the gesture area moves keyboard focus to the source entry.
        /// TapGestureRecognizer_Tapped_1 does the same.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            source.Focus();
        }

        private void SwitchLanguages_Clicked(object sender, EventArgs e)
        {
            // Both names are captured first because setting SourceLanguage.SelectedIndex below
            // raises its change handler, which overwrites sourceLanguage. Without these copies the
            // second loop would search for the new value.
            var sourceLanguageLocal = sourceLanguage;
            var destinationLanguageLocal = destinationLanguage;

            try
            {
                // The index found in DestinationLanguage is applied to SourceLanguage, and the
                // reverse in the second loop. This relies on both pickers listing the same items
                // in the same order.
                for (var i = 0; i < DestinationLanguage.Items.Count(); i++)
                {
                    if (DestinationLanguage.Items[i] == destinationLanguageLocal)
                    {
                        SourceLanguage.SelectedIndex = i;
                        sourceLanguage = destinationLanguageLocal;
                    }
                }

                for (var j = 0; j < SourceLanguage.Items.Count(); j++)
                {
                    if (SourceLanguage.Items[j] == sourceLanguageLocal)
                    {
                        DestinationLanguage.SelectedIndex = j;
                        destinationLanguage = sourceLanguageLocal;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message + " an error while switching the language selector.");
            }
        }

        private void DestinationLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            var selectedIndex = picker.SelectedIndex;

            if (selectedIndex != -1)
            {
                destinationLanguage = picker.Items[selectedIndex];
            }
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            source.Focus();
        }

        private async void TranslateButton_Clicked(object sender, EventArgs e)
        {
            string targetLanguageCode = string.Empty;
            string sourceLanguageCode = string.Empty;

            // Capturing the entry text here means the source speak button says what was last
            // translated, even if the user has since edited the box.
            SourceText = SourceLanguageText.Text;
            // Both buttons are shown and then narrowed by ShowAndHideAudioButtonPerLanguage
            // according to the current languages.
            TextToSpeechButton.IsVisible = true;
            TextToSpeechButtonDestination.IsVisible = true;

            ShowAndHideAudioButtonPerLanguage();

            // An empty string is passed as the fallback, so a name with no case in GetLanguageCode
            // yields an empty code.
            targetLanguageCode = GetLanguageCode(destinationLanguage, targetLanguageCode);
            sourceLanguageCode = GetLanguageCode(sourceLanguage, sourceLanguageCode);
            var responseMessage = string.Empty;
            var errorMessage = string.Empty;

            ApiResponse apiResponse = await _iHttpClientService.GetWordTranslationFromDeepTranslate(sourceLanguageCode, targetLanguageCode, SourceText);

            // Deep Translate's error text is kept even when its fallback runs, so a Google failure
            // message is appended to it below rather than replacing it.
            if (!string.IsNullOrEmpty(apiResponse.ResponseErrorMessage))
            {
                errorMessage = "An error with th Deep translate Api: " + apiResponse.ResponseErrorMessage;
            }
            // Google is called only when Deep Translate returned no text, and its response
            // replaces apiResponse. When Deep Translate succeeds, any Deep Translate error text
            // collected above is dropped.
            if (string.IsNullOrEmpty(apiResponse.ResponseMessage))
            {
                apiResponse = await _iHttpClientService.GetWordTranslationFromGoogle(sourceLanguageCode, targetLanguageCode, SourceText);
            }
            // Only the Google response can reach here as null, since the Deep Translate response
            // was already dereferenced above. A null leaves responseMessage empty and clears the
            // destination box.
            if (apiResponse != null)
            {
                if (!string.IsNullOrEmpty(apiResponse.ResponseMessage))
                {
                    responseMessage = apiResponse.ResponseMessage;
                }
                else
                {
                    // Errors from both services are joined without a separator. With Deep
                    // Translate error "X" and Google error "Y", the box shows the prefix followed
                    // by "XY".
                    errorMessage += apiResponse.ResponseErrorMessage;
                    responseMessage = errorMessage;
                }
            }
            DestinationText = responseMessage;
            DestinationLanguageText.Text = responseMessage;
        }

        /// <summary>
        /// The method returns the code for a known display name, for example "Norwegian" becomes
        /// "nb". For any other name it returns the languageCode argument unchanged.
        /// </summary>
        private static string GetLanguageCode(string language, string languageCode)
        {
            switch (language)
            {
                case "Arabic":
                    languageCode = "ar";
                    break;
                case "Amharic":
                    languageCode = "am";
                    break;
                case "Dutch":
                    languageCode = "nl";
                    break;
                case "English":
                    languageCode = "en";
                    break;
                case "French":
                    languageCode = "fr";
                    break;
                case "German":
                    languageCode = "de";
                    break;
                case "Hebrew":
                    languageCode = "he";
                    break;
                case "Italian":
                    languageCode = "it";
                    break;
                case "Norwegian":
                    languageCode = "nb";
                    break;
                case "Spanish":
                    languageCode = "es";
                    break;
                case "Swedish":
                    languageCode = "sv";
                    break;
                case "Somali":
                    languageCode = "so";
                    break;
                case "Swahili":
                    languageCode = "sw";
                    break;
                case "Tigrinya":
                    languageCode = "ti";
                    break;
                default:
                    break;
            }
            return languageCode;
        }

        private bool IsPaymentExisted()
        {
            var paymentExisted = false;
            // The async payment check runs on a thread-pool task and Wait blocks until it
            // finishes, so the constructor can branch on its result synchronously.
            Task.Run(async () =>
            {
                paymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync();
            }).Wait();

            return paymentExisted;
        }

        private async void TextToSpeechButton_Clicked(object sender, EventArgs e)
        {
            // The button glyph is swapped while speech runs and set back afterwards on the main
            // thread.
            TextToSpeechButton.Text = "\uF28B";
            await SpeakNowDefaultSetting(SourceText, sourceLanguage);
            // A failure to speak is shown in an alert, and the icon is restored all the same.
            Device.BeginInvokeOnMainThread(() =>
            {
                TextToSpeechButton.Text = "\uF144";
            });
        }

        private async void TextToSpeechButtonDestination_Clicked(object sender, EventArgs e)
        {
            TextToSpeechButtonDestination.Text = "\uF28B";
            // DestinationText is whatever the last translate produced, including error text when
            // no translation came back.
            await SpeakNowDefaultSetting(DestinationText, destinationLanguage);

            Device.BeginInvokeOnMainThread(() =>
            {
                TextToSpeechButtonDestination.Text = "\uF144";
            });
        }

        public async Task SpeakNowDefaultSetting(string text, string language)
        {
            try
            {
                var tsLocale = await TextToSpeech.GetLocalesAsync();
                // On iOS the code gets a region suffix. English always becomes "-GB", and another
                // code is repeated in upper case, so a code such as "fr" becomes "fr-FR".
                var languageCode = _iWordService.GetLanguage(language);

                if (Device.RuntimePlatform == Device.iOS)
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

                await SetSpeechLocal(text, tsLocale, languageCode);
            }
            catch (Exception exception)
            {
                // Shown rather than rethrown, as the click handlers that call this are async void.
                await DisplayAlert("Alert", exception.Message + " an error while playing the pronouncation of the word.", "OK");
            }
        }

        /// <summary>
        /// Locales are matched by exact equality of Language with languageCode. When none match,
        /// FirstOrDefault gives null and no locale is set explicitly in the options.
        /// </summary>
        private static async Task SetSpeechLocal(string text, IEnumerable<Locale> locales, string languageCode)
        {
            try
            {
                var local = locales.Where(c => c.Language == languageCode);

                // Null, empty or whitespace text is skipped without speaking and without an error.
                if (!string.IsNullOrWhiteSpace(text))
                {
                    var options = new SpeechOptions
                    {
                        Volume = .95f,
                        Pitch = 1.0f,
                        Locale = local?.FirstOrDefault()
                    };
                    await TextToSpeech.SpeakAsync(text, options);
                }
            }
            catch (Exception exception)
            {
                // The wrapped exception reaches the catch in SpeakNowDefaultSetting, where it is
                // shown as an alert.
                throw new Exception(exception.Message + " an error while setting the language local.");
            }

        }

        /// <summary>
        /// Arabic, Amharic, Tigrinya, Swahili and Somali hide the matching speak button, and any
        /// other name shows it. Each field is checked separately, so the two buttons can differ.
        /// </summary>
        private void ShowAndHideAudioButtonPerLanguage()
        {
            try
            {
                if (destinationLanguage == "Arabic" ||
                    destinationLanguage == "Amharic" ||
                    destinationLanguage == "Tigrinya" ||
                    destinationLanguage == "Swahili" ||
                    destinationLanguage == "Somali")
                {
                    TextToSpeechButtonDestination.IsVisible = false;
                }
                else
                {
                    TextToSpeechButtonDestination.IsVisible = true;
                }

                if (sourceLanguage == "Arabic" ||
                    sourceLanguage == "Amharic" ||
                    sourceLanguage == "Tigrinya" ||
                    sourceLanguage == "Swahili" ||
                    sourceLanguage == "Somali")
                {
                    TextToSpeechButton.IsVisible = false;
                }
                else
                {
                    TextToSpeechButton.IsVisible = true;
                }

            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
        }
    }
}
