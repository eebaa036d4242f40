/*
 * Holds two field-name strings and a timeout of 11 × 60000 = 660000 milliseconds; TimeExpired
 * measures from local DateTime.Now, so startDate must be local time.
 */
using System;

namespace Lanmerix.Mobile.Common
{
    public static class PaymentConstants
	{
        public const string MethodData = "PaRes";
        public const string ChallengeData = "CRes";
        public const double PaymentTimeOut = 11 /* minutes */ * 60000;

        public static bool TimeExpired(DateTime startDate)
        {
            return (DateTime.Now - startDate).TotalMilliseconds > PaymentTimeOut;
        }
    }
}
