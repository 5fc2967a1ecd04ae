/*
 * Sets up the dictionary page's binding model and handles the taps that open its popups and reload
 * its ads. The constructor makes one model instance and uses it as the page's binding context.
 * Popups are pushed through PopupNavigation. The favourite popup reads the stored source and
 * target languages from Preferences. Ad handling works on shared static state in StaticValues: the
 * banner, the interstitial and the pro-feature flag.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services;
using TigrinyaDictionary.Services.RequestPlatform;
using Xamarin.Essentials;
using TigrinyaDictionary.Controls;
using Rg.Plugins.Popup.Services;
using SQLite;

using static TigrinyaDictionary.Constants;
using Plugin.XamarinAppRating.Services;
using Plugin.XamarinAppRating.Interfaces;

namespace TigrinyaDictionary.Views
{
    [DesignTimeVisible(true)]
    public partial class ItemsPage : ContentPage
    {
        /// <summary>
        /// The same instance is the page's BindingContext, so bindings resolve against the object
        /// held here.
        /// </summary>
        private DictionaryPageViewObsrevableModel objDictionaryPageObservableModel;
        private IAppRatingService appRating;
        public ItemsPage()
        {
            try
            {
                InitializeComponent();



                // Assigned before the two initializer calls, so the model already exists when they
                // run.
                BindingContext = objDictionaryPageObservableModel = new DictionaryPageViewObsrevableModel();

                Initialize_EventHandlers();
                Initialize_CallMethods();
            }
            catch (Exception ex)
            {

            }
        }

         
        void Handle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only on iOS is the picker's title replaced with the chosen item's text.
            if (Device.RuntimePlatform == "iOS")
            {
                if (sender is Picker picker)
                {
                    var currentSelectedIndex = picker.SelectedItem;

                    Picker_SourceLanguageTextDate.Title = currentSelectedIndex.ToString();

                }
                
            }
        }

        private void LanguageSelectionPopupPage_Clicked(object sender, EventArgs e)
        {
            var popupLanguageChoice = new LanguageSelectionPopupPage();

            PopupNavigation.Instance.PushAsync(popupLanguageChoice);
        }

        private async void FavWordPopupPage_Clicked(object sender, EventArgs e)
        {
            var deviceLanguage = ConstTranslations.GetDeviceSupportedLanguageConstantKey();

            // Both languages fall back to the device language key when nothing is stored. On a
            // first run, source and target therefore get the same value.
            var sourceLanguage = Preferences.Get(DictionaryConstants.SKEY_SOURCE_LANGUAGE, deviceLanguage);

            var targetLanguage = Preferences.Get(DictionaryConstants.SKEY_TARGET_LANGUAGE, deviceLanguage);

            var popup = new FavoriteTranslationAddPopup(sourceLanguage, targetLanguage);

            await PopupNavigation.Instance.PushAsync(popup);
        }

        private async void ShareWordPopupPage_Clicked(object sender, EventArgs e)
        {

            var inputSourceText = this.Edit_SearchBarText.Text;

            // Null or empty search text opens no popup and shows a warning alert instead.
            if (!string.IsNullOrEmpty(inputSourceText))
            {
                var popupLanguageChoice = new ShareTranslationPopupPage(inputSourceText);

                await PopupNavigation.Instance.PushAsync(popupLanguageChoice);

                // The banner is set up again after sharing unless the pro-feature flag is set.
                if (!StaticValues.IsProFeatureTapped)
                    Set_BannerAdvmob();
            }
            else
            {
                await App.Current.MainPage.DisplayAlert(TextResources.Warning, TextResources.No_Word_Translation_AlertText, TextResources.Close);
            }

        }

        private void LoadAdvert_Btn_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Each ad block sits in its own try, so a failure in the banner reload does not
                // stop the interstitial step.
                if (StaticValues.banner != null)
                {
                    StaticValues.banner.LoadAd(new Xamarin.Forms.GoogleMobileAds.AdRequest.Builder().AddTestDevice("0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF").Build());
                }
            }
            catch (System.Exception ex)
            {
            }

            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    // Only an interstitial that has finished loading is replaced by a fresh one
                    // from crossGms. A replacement gets the training unit id and starts loading.
                    // An ad still loading is left alone.
                    if (StaticValues.TrainingAd.IsLoaded)
                    {

                        if (StaticValues.TrainingAdEvntHdlr != null)
                            StaticValues.TrainingAd.OnAdClosed += StaticValues.TrainingAdEvntHdlr;

                        StaticValues.TrainingAd = StaticValues.crossGms.BuildInterstitialAd();

                        StaticValues.TrainingAd.UnitId = DictionaryConstants.TRAINING_AD_UNITID;

                        StaticValues.TrainingAd.LoadAd(new Xamarin.Forms.GoogleMobileAds.AdRequest.Builder().AddTestDevice("0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF0123456789ABCDEF").Build());
                    }
                }

            }
            catch (Exception ex)
            {

            }
        }
    }
}
