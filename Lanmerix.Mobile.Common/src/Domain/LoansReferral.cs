/*
 * Defines a list type of loan referrals, tagged with the embedded key loans_referral. Each entry
 * gives a representative APR, minimum and maximum amounts, term limits in months and a link URL.
 */
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain
{
    [MagicBoxEmbeddedHalKeyName("loans_referral", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
    public class LoansReferralList : List<LoanReferral>
    {
    }

    public class LoanReferral
    {
        public decimal RepresentativeApr { get; set; }

        public int MinAmount { get; set; }

        public int MaxAmount { get; set; }

        public int MinTermMonths { get; set; }

        public int MaxTermMonths { get; set; }

        public string LinkUrl { get; set; }
    }
}
