/*
 * Turns a Transaction into a merchant image and a list of labelled detail rows for display.
 * SetTransaction must be called with a non-null transaction. It sets Amount and ImageUrl, rewrites
 * certain payment descriptions into display text, builds the rows and assigns Items in one step,
 * raising change notifications through SetProperty. Rows whose value is null, empty or whitespace
 * are removed, so the list shown can be shorter than the list built.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model
{
    public class TransactionDetailViewModel : PageViewModelBase
    {
        private Transaction transaction;
        private List<TransactionDetailItem> items;
        private string imageUrl;
        private int amount;
        /// <summary>
        /// Substrings searched for in the merchant description to recognise a pending payment or a
        /// processed payment.
        /// </summary>
        public const string PendingPayitCheck = "FASTER PAYMENT";

        public const string ProcessedPayitCheck = "PAYMENT RECEIVED - PAYIT";

        public TransactionDetailViewModel(IMessengerHub messenger) : base(messenger)
        {

        }

        public void SetTransaction(Transaction transaction)
        {
            this.transaction = transaction;
            Amount = this.transaction.SignedAmount;
            // Prefers the merchant logo and falls back to the category logo; with neither,
            // ImageUrl is null.
            ImageUrl = transaction.Merchant?.Logo ?? transaction?.Category?.Logo;
            var list = new List<TransactionDetailItem>();

            if (transaction.Merchant?.Description != null)
            {
                // The pending check runs first, so a description that contains both markers gets
                // the pending text. The new text is written into the passed-in transaction's
                // merchant, so the caller's object changes too.
                if (transaction.Merchant.Description.Contains(PendingPayitCheck))
                {
                    transaction.Merchant.Description = Strings.PayitPendingTransactionText + " - " + Strings.PayitTM;
                }
                else if (transaction.Merchant.Description.Contains(ProcessedPayitCheck))
                {
                    transaction.Merchant.Description = Strings.PayitProcessedTransactionText + " - " + Strings.PayitTM;
                }
            }

            list.Add(new TransactionDetailItem()
            {
                AutomationId = "TransactionDetailMerchantName", Title = Strings.TransactionDetailMerchant,
                Value = transaction.Merchant?.Description
            });

            list.Add(new TransactionDetailItem()
            {
                AutomationId = "TransactionDetailAmount", Title = Strings.TransactionDetailAmount,
                Value = CurrencyFormatter.FormatAmount(Amount)
            });
            list.Add(new TransactionDetailItem()
            {
                AutomationId = "TransactionDetailSettledDate", Title = Strings.TransactionDetailSettledDate,
                Value = transaction.EffectiveDate.ToString(Strings.TransactionDetailDateFormat)
            });
            list.Add(new TransactionDetailItem()
            {
                AutomationId = "TransactionDetailLocation", Title = Strings.TransactionDetailLocation,
                Value = transaction.Location
            });
            list.Add(new TransactionDetailItem()
            {
                AutomationId = "TransactionDetailCountry", Title = Strings.TransactionDetailCountry,
                Value = transaction.Country
            });

            // The created-date row is added only when a posted date exists, while the settled date
            // is always formatted.
            if (transaction.PostedDate != null)
            {
                list.Add(new TransactionDetailItem()
                {
                    AutomationId = "TransactionDetailCreateDate", Title = Strings.TransactionDetailCreatedDate,
                    Value = transaction.PostedDate.Value.ToString(Strings.TransactionDetailDateFormat)
                });
            }

            // For example, a transaction with no location but with a country keeps the country row
            // and drops the location row.
            Items = list.Where(x => !string.IsNullOrWhiteSpace(x.Value)).ToList();
        }

        public List<TransactionDetailItem> Items { get => items; set => SetProperty(ref items, value); }

        public string ImageUrl { get => imageUrl; set => SetProperty(ref imageUrl, value); }

        public int Amount { get => amount; set => SetProperty(ref amount, value); }

        public override string AutoTrackedScreenName => "ViewTransaction";

        public class TransactionDetailItem : IHasAutomationId
        {
            public string Title { get; set; }

            public string Value { get; set; }

            public string ImageUrl { get; set; }

            public string AutomationId {get;set;}
            
            /// <summary>
            /// True only when ImageUrl has text other than whitespace.
            /// </summary>
            public bool HasImage => !string.IsNullOrWhiteSpace(ImageUrl);
        }
    }
}
