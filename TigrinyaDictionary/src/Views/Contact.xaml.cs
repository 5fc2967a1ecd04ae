/*
 * Contact page that opens social and website links in the browser and, when the payment service
 * reports no existing payment, binds an AdMob object as the page's binding context. The payment
 * check runs synchronously in the constructor, so this choice is made before the page is first
 * shown.
 */
using System;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services.PaymentServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Contact : ContentPage
    {
        protected IPaymentService _iPaymentService { get; }

        string facebookPageLink = "https://www.facebook.com/examplepage";
        string InstagramPageLink = "https://www.instagram.com/example_page/";
        string YoutubePageLink = "";
        string WebsiteLink = "https://app-site.example/";

        public Contact()
		{
            // Resolved before the payment check below, which calls through this service.
            _iPaymentService = DependencyService.Get<IPaymentService>();

            InitializeComponent();

            // When a payment exists, the binding context stays unset and no AdMob object is
            // supplied.
            if (!IsPaymentExisted())
            {
                BindingContext = new AdMob();
            }
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
        }

        void Facebook_Clicked(System.Object sender, System.EventArgs e)
        {
            // SystemPreferred lets the platform choose an in-app browser view where one is
            // available.
            Browser.OpenAsync(facebookPageLink, BrowserLaunchMode.SystemPreferred);
        }

        void Instagram_Clicked(System.Object sender, System.EventArgs e)
        {
            Browser.OpenAsync(InstagramPageLink, BrowserLaunchMode.SystemPreferred);
        }

        void Website_Clicked(System.Object sender, System.EventArgs e)
        {
            Browser.OpenAsync(WebsiteLink, BrowserLaunchMode.SystemPreferred);
        }

        private bool IsPaymentExisted()
        {
            bool isPaymentExisted = false;
            // Runs the async query on the thread pool and blocks on Wait until it finishes, so the
            // constructor gets a definite result; any exception from the query surfaces wrapped in
            // an AggregateException.
            Task.Run(async () => { isPaymentExisted = await _iPaymentService.IsPaymentAlreadyExistedAsync(); }).Wait();

            return isPaymentExisted;
        }
    }
}
