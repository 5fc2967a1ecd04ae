/*
 * Shows ads on the page only when no earlier payment is found: the constructor resolves the
 * payment service, runs the payment check, and sets an AdMob binding context if that check returns
 * false.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services.PaymentServices;
using TigrinyaDictionary.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [DesignTimeVisible(true)]
    public partial class AboutPage : ContentPage
    {
        protected IPaymentService _iPaymentService { get; }

        public AboutPage()
        {
            // Must be assigned before the payment check below, which calls this service.
            _iPaymentService = DependencyService.Get<IPaymentService>();
            InitializeComponent();
            
            if (!IsPaymentExisted())
            {
                // When a payment exists, the binding context is left unset.
                BindingContext = new AdMob();
            }
        }

        void Button_Clicked(object sender, EventArgs e)
        {
            Browser.OpenAsync("https://app-site.example/", BrowserLaunchMode.SystemPreferred);
        }

        private bool IsPaymentExisted()
        {
            bool isPaymentExisted = false;

            // Runs the async check on the thread pool and blocks until it finishes, so the
            // constructor gets a plain bool.
            Task.Run(async () =>
            {
                isPaymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync();
            }).Wait();

            return isPaymentExisted;
        }
    }
}
