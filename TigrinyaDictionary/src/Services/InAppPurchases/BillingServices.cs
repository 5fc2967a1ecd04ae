/*
 * Wraps the Plugin.InAppBilling client for the app's purchase flow: reading the subscription's
 * local price, buying either a one-off in-app product or a subscription, restoring the
 * subscription and checking whether the in-app product is owned. Each public method follows the
 * same shape: connect, make the store calls, then disconnect in a finally block, so the connection
 * is closed on success, on early return and on exception alike. The price and purchase methods
 * copy results into the app's BillingProduct or PaymentDetails models and report failures as
 * message text instead of throwing. RestoreSubscribedPurchases swallows every exception and
 * returns false, while WasItemPurchased catches only InAppBillingPurchaseException and lets others
 * escape.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using TigrinyaDictionary.Services.Extension;
using Xamarin.Essentials;

namespace TigrinyaDictionary.Services.InAppPurchases
{
    public class BillingServices : IBillingServices
    {

        /// <summary>
        /// Store client taken once in the constructor; MakePurchasesAsync, WasItemPurchased and the
        /// disconnect in PurchaseSubscription go through it, while the other calls use
        /// CrossInAppBilling.Current directly.
        /// </summary>
        readonly IInAppBilling billing;

        /// <summary>
        /// Store identifier of the one-off in-app product, bought in MakePurchasesAsync and looked
        /// for in WasItemPurchased.
        /// </summary>
        readonly string productId = "tigrinya_dictionary_inapp_purchases23";
        /// <summary>
        /// Store identifier of the subscription, used for the price lookup, the subscription
        /// purchase and the restore.
        /// </summary>
        readonly string subscribedProductId = "tigrinya_dictionary";

        public BillingServices()
        {
            billing = CrossInAppBilling.Current;
        }

        /// <summary>
        /// Asks the store for the subscription's price and currency and returns them with a Message
        /// that stays empty when the lookup succeeds.
        /// </summary>
        public async Task<Models.BillingProduct> GetPurchaseLocalPriceAsync()
        {
            string message = string.Empty;
            var billingProduct = new Models.BillingProduct();
            try
            {
                //for subscription
                var productIds = new string[] { subscribedProductId};
                // On a failed connect the method returns early with only Message set; the return
                // still runs the finally block, so DisconnectAsync is called here too.
                if (!await CrossInAppBilling.Current.ConnectAsync(true))
                {
                    billingProduct.Message = "Issue with connecting to the billing services";
                    return billingProduct;
                }
                var getProducts = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.Subscription, productIds);
                // If the store returns several products the last one's price and currency win; if
                // it returns none, both fields keep their defaults.
                foreach (var product in getProducts)
                {
                    billingProduct.LocalizedPrice = product.LocalizedPrice;
                    billingProduct.CurrencyCode = product.CurrencyCode;
                }
            }
            catch (InAppBillingPurchaseException ex)
            {
                // A store error replaces the message, or leaves it empty when the exception has
                // none; any other exception's text is appended to the still-empty message.
                message = ex.Message ?? "";
            }
            catch (Exception ex)
            {
                message += ex.Message;
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            // Overwrites Message with the collected text, which is empty when no exception was
            // caught.
            billingProduct.Message = message;
            return billingProduct;
        }

        /// <summary>
        /// Buys the one-off in-app product; IsProductPurchased ends true only when the store
        /// returns a purchase in the Purchased state and every step after it succeeds.
        /// </summary>
        async public Task<Models.PaymentDetails> MakePurchasesAsync()
        {
            string message = string.Empty;
            Models.PaymentDetails paymentDetails = new Models.PaymentDetails();

            bool isProductPurchased = false;
            try
            {
                // A failed connect only records a message; the purchase is still attempted, and a
                // later error can replace this text.
                if (!await billing.ConnectAsync(true))
                {
                    message = "Issue with connecting to the billing services";
                }

                //check purchases
                var purchase = await billing.PurchaseAsync(productId, ItemType.InAppPurchase);

                // A null result leaves IsProductPurchased false with no message; a purchase in any
                // state other than Purchased ends the same way.
                if (purchase == null)
                {
                    isProductPurchased = false;
                    //user cancelled most likely
                }
                else
                {
                    //purchased!
                    if (purchase.State == PurchaseState.Purchased)
                    {
                        // On Android the purchase is finalized with its token before it is
                        // reported as bought; if that call throws, a catch below sets the message
                        // and IsProductPurchased stays false.
                        if (Xamarin.Forms.Device.RuntimePlatform == "Android")
                        {
                            await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.PurchaseToken);
                        }

                        isProductPurchased = true;
                        paymentDetails.State = Models.ProductPurchaseState.Purchased;
                        paymentDetails.Token = purchase.PurchaseToken;
                    }
                }
            }
             
            catch (InAppBillingPurchaseException purchaseEx)
            {
                // Only these four store errors map to text; any other PurchaseError leaves the
                // message as it was, either empty or the connect message.
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        message =  "currently the app store seems to be unavailable. try again";
                        break;
                    case PurchaseError.BillingUnavailable:
                        message = "billing seems to be unavailable. Please try again later";
                        break;
                    case PurchaseError.PaymentInvalid:
                        message = "payment seems to be invalid. Please try again.";
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        message = "payment doesnot seem to be enabled/allowed. Please try again";
                        break;
                }
            }
            catch (Exception exception)
            {
                message = "Issue connecting to billing services: " + exception.Message;
            }
            finally
            {
                await billing.DisconnectAsync();
            }


            // Both values are assigned after the try block, so every path, including caught
            // failures, returns a filled-in PaymentDetails.
            paymentDetails.InformationMessage = message;
            paymentDetails.IsProductPurchased = isProductPurchased;

            return paymentDetails;
        }

        /// <summary>
        /// Buys the subscription and, on success, fills PaymentDetails with the purchase flags and
        /// a locally computed expiry; failures come back as InformationMessage text.
        /// </summary>
        public async Task<Models.PaymentDetails> PurchaseSubscription()
        {
            string message = string.Empty;
            Models.PaymentDetails paymentDetails = new Models.PaymentDetails();

            bool isSubValid = false;
            try
            {
                // As in MakePurchasesAsync, a failed connect only sets the message and the
                // purchase call still runs.
                if (!await CrossInAppBilling.Current.ConnectAsync(true))
                {
                    message = "Issue with connecting to the billing services";
                }

                //check purchases
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(subscribedProductId, ItemType.Subscription, null, null, null);

                if (purchase == null)
                {
                    isSubValid = false;
                    //user cancelled most likely
                }

                if (purchase.State == PurchaseState.Purchased)
                {
                    //Purchased, we can now consume the item or/and acknowledge it
                    try
                    {
                        // Finalizing runs first, so if it throws, none of the purchase fields
                        // below are set and only the acknowledge message is returned.
                        if (Xamarin.Forms.Device.RuntimePlatform == "Android")
                        {
                            //Consume the purchase with its token
                            await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.PurchaseToken);
                        }

                        // The expiry is DateTime.Now advanced by AddSubTime, stored as yyyy-MM-dd
                        // HH:mm:ss text and parsed back, so the parsed value drops fractions of a
                        // second.
                        paymentDetails.SubExpirationDate = DateTime.Now.AddSubTime().ToString("yyyy-MM-dd HH:mm:ss");
                        var isSubValidDate = DateTime.Parse(paymentDetails.SubExpirationDate);

                        //Consume sucessful, provide Premium content
                        paymentDetails.IsProductPurchased = true;
                        paymentDetails.CheckSubStatus = true;
                        isSubValid = true;
                        paymentDetails.State = Models.ProductPurchaseState.Purchased;
                        paymentDetails.Token = "testtoken";
                        // IsSubValid needs both the flag and a parsed expiry that is later than
                        // the local time at this check.
                        paymentDetails.IsSubValid = isSubValid && isSubValidDate > DateTime.Now;
                    }
                    catch (Exception exception)
                    {
                        //Something bad has occurred during Consume/Acknowledge
                        message = "Unable to acknowledge purcahse:" + exception.Message;
                    }
                }
                else
                    throw new InAppBillingPurchaseException(PurchaseError.GeneralError);

            }

            catch (InAppBillingPurchaseException purchaseEx)
            {
                // A purchase in a state other than Purchased is rethrown as GeneralError, which no
                // case here handles, so it returns with whatever message was already set.
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        message = "currently the app store seems to be unavailable. try again";
                        break;
                    case PurchaseError.BillingUnavailable:
                        message = "billing seems to be unavailable. Please try again later";
                        break;
                    case PurchaseError.PaymentInvalid:
                        message = "payment seems to be invalid. Please try again.";
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        message = "payment doesnot seem to be enabled/allowed. Please try again";
                        break;
                }
            }
            catch (Exception exception)
            {
                message = "Issue connecting to billing services: " + exception.Message;
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            // Unlike MakePurchasesAsync, the purchase flags are set inside the try block, so only
            // the message is assigned here.
            paymentDetails.InformationMessage = message;
            return paymentDetails;
        }

        //restore purchased subscription
        public async Task<bool> RestoreSubscribedPurchases()
        {
            // Stays false unless a matching subscription is found; any exception from connecting,
            // querying or sorting is swallowed and leaves it false.
            bool foundStuff = false;
            try
            {
                await CrossInAppBilling.Current.ConnectAsync(true);
                var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.Subscription);

                //Check for active Subscription
                if (purchases != null && purchases.Any(p => p.ProductId == subscribedProductId))
                {
                    // Any has already found at least one match, so the list is non-empty and index
                    // 0 holds the purchase with the latest transaction date.
                    var productPurchases = purchases.Where(p => p.ProductId == subscribedProductId).OrderByDescending(i => i.TransactionDateUtc).ToList();

                    if (productPurchases[0] != null)
                    {
                        //Check for Android testing. 
                        if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
                        {
                            foundStuff = true;
                        }
                        else if (productPurchases[0].TransactionDateUtc.AddSubTime() > DateTime.UtcNow)
                        {
                            // Off Android, the newest purchase counts only while its transaction
                            // date plus AddSubTime is after the current UTC time; on Android any
                            // matching purchase counts.
                            foundStuff = true;
                        }

                        //If this product requires acknowledging,  but hasn't been done, do it now
                        if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android && productPurchases[0].IsAcknowledged == false)
                        {
                            // Acknowledge failures are ignored, so they never change foundStuff.
                            try
                            {
                                await CrossInAppBilling.Current.FinalizePurchaseAsync(productPurchases[0].PurchaseToken);
                            }
                            catch (Exception)
                            {
                                //Exception happened on acknowledge. Might have been offline etc
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }

            return (foundStuff);
        }

        /// <summary>
        /// Reports whether the one-off in-app product appears among the in-app purchases the store
        /// returns.
        /// </summary>
        public async Task<bool> WasItemPurchased()
        {
            bool isProductPurchased = false;

            try
            {
                // A failed connect does not return; the purchases query still runs, and its result
                // decides the answer.
                if (!await billing.ConnectAsync(true))
                {
                    isProductPurchased = false;
                }

                // Only InAppBillingPurchaseException is caught below; any other exception reaches
                // the caller after the finally block disconnects.
                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
                if (purchases != null && purchases.Any(p => p.ProductId == productId))
                {
                    isProductPurchased = true;
                }
                else
                {
                    isProductPurchased = false;
                }
            }
            catch (InAppBillingPurchaseException)
            {
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return isProductPurchased;
        }
    }
}
