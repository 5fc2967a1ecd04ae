/*
 * Decides whether a stored payment still grants access: true only when some row is marked
 * purchased and its SubExpirationDate, parsed as a date, is after the current UTC time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dictionary.Core.Models;

namespace TigrinyaDictionary.Services.PaymentServices
{
    public partial class PaymentService
    {
        public async Task<bool> IsPaymentAlreadyExistedAsync()
        {
            var paymentList = await GetPaymentListAsync();

            var isExisted = false;
            if (paymentList.Count > 0)
            {
                // Because of the short-circuit &&, SubExpirationDate is parsed only for rows
                // marked purchased.
                isExisted = paymentList.Any(c => c.IsProductPurchased && DateTime.Parse(c.SubExpirationDate) > DateTime.UtcNow);
            }

            return isExisted;
        }
    }
}
