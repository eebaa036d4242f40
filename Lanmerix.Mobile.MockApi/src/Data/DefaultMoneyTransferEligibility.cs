/*
 * Sets a fixed, eligible money-transfer offer at a promotional rate, with empty block codes.
 */
using System;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data;

public class DefaultMoneyTransferEligibility : MoneyTransferEligibility
{
    public DefaultMoneyTransferEligibility()
        : base()
    {
        IsEligible = true;
        IsPromotionRate = true;
        MinAmount = 300;
        MaxAmount = 1000;
        AerPercentage = 0.1M;
        AprPercentage = 5.0M;
        Fee = 5.0M;
        Duration = "6 months";
        DefaultCashRate = "39.1";
        // Computed at construction as six months after the local current date, so it moves with
        // the day the mock runs.
        OfferEndDate = DateTime.Today.AddMonths(6);
        BlockCode01 = "";
        BlockCode02 = "";
    }
}
