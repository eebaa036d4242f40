/*
 * Parses a returned payment URL into a status and an amount in hundredths. The constructor
 * base64-decodes the s and a query parameters. It leaves IsResult false unless the URL passes
 * MeetsPayItUrlCriteria and has a decodable status. When it proceeds, it scales the amount by 100,
 * truncates it and maps the status onto PayitPaymentStatus.
 */
using System;
using System.Collections.Specialized;
using System.Web;

namespace Lanmerix.Mobile.Common.Domain.PayIt
{
    public class PayItUrlResult
    {
        /// <summary>
        /// Filled once in the constructor and read by DecodeQueryStringParam.
        /// </summary>
        private NameValueCollection queryStringParameters;

        public PayitPaymentStatus Status { get; private set; }

        public int Amount { get; private set; }

        public bool IsResult { get; private set; }

        public PayItUrlResult(string rawUrl)
        {

            // new Uri throws on a relative or malformed URL, and nothing here catches that.
            var uri = new Uri(rawUrl);
            // Must run before the decode calls below, because they read queryStringParameters.
            queryStringParameters = HttpUtility.ParseQueryString(uri.Query);
            var encodedStatus = DecodeQueryStringParam("s");
            // A missing or undecodable a parameter becomes "0.00", so the emptiness check below
            // can only fail on the status.
            var encodedAmountSpent = string.IsNullOrEmpty(DecodeQueryStringParam("a")) ? "0.00" : DecodeQueryStringParam("a");

            // We only want the url result if it contains 'natwestpayit' but not 'redirect_uri' as this is our success url
            if (!rawUrl.MeetsPayItUrlCriteria())
            {
                // Returns with IsResult false and Status and Amount left at their defaults.
                return;
            }

            //Both amount and status shouldn't be empty
            if (string.IsNullOrEmpty(encodedStatus) || string.IsNullOrEmpty(encodedAmountSpent))
            {
                return;
            }

            // For example, "12.34" gives 1234, "1.999" gives 199 because the int cast truncates,
            // and "-5" clamps to 0. Parsing uses the current culture.
            if (decimal.TryParse(encodedAmountSpent, out var amountSpent))
            {
                Amount = (int)Math.Max(amountSpent * 100, 0);
            }
            else
            {
                Amount = 0;
            }

            // This is an exact, case-sensitive match. Any other text goes through enum name
            // parsing below.
            if (encodedStatus == "Cancel")
            {
                Status = PayitPaymentStatus.CustomerAbortedJourney;
            }
            else
            {
                var payitResponseStatus = PayitPaymentStatus.None;
                // Enum.TryParse is case-sensitive here and also accepts numeric strings, so "2"
                // maps to the value 2 even if no member is defined for it. Unparseable text
                // becomes TechnicalError.
                if (Enum.TryParse(encodedStatus, out payitResponseStatus))
                {
                    Status = payitResponseStatus;
                }
                else
                {
                    Status = PayitPaymentStatus.TechnicalError;
                }
            }

            // Set only on the full path, so callers can tell a parsed result from an ignored URL.
            IsResult = true;
        }

        /// <summary>
        /// Returns the query value base64-decoded as ASCII, where bytes above 127 become '?'. It
        /// logs and returns null when the value is missing or is not valid base64.
        /// </summary>
        private string DecodeQueryStringParam(string paramName)
        {
            try
            {
                var encodedMessageValue = queryStringParameters[paramName];
                return  System.Text.Encoding.ASCII.GetString(System.Convert.FromBase64String(encodedMessageValue));
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                return null;
            }
        }
    }
}
