/*
 * Shows a popup offering a yearly subscription, with the button caption set from the store's local
 * price each time the popup appears. Tapping the button checks for a stored payment, buys through
 * the billing service, records a successful purchase through the payment service and then closes
 * the popup. Both services are resolved once in the constructor and shared by every handler.
 */
using TigrinyaDictionary.Services.InAppPurchases;
using TigrinyaDictionary.Models;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using TigrinyaDictionary.Services.PaymentServices;
using System.Threading.Tasks;

namespace TigrinyaDictionary.Views
{
	public partial class PremiumPage : PopupPage
	{
        protected IBillingServices _iBillingService { get; }
        protected IPaymentService _iPaymentService { get; }
        public PremiumPage()
        {
            _iBillingService = DependencyService.Get<IBillingServices>();
            _iPaymentService = DependencyService.Get<IPaymentService>();
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetTextValuesPerSelectedLanguage();
        }

        private async void SetTextValuesPerSelectedLanguage()
        {
            var billingProduct = await _iBillingService.GetPurchaseLocalPriceAsync();
            // An empty Message marks a successful price lookup; any message falls back to the
            // fixed pound price.
            if (string.IsNullOrEmpty(billingProduct.Message))
            {
                if (billingProduct != null && !string.IsNullOrEmpty(billingProduct.LocalizedPrice))
                {
                    // With CurrencyCode "GBP" and LocalizedPrice "11.99" the caption becomes
                    // "Subscribe Yearly For GBP 11.99".
                    UpgradeToPremium.Text = "Subscribe Yearly For " + billingProduct.CurrencyCode + " " + billingProduct.LocalizedPrice;
                }
            }
            else
            {
                UpgradeToPremium.Text = "Subscribe Yearly For £11.99";
            }
        }

        protected override bool OnBackgroundClicked()
        {
            return true;
        }

		private async void PremiumCloseButton_Clicked(object sender, System.EventArgs e)
		{
			await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
		}

		private async void UpgradeToPremium_Clicked(object sender, System.EventArgs e)
		{
			var isPackagePurchased = await _iPaymentService.IsPaymentAlreadyExistedAsync();
			// When a payment is already stored nothing happens, and the popup stays open.
			if (!isPackagePurchased)
			{
				var paymentDetails = await _iBillingService.PurchaseSubscription();
				await SavePaymentDetails(paymentDetails);

				// The popup closes after any purchase attempt, whether or not it went through.
				await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
			}
		}

		private async Task SavePaymentDetails(PaymentDetails paymentDetails)
        {
            // Only a completed purchase is recorded, so a cancelled or failed attempt leaves
            // nothing stored.
            if (paymentDetails.IsProductPurchased)
            {
				await _iPaymentService.InsertPaymentDetailAsync(paymentDetails);
			}
            
		}

		private async Task DeleteAllPaymentDetails(PaymentDetails paymentDetails)
        {
			// The purchase flag on the given details decides whether every stored payment is
			// removed.
			if (paymentDetails.IsProductPurchased)
			{
				await _iPaymentService.DeleteAllPaymentsAsync();
			}
		}
    }
}
