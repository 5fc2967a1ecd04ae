// Stand-in for Plugin.InAppBilling, which no registry here serves: a store that answers unpaid.
// It has no connection, takes no payment and has no purchases to restore. Only a test's own
// call may set AnswersPaid, so that the store takes payments and keeps what was bought.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseState
    {
        Unknown,
        Purchased,
        Canceled
    }

    public enum PurchaseError
    {
        GeneralError,
        AppStoreUnavailable,
        BillingUnavailable,
        PaymentInvalid,
        PaymentNotAllowed,
        UserCancelled
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : base(error.ToString())
        {
            PurchaseError = error;
        }

        public PurchaseError PurchaseError { get; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }
        public string LocalizedPrice { get; set; }
        public string CurrencyCode { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
        public DateTime TransactionDateUtc { get; set; }
        public bool IsAcknowledged { get; set; }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(bool enablePendingPurchases);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null, string subOfferToken = null);
        Task<bool> FinalizePurchaseAsync(params string[] purchaseTokens);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        private readonly List<(ItemType ItemType, InAppBillingPurchase Purchase)> purchases = new List<(ItemType, InAppBillingPurchase)>();

        /// <summary>
        /// False: the store is not reached and nothing is paid. Only a test sets it.
        /// </summary>
        public bool AnswersPaid { get; set; }

        /// <summary>
        /// The enablePendingPurchases argument is ignored and the result is just AnswersPaid,
        /// whereas the real plugin reports whether the store's billing service connected.
        /// </summary>
        public Task<bool> ConnectAsync(bool enablePendingPurchases) => Task.FromResult(AnswersPaid);

        public Task DisconnectAsync() => Task.CompletedTask;

        /// <summary>
        /// The stand-in lists no products, so the app falls back to its own price text.
        /// </summary>
        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            return Task.FromResult(Enumerable.Empty<InAppBillingProduct>());
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null, string subOfferToken = null)
        {
            if (!AnswersPaid)
            {
                throw new InAppBillingPurchaseException(PurchaseError.BillingUnavailable);
            }
            // With AnswersPaid set, this stub completes at once with a random GUID token and
            // Purchased state, shows no payment sheet, and leaves IsAcknowledged false until
            // FinalizePurchaseAsync; the real plugin waits for the store's purchase flow.
            var purchase = new InAppBillingPurchase { ProductId = productId, PurchaseToken = Guid.NewGuid().ToString(), State = PurchaseState.Purchased, TransactionDateUtc = DateTime.UtcNow };
            purchases.Add((itemType, purchase));
            return Task.FromResult(purchase);
        }

        public Task<bool> FinalizePurchaseAsync(params string[] purchaseTokens)
        {
            foreach (var purchase in purchases.Where(p => purchaseTokens.Contains(p.Purchase.PurchaseToken)))
            {
                purchase.Purchase.IsAcknowledged = true;
            }
            return Task.FromResult(true);
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            // Only purchases made through this instance in memory are listed, where the real
            // plugin asks the store for the account's purchases.
            return Task.FromResult(purchases.Where(p => p.ItemType == itemType).Select(p => p.Purchase).ToList().AsEnumerable());
        }
    }

    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }
}
