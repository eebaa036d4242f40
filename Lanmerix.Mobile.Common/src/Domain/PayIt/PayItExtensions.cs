/*
 * Extension checks that classify URLs by case-insensitive substring matching, plus two storage key
 * names.
 */
using System;
using System.Web;

namespace Lanmerix.Mobile.Common.Domain.PayIt
{
    public static class PayItExtensions
    {
        public static bool MeetsPayItUrlCriteria(this string urlString)
        {
            var urlLower = urlString.ToLower();
            // True for either host fragment unless redirect_uri appears anywhere in the URL. A
            // null string throws.
            return (urlLower.Contains("natwestpayit.com") || urlLower.Contains("bankapi.example")) && !urlLower.Contains("redirect_uri");
        }

        public static bool CancelUrlCriteria(this string urlString)
        {
            var urlLower = urlString.ToLower();
            // Only the first fragment counts here, and the URL must also carry an access_denied or
            // login_required error parameter.
            return urlLower.Contains("natwestpayit") && (urlLower.Contains("error=access_denied") || urlLower.Contains("error=login_required"));
        }

        public static string PayitPopupViewedKey = "PayitPopupViewed";

        public static string PayitPaymentAmountKey = "PayitPaymentAmount";

    }
}
