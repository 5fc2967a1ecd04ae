/*
 * Writes and reads payment records through App.Database, building the SQL text here and passing it
 * as a string. An insert copies a PaymentDetails into a new Payment with a fresh GUID id, and
 * EscapeSql doubles single quotes in each quoted text value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dictionary.Core.Models;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Services.PaymentServices
{
    public partial class PaymentService : IPaymentService
    {
        public async Task<bool> DeleteAllPaymentsAsync()
        {
            var paymentQuery = $"DELETE FROM Payments";

            return await App.Database.DeleteAllPaymentsAsync(paymentQuery);
        }

        public async Task<List<Payment>> GetPaymentListAsync()
        {
            return (await App.Database?.GetPaymentsListAsync());
        }

        public async Task<bool> InsertPaymentDetailAsync(PaymentDetails paymentDetails)
        {
            var payment = new Payment()
            {
                Id = Guid.NewGuid().ToString(),
                Token = paymentDetails.Token,
                State = paymentDetails.State.ToString(),
                IsProductPurchased = paymentDetails.IsProductPurchased,
                IsSubValid = paymentDetails.IsSubValid,
                CheckSubStatus = paymentDetails.CheckSubStatus,
                SubExpirationDate = paymentDetails.SubExpirationDate
            };


            // Text values sit in single quotes after escaping, while the three booleans are
            // written bare and appear as True or False, from bool.ToString.
            var paymentQuery = "INSERT INTO Payments(Id, Token, State, IsProductPurchased, IsSubValid, CheckSubStatus, SubExpirationDate)"+
                       $" VALUES('{EscapeSql(payment.Id)}', '{EscapeSql(payment.Token)}', '{EscapeSql(payment.State)}', {payment.IsProductPurchased},{ payment.IsSubValid}, {payment.CheckSubStatus}, '{EscapeSql(payment.SubExpirationDate)}')";

            return await App.Database.InsertPayment(paymentQuery);
        }

        private static string EscapeSql(object value)
        {
            // Doubles each single quote, so it's becomes it''s; a null value returns null, which
            // the interpolation writes as nothing between the quotes.
            return value?.ToString().Replace("'", "''");
        }

        private List<Payment> _table = new List<Payment>();
    }
}
