/*
 * Provides a list holding one credit-card referral.
 */
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data;

public class DefaultProductReferrals : List<ProductReferral>
{
    public DefaultProductReferrals()
        : base()
    {
        Add(new ProductReferral()
            {
                Code = "REF-419954388007698471",
                Uri = "https://www.cardlender.example/refer?code=REF-419954388007698471",
                Message = "You've been invited to apply for a Lanmerix card, you lucky old bean!",
                ProductType = ProductType.CreditCard
            }
           );
    }
}
