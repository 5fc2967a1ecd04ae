/*
 * Collects the outcome of a purchase or subscription check: validity flags, a message, a token,
 * the purchase state and an expiry kept as text.
 */
namespace TigrinyaDictionary.Models
{
    public class PaymentDetails
    {
        public bool IsProductPurchased { get; set; }
        public bool CheckSubStatus { get; set; }
        public string InformationMessage { get; set; }
        public bool IsSubValid { get; set; }
        public string Token { get; set; }
        public ProductPurchaseState State { get; set; }
        public string SubExpirationDate { get; set; }
    }
}
