/*
 * Lists stored payment records and lets the user add one. The payment service is resolved once in
 * the constructor. When the page appears, and after either button handler, the page fetches the
 * whole list from the service and rebinds it to ViewPaymentList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services.PaymentServices;
using TigrinyaDictionary.Services.Extension;
using Dictionary.Core.Models;

namespace TigrinyaDictionary.Views
{
    /// <summary>
    /// Page to add and list stored payment information
    /// </summary>
    [DesignTimeVisible(true)]
    public partial class PaymentPage : ContentPage
    {
        /// <summary>
        /// Initialize IPaymentService to handle Inserting Payment Information
        /// </summary>
        protected IPaymentService _iPaymentService { get; }

        /// <summary>
        /// Holds the last list returned by the service. Each refresh replaces it.
        /// </summary>
        List<Payment> paymentList = new List<Payment>();
        public PaymentPage()
        {
            _iPaymentService = DependencyService.Get<IPaymentService>();

            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await SetPaymentsAsync();
        }

        private async Task SetPaymentsAsync()
        {
            paymentList = await _iPaymentService.GetPaymentListAsync();
            ViewPaymentList.ItemsSource = paymentList;
        }


        private async void Button_Clicked(object sender, EventArgs e)
        {

            var payment = new PaymentDetails();
            payment.SubExpirationDate = ExtendedClass.AddSubTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            // Parsing the formatted text back gives the expiration to the whole second, which is
            // what the validity check compares.
            var futureDate = DateTime.Parse(payment.SubExpirationDate);
            payment.IsProductPurchased = true;
            payment.CheckSubStatus = true;
            bool subValid = payment.CheckSubStatus;
            payment.State = ProductPurchaseState.Purchased;
            payment.Token = "testtoken";
            // Valid only if that expiration is later than the current time. If AddSubTime returned
            // the current instant, the dropped fraction of a second makes it not later.
            payment.IsSubValid = subValid && futureDate > DateTime.Now;
            // The insert is awaited before reloading, so the fetched list includes the new record.
            await _iPaymentService.InsertPaymentDetailAsync(payment);
            paymentList = await _iPaymentService.GetPaymentListAsync();
            ViewPaymentList.ItemsSource = paymentList;
        }

        private async void Button_Clicked_1(object sender, EventArgs e)
        {
            // Refreshes the view without changing any data.
            paymentList = await _iPaymentService.GetPaymentListAsync();
            ViewPaymentList.ItemsSource = paymentList;
        }
    }
}
