/*
 * Supplies a canned balance-transfer response: the constructor appends one offer to the offer
 * collection reached through the inherited Resource, then clears the pending-transfer flag.
 * Resource and its BalanceTransferOffer collection must already exist once the base constructor
 * has run, because this constructor adds to them without creating either.
 */
using Lanmerix.Mobile.Common.Domain;


namespace Lanmerix.Mobile.MockApi.Data
{
    public class DefaultBalanceTransferOfferList : BalanceTransferDetails
    {
        public DefaultBalanceTransferOfferList()
        {
            // Every figure in this offer is a separate literal, and none is derived from another.
            // Editing one rate or limit leaves the rest unchanged, so any consistency between them
            // has to be kept by hand.
            Resource.BalanceTransferOffer.Add(new BalanceTransferOffer
                                                  {
                                                      EligibleForCreditLineIncrease = false,
                                                      OfferLongDescription = "10% Interest for 6 months",
                                                      OfferShortDescription = "10% APR",
                                                      OfferExpiryDescription = "Valid to 14 January 2018",
                                                      MinAmount = 10000,
                                                      MaxAmount = 100000,
                                                      NormalInterestRate = 37.5M,
                                                      OfferCode = "AB1242",
                                                      StandardRate = false,
                                                      NewCustomer = false,
                                                      BISPercent = 0.03M,
                                                      BTFee = 0.02M,
                                                      MonthlyIntRate = 0.007925M,
                                                      MonthlyBTRate = 0.028399166666667M,
                                                  }
                                             );

            HasPendingTransfer = false;
        }
    }
}
