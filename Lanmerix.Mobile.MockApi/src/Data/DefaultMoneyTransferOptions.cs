/*
 * Fills a fixed money-transfer options response: eligible, not promotional, between 500 and 5000,
 * with empty block codes.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data;

public class DefaultMoneyTransferOptions : MoneyTransferOptions
{
    public DefaultMoneyTransferOptions()
        : base()
    {
        IsEligible = true;
        IsPromotionRate = false;
        MinAmount = 500;
        MaxAmount = 5000;
        AprPercentage = 39.1M;
        AerPercentage = 37.5M;
        BlockCode01 = "";
        BlockCode02 = "";
    }
}
