using System.Collections.Generic;

namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Request to move a balance from another card. Amounts are in pence.
    /// </summary>
    public class BalanceTransfer
    {
        public string BeneficiaryCardNumber { get; set; }

        public string OfferCode { get; set; }

        public int TransferAmount { get; set; }

        public string CardExpiryMonth { get; set; }

        public string CardExpiryYear { get; set; }

        public int CurrentBalanceIncludingPending { get; set; }

        public int EstimatedMinPayment { get; set; }

        public int NewBalance { get; set; }

        public decimal NormalInterestRate { get; set; }

        public string OfferShortDescription { get; set; }
    }

    /// <summary>
    /// Balance transfer offers of a product. Resource and its list are never null.
    /// </summary>
    public class BalanceTransferDetails
    {
        public BalanceTransferResource Resource { get; set; } = new BalanceTransferResource();

        public bool HasPendingTransfer { get; set; }
    }

    public class BalanceTransferResource
    {
        public List<BalanceTransferOffer> BalanceTransferOffer { get; set; } = new List<BalanceTransferOffer>();
    }

    /// <summary>
    /// Amounts are in pence; NormalInterestRate is a percentage, the other rates and the fee are
    /// fractions.
    /// </summary>
    public class BalanceTransferOffer
    {
        public bool EligibleForCreditLineIncrease { get; set; }

        public string OfferLongDescription { get; set; }

        public string OfferShortDescription { get; set; }

        public string OfferExpiryDescription { get; set; }

        public string OfferCode { get; set; }

        public int MinAmount { get; set; }

        public int MaxAmount { get; set; }

        public decimal NormalInterestRate { get; set; }

        public bool StandardRate { get; set; }

        public bool NewCustomer { get; set; }

        public decimal BISPercent { get; set; }

        public decimal BTFee { get; set; }

        public decimal MonthlyIntRate { get; set; }

        public decimal MonthlyBTRate { get; set; }
    }
}
