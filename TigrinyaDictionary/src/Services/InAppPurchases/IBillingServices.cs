/*
 * Asynchronous in-app billing contract: one-off purchase and subscription both yield
 * PaymentDetails, alongside purchase checks, restore and local price lookup.
 */
using System.Threading.Tasks;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Services.InAppPurchases
{
    public interface IBillingServices
    {
        Task<PaymentDetails> MakePurchasesAsync();
        Task<bool> WasItemPurchased();
        Task<bool> RestoreSubscribedPurchases();
        Task<PaymentDetails> PurchaseSubscription();
        Task<BillingProduct> GetPurchaseLocalPriceAsync();
    }
}
