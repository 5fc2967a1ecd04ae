/*
 * Container for a store product shown to the user: name and description, the product id, a
 * localized price with its currency code, and a message.
 */
using Plugin.InAppBilling;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace TigrinyaDictionary.Models
{
    public class BillingProduct
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string ProductId { get; set; }

        public string LocalizedPrice { get; set; }

        public string CurrencyCode { get; set; }

        public string Message { get; set; }
    }
}
