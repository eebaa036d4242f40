/*
 * Pairs CpaDetails with an optional payment start date, which may be null.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    using System;

    public class CpaResult
    {
        public CpaDetails Cpa { get; set; }

        public DateTimeOffset? PaymentStartDate { get; set; }
    }
}
