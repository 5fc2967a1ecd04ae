/*
 * Asynchronous contract for stored payments: insert takes PaymentDetails, but the list returns
 * Payment records; it also checks whether a payment exists and deletes all.
 */
using Dictionary.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Services.PaymentServices
{
    public interface IPaymentService
    {
        Task<bool> IsPaymentAlreadyExistedAsync();
        Task<bool> InsertPaymentDetailAsync(PaymentDetails paymentDetails);
        Task<List<Payment>> GetPaymentListAsync();
        Task<bool> DeleteAllPaymentsAsync();
    }
}
