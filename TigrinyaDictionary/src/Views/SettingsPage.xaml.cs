/*
 * Shows a settings screen where the user can restore a store purchase and pick English or Tigrinya
 * as the default language. Both services come from the Xamarin.Forms DependencyService in the
 * constructor, and the payment service is then checked synchronously to decide whether to bind an
 * AdMob context. The language choice is stored in Preferences under "DefaultLanguage".
 * SetTextValuesPerSelectedLanguage reads it on every appearance and after every checkbox change to
 * relabel the controls.
 */
using System;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services.InAppPurchases;
using TigrinyaDictionary.Services.PaymentServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        private IPaymentService _iPaymentService;
        private IBillingServices _iBillingService
        {
            get;
        }
        public SettingsPage()
        {
            InitializeComponent();
            // The payment service must be resolved before IsPaymentExisted runs, because that
            // method calls it.
            _iBillingService = DependencyService.Get<IBillingServices>();
            _iPaymentService = DependencyService.Get<IPaymentService>();
            if (!IsPaymentExisted())
            {
                //bind the AdMob for Banner view
                BindingContext = new AdMob();
            }
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            SetTextValuesPerSelectedLanguage();
        }

        private async void RestorePurchase_Clicked(object sender, EventArgs e)
        {
            // Both checks are awaited before branching, so the outcome depends on the store's flag
            // and the local payment record together.
            var isItemPurchased = await _iBillingService.WasItemPurchased();
            var isPaymentExist = await _iPaymentService.IsPaymentAlreadyExistedAsync();
            if (!isItemPurchased)
            {
                PurchaseInformation.Text = "Please purchased the item from App store.";
            }
            else if (isItemPurchased && !isPaymentExist)
            {
                // Purchased in the store but with no local record, a record is written with the
                // token "restoreProduct" and marked Purchased, so later payment checks see the
                // product as paid.
                var paymentDetails = new PaymentDetails { Token = "restoreProduct", IsProductPurchased = true, State = ProductPurchaseState.Purchased };
                await _iPaymentService.InsertPaymentDetailAsync(paymentDetails);
                PurchaseInformation.Text = "You have succesfully Restored the item.";
            }
            else
            {
                PurchaseInformation.Text = "You already Purchased the product. This functionality is used when you get new device or re-install your application.";
            }
        }

        private void DefaultLanguageEnglishCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Only the transition to checked acts. Clearing the other box raises that box's
            // handler, which sees false and does nothing.
            if (DefaultLanguageEnglishCheckBox.IsChecked)
            {
                Preferences.Remove("DefaultLanguage");
                Preferences.Set("DefaultLanguage", "English");
                DefaultLanguageTigrinyaCheckBox.IsChecked = false;
                SetTextValuesPerSelectedLanguage();
            }
        }

        private void DefaultLanguageTigrinyaCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (DefaultLanguageTigrinyaCheckBox.IsChecked)
            {
                Preferences.Remove("DefaultLanguage");
                Preferences.Set("DefaultLanguage", "Tigrinya");
                DefaultLanguageEnglishCheckBox.IsChecked = false;
                SetTextValuesPerSelectedLanguage();
            }
        }

        private void SetTextValuesPerSelectedLanguage()
        {
            // A missing key falls back to "Tigrinya", so on first run the Tigrinya labels are
            // shown and the Tigrinya box is checked.
            if (Preferences.Get("DefaultLanguage", "Tigrinya") == "English")
            {
                RestorePurchase.Text = "Restore Purchase";
                SetDefaultLanguage.Text = "Set Default Language";
                EnglishLanguageDefaultLabel.Text = "English: ";
                TigrinyaLanguageDefaultLabel.Text = "Tigrinya: ";
                DefaultLanguageEnglishCheckBox.IsChecked = true;
                toolbarItem.Text = "Tigrinya AI";
            }
            else
            {
                RestorePurchase.Text = "ዕድጊት ምምላስ";
                SetDefaultLanguage.Text = "ነባሪ ቋንቋ ኣቐምጥ";
                EnglishLanguageDefaultLabel.Text = "ኢንግሊሽ: ";
                TigrinyaLanguageDefaultLabel.Text = "ትግርኛ: ";
                DefaultLanguageTigrinyaCheckBox.IsChecked = true;
                toolbarItem.Text = "ትግርኛ ኤኣይ";
            }
        }

        private bool IsPaymentExisted()
        {
            bool isPaymentExisted = false;
            // Task.Run plus Wait blocks the constructor until the async check finishes. The lambda
            // writes the result into the captured local before it is returned.
            Task.Run(async () => isPaymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync()).Wait();
            return isPaymentExisted;
        }
    }
}
