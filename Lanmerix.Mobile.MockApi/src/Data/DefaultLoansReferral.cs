/*
 * Provides a list preloaded with one loan referral giving its amount range, term range,
 * representative APR and link.
 */
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    public class DefaultLoansReferral : List<LoanReferral>
    {
        public DefaultLoansReferral()
            : base()
        {
            // Each construction adds a new referral object, so separate instances never share
            // entries.
            Add(new LoanReferral()
                {
                    RepresentativeApr = 29.9M,
                    MinAmount = 100000,
                    MaxAmount = 300000,
                    MinTermMonths = 12,
                    MaxTermMonths = 36,
                    LinkUrl = "https://loans-uat.example/0bcd6053-ec9c-46c3-a585-376a52f9817f?q=lpage02&source=MobileApp",
                }
               );
        }
    }
}
