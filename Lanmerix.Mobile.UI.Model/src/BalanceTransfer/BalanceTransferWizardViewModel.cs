/*
 * Runs a four-step balance transfer wizard. InitAsync loads the product id, balances and first
 * transfer offer. The Amount and card setters drive validation flags that gate each step, and
 * computed properties derive the fee, new balance and estimated minimum payment. Finishing asks
 * for passcode verification, then CompleteTransfer posts the transfer and opens a success or
 * failure page. Screen shows, step changes and info-button taps are posted as activity records.
 */
using System;
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Model.BalanceTransfer
{
    using System.Threading.Tasks;
    using Lanmerix.Mobile.Common;
    using Lanmerix.Mobile.Common.Domain;
    using Lanmerix.Mobile.Common.Network;
    using Account;

    public class BalanceTransferWizardViewModel : WizardViewModel<BalanceTransferWizardViewModel.Steps>
    {
        public enum Steps
        {
            Offer,
            Amount,
            CardDetails,
            Summary
        }

        private readonly ILanmerixApi api;
        private int amount;
        /// <summary>
        /// Filled by InitAsync and needed by CompleteTransfer, which posts the transfer against
        /// this product.
        /// </summary>
        private string productId;
        private string offerCode;
        /// <summary>
        /// MinAmount and MaxAmount stay zero when no offer is loaded, so then any positive Amount
        /// counts as too high and the amount step cannot continue.
        /// </summary>
        private int MinAmount;
        private int MaxAmount;
        private bool standardRate;
        private string cardNumber;
        private string expiryDate;

        public decimal BISPercent { get; set; }
        public decimal BTFee { get; set; }
        public decimal MonthlyIntRate { get; set; }
        public decimal MonthlyBTRate { get; set; }
        public decimal NormalInterestRate { get; set; }
        public int CurrentBalanceIncludingPending { get; set; }
        public int CurrentBalance { get; set; }


        /// <summary>
        /// BTFee is a fraction of the amount; for example BTFee 0.03 and Amount 1050 give 31.5,
        /// which rounds away from zero to 32.
        /// </summary>
        public int TransferFee => (int)Math.Round(BTFee * Amount, MidpointRounding.AwayFromZero);

        public int NewBalance => CurrentBalanceIncludingPending + Amount + TransferFee;

        public int EstimatedMinimumPayment
        {
            get
            {
                // Example: Amount 100000 and BTFee 0.03 give transferAmount 13000; with
                // CurrentBalance 50000, BISPercent 0.01, MonthlyIntRate 0.015 and MonthlyBTRate 0
                // the sum is 630 + 750 = 1380.
                var transferAmount = Amount * (0.1m + BTFee);
                var newBalanceIncludingTransfer = CurrentBalance + transferAmount;
                // Ceiling rounds any fraction up before the cast, and Math.Max keeps the result at
                // 1000 or more even when every rate is zero.
                return (int)Math.Max(1000, Math.Ceiling(BISPercent * newBalanceIncludingTransfer + MonthlyIntRate * CurrentBalance + MonthlyBTRate * transferAmount));
            }
        }

        public string OfferShortDescription { get; set; }
        public string OfferLongDescription { get; set; }
        public string OfferExpiryDescription { get; set; }

        public string TransferMessage => $"Transfer from {Mobile.Common.Domain.CurrencyFormatter.FormatAmount(MinAmount, Currency.GBP, "N0")} up to {Mobile.Common.Domain.CurrencyFormatter.FormatAmount(MaxAmount, Currency.GBP, "N0")}";

        /// <summary>
        /// G29 drops trailing zeros from the decimal, so a BTFee of 0.030 shows as 3% rather than
        /// 3.000%.
        /// </summary>
        public string TransferFeePercentageForDisplay => $"{BTFee * 100:G29}%";
        public string MinAmountDisplay => CurrencyFormatter.FormatAmount(MinAmount, Currency.GBP, "N0");
        public string MaxAmountDisplay => CurrencyFormatter.FormatAmount(MaxAmount, Currency.GBP, "N0");
        public string AfterOfferInterestRateDisplay => $"{NormalInterestRate}% (Variable)";

        public bool IsAuthenticationRequired { get; set; }
        public bool HasAlreadyTriedAgain { get; set; }

        public string ObscuredCardNumber
        {
            get
            {
                // An invalid number yields an empty string rather than a partial mask.
                if (!PaymentCardBuilder.ValidateCardNumber(CardNumber))
                {
                    return string.Empty;
                }

                var cardType = PaymentCardBuilder.DetermineCardType(CardNumber);
                // American Express numbers keep their last five digits visible; every other card
                // type keeps the last four.
                if (cardType == PaymentCardType.AmericanExpress)
                {
                    return "**** ****** " + CardNumber.Substring(CardNumber.Length - 5);
                }

                return "**** **** **** " + CardNumber.Substring(CardNumber.Length - 4);
            }
        }

        public int Amount
        {
            get => amount;
            set
            {
                // Unlike the card setters this does not use SetProperty, so notifications fire
                // even when the value is unchanged; any new property computed from Amount must be
                // added to this list or the view will show stale values.
                amount = value;
                OnPropertyChanged(
                    nameof(Amount),
                    nameof(AmountHasError),
                    nameof(IsAmountTooLow),
                    nameof(IsAmountTooHigh),
                    nameof(AmountTooLowErrorText),
                    nameof(AmountTooHighErrorText),
                    nameof(AmountCanContinue),
                    nameof(AmountIsPristine),
                    nameof(NewBalance),
                    nameof(EstimatedMinimumPayment),
                    nameof(ErrorPlaceholderText),
                    nameof(TransferFee)
                );
            }
        }


        public bool NewCustomer { get; set; }
        public bool IsOfferRateTransfer => !standardRate;
        public bool IsStandardRateTransfer => standardRate;

        /// <summary>
        /// Zero is excluded so an untouched amount shows no error; AmountIsPristine blocks
        /// continuing in that case instead.
        /// </summary>
        public bool IsAmountTooLow => Amount > 0 && Amount < MinAmount;
        public bool IsAmountTooHigh => Amount > MaxAmount;
        public bool AmountHasError => IsAmountTooLow || IsAmountTooHigh;
        public bool AmountIsPristine => Amount == 0;
        public string AmountTooLowErrorText => string.Format(Mobile.Common.Strings.BalanceTransferWizardAmountTooLow, Mobile.Common.Domain.CurrencyFormatter.FormatAmount(MinAmount, "N2"));
        public string AmountTooHighErrorText => string.Format(Mobile.Common.Strings.BalanceTransferWizardAmountTooHigh, Mobile.Common.Domain.CurrencyFormatter.FormatAmount(MaxAmount, "N2"));
        public string ErrorPlaceholderText
        {
            get
            {
                if (IsAmountTooLow) return Mobile.Common.Strings.MoneyTransferAmountTooLow;
                if (IsAmountTooHigh) return Mobile.Common.Strings.MoneyTransferAmountTooHigh;
                return string.Empty;
            }
        }

        public bool AmountCanContinue => !AmountIsPristine && !AmountHasError;

        public string CardNumber
        {
            get => cardNumber;
            // SetProperty raises change notifications for the card-derived properties listed here,
            // which have no backing fields of their own.
            set => SetProperty(ref cardNumber, value,
                nameof(CardNumber),
                nameof(IsCardNumberEmpty),
                nameof(CardNumberHasError),
                nameof(CardDetailsCanContinue),
                nameof(ObscuredCardNumber),
                nameof(CardNumberIsLanmerixCard));
        }

        /// <summary>
        /// An empty number is not an error, so nothing is flagged before typing;
        /// CardDetailsCanContinue checks emptiness separately.
        /// </summary>
        public bool CardNumberHasError => !IsCardNumberEmpty && !PaymentCardBuilder.ValidateCardNumber(CardNumber);
        /// <summary>
        /// A true result blocks CardDetailsCanContinue even when the number itself is valid.
        /// </summary>
        public bool CardNumberIsLanmerixCard => BalanceTransferCardValidator.IsLanmerixCardNumber(CardNumber);

        public string ExpiryDate
        {
            get => expiryDate;
            set => SetProperty(ref expiryDate, value,
                nameof(ExpiryDate),
                nameof(IsExpiryDateEmpty),
                nameof(ExpiryDateHasError),
                nameof(CardDetailsCanContinue));
        }

        public bool IsExpiryDateEmpty => string.IsNullOrEmpty(ExpiryDate);
        public bool IsCardNumberEmpty => string.IsNullOrEmpty(CardNumber);

        public bool ExpiryDateHasError
        {
            get
            {
                if (IsExpiryDateEmpty)
                {
                    return false;
                }

                // Any non-empty value not exactly five characters long is an error without
                // parsing; a five-character value fails only when its parsed month is not valid.
                if (ExpiryDate.Length != 5) return true;

                var parsedExpiry = Mobile.Common.Domain.ExpiryDate.FromString(ExpiryDate);
                return !parsedExpiry.IsValidMonth;
            }
        }

        /// <summary>
        /// Empty fields fail here even though the error flags ignore them.
        /// </summary>
        public bool CardDetailsCanContinue =>
            !IsCardNumberEmpty
            && !CardNumberHasError
            && !IsExpiryDateEmpty
            && !ExpiryDateHasError
            && !CardNumberIsLanmerixCard;

        private ICommand ShowBalanceTransferInfoPage(string component, string section = null)
        {
            // Reading one of the info command properties builds a new command; when run it posts
            // the click activity and opens the info page concurrently, passing the section and
            // NewCustomer to the page's view model.
            return new LockingAsyncCommand(async _ =>
            {
                await Task.WhenAll(
                    PostMIActivity(component, "click", section),
                    Messenger.BroadcastAsync(OpenViewMessage.For<BalanceTransferInfoViewModel>(x =>
                    {
                        x.Section = section;
                        x.NewCustomer = NewCustomer;
                    })));
            });
        }

        public ICommand MoreInfoCommand => ShowBalanceTransferInfoPage("MoreInfoButton");
        public ICommand AfterOfferInterestRateInfoCommand => ShowBalanceTransferInfoPage("AfterOfferInterestRateInfoButton", BalanceTransferInfoViewModel.Sections.AfterOfferInterestRate);
        public ICommand MaxAmountInfoCommand => ShowBalanceTransferInfoPage("MaxAmountInfoButton", BalanceTransferInfoViewModel.Sections.MaxAmount);
        public ICommand EstimatedMinPaymentInfoCommand => ShowBalanceTransferInfoPage("EstimatedMinPaymentInfoButton", BalanceTransferInfoViewModel.Sections.EstimatedMinPayment);
        public ICommand OfferInterestRateInfoCommand => ShowBalanceTransferInfoPage("OfferInterestRateInfoButton", BalanceTransferInfoViewModel.Sections.OfferInterestRate);

        public override string AutoTrackedScreenName
        {
            get
            {
                // Read at posting time by PostMIActivity, so each activity record carries the step
                // that was current when it was sent; an unknown step falls back to the wizard
                // name.
                switch (CurrentStep)
                {
                    case Steps.Amount:
                        return "BalanceTransferAmount";
                    case Steps.CardDetails:
                        return "BalanceTransferCardDetails";
                    case Steps.Offer:
                        return "BalanceTransferOffer";
                    case Steps.Summary:
                        return "BalanceTransferSummary";
                    default:
                        return "BalanceTransferWizard";
                }
            }
        }

        private async Task PostMIActivity(string component, string action = "click", string description = "")
        {
            await api.PostMiActivity(new Activity
            {
                Category = "BalanceTransfer",
                Screen = AutoTrackedScreenName,
                Component = component,
                Action = action,
                Description = description,
            });
        }

        public BalanceTransferWizardViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            IsAuthenticationRequired = true;
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();
            await TryRequestWithLoadingProgress(api, async () =>
            {
                // The product id is fetched first because both following calls need it.
                productId = await api.GetSingleProductId();

                var productDetails = await api.GetProductDetails(productId).TryGetResult();
                var balanceTransferOffers = await api.GetBalanceTransferOffer(productId).TryGetResult();
                // Only the first offer is used; with no offer, balances and rates keep their
                // defaults, leaving every derived figure computed from zero values.
                if (balanceTransferOffers.Resource.BalanceTransferOffer.Any())
                {
                    var offer = balanceTransferOffers.Resource.BalanceTransferOffer[0];
                    // Pending credit is folded in here only for NewBalance and the posted request;
                    // CurrentBalance keeps the plain figure for the payment estimate.
                    CurrentBalanceIncludingPending = productDetails.CurrentBalance + productDetails.PendingCredit;
                    CurrentBalance = productDetails.CurrentBalance;

                    OfferShortDescription = offer.OfferShortDescription;
                    NormalInterestRate = offer.NormalInterestRate;
                    OfferLongDescription = offer.OfferLongDescription;
                    OfferExpiryDescription = offer.OfferExpiryDescription;
                    MinAmount = offer.MinAmount;
                    MaxAmount = offer.MaxAmount;
                    offerCode = offer.OfferCode;
                    standardRate = offer.StandardRate;
                    NewCustomer = offer.NewCustomer;
                    BISPercent = offer.BISPercent;
                    BTFee = offer.BTFee;
                    MonthlyIntRate = offer.MonthlyIntRate;
                    MonthlyBTRate = offer.MonthlyBTRate;
                }

                // The assignments above write auto-properties and fields directly without
                // notifications, so this refresh is needed for the view to show the loaded offer.
                AllPropertiesChanged();
            });
        }

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();

            // IsAuthenticationRequired is cleared only by CompleteTransfer, so reappearing after
            // an attempt marks the next attempt as a retry, which the failure page receives.
            if (!IsAuthenticationRequired)
            {
                HasAlreadyTriedAgain = true;
            }

            await PostMIActivity("Screen", "show");
        }

        protected override async Task OnGoto<T>(T step)
        {
            await PostMIActivity("Screen", "show");
        }

        public override async void OnWizardFinished()
        {
            // Verify is handed CompleteTransfer to call; later finishes go straight to it because
            // CompleteTransfer clears the flag.
            if (IsAuthenticationRequired)
            {
                await VerifyPasscodeViewModel.Verify("BalanceTransfer", Messenger, CompleteTransfer);
            }
            else
            {
                await CompleteTransfer();
            }
        }

        public async Task CompleteTransfer()
        {
            // Cleared before the request, so a retry after a failed or errored post skips passcode
            // verification.
            IsAuthenticationRequired = false;
            await TryRequestWithLoadingProgress(api, async () =>
            {
                // Reads the backing fields set on the card step; the month is zero-padded, so 3
                // becomes 03, and the year keeps its third and fourth characters, so 2027 becomes
                // 27.
                var cardExpiry = Mobile.Common.Domain.ExpiryDate.FromString(expiryDate);
                var transferRequestSucceeded = await api.PostBalanceTransfer(productId, new Mobile.Common.Domain.BalanceTransfer
                {
                    BeneficiaryCardNumber = cardNumber,
                    OfferCode = offerCode,
                    TransferAmount = amount,
                    CardExpiryMonth = cardExpiry.Month.ToString("D2"),
                    CardExpiryYear = cardExpiry.Year.ToString()[2..4],
                    CurrentBalanceIncludingPending = CurrentBalanceIncludingPending,
                    EstimatedMinPayment = EstimatedMinimumPayment,
                    NewBalance = NewBalance,
                    NormalInterestRate = NormalInterestRate,
                    OfferShortDescription = OfferShortDescription
                }).TryGetResult();

                // A false result opens the failure page carrying HasAlreadyTriedAgain; a true one
                // opens the success page.
                if (transferRequestSucceeded)
                {
                    await ShowPage<BalanceTransferSuccessViewModel>();
                }
                else
                {
                    await ShowPage<BalanceTransferFailedViewModel>(x => x.HasAlreadyTriedAgain = HasAlreadyTriedAgain);
                }

            });
        }
    }
}
