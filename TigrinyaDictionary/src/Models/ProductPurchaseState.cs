/*
 * Three purchase states; UnKnown, being first, is zero and so the default.
 */
namespace TigrinyaDictionary.Models
{
    public enum ProductPurchaseState
    {
        UnKnown,
        Purchased,
        Cancelled,
    }

}
