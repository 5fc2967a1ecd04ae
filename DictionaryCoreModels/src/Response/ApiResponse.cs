/*
 * Carries four optional strings for an API call's outcome: a message, a warning, exception text
 * and an error message. Any left unset stay null.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models.Response
{
    public class ApiResponse
    {
        public string ResponseMessage { get; set; }

        public string ResponseWarning { get; set; }

        public string ResponseException { get; set; }

        public string ResponseErrorMessage { get; set; }

    }
}
