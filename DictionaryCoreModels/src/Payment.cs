using System;
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    /// <summary>
    /// Purchase and subscription status for one user; all fields are plain data with no checks.
    /// </summary>
    public class Payment
    {
        public string Id { get; set; }
        public string Token { get; set; }
        public string State { get; set; }
        //Boolean value: Set to true if the user bought your product in the past.
        public bool IsProductPurchased { get; set; }
        //Boolean value: Set to true if user has a valid subscription.
        public bool IsSubValid { get; set; }
        // string value: The subscription expiration date in ISO-8601 DateTimeOffset format
        public string SubExpirationDate { get; set; }
        /// <summary>
        /// Not derived from IsSubValid or SubExpirationDate; callers set it themselves.
        /// </summary>
        public bool CheckSubStatus { get; set; }
    }
}
