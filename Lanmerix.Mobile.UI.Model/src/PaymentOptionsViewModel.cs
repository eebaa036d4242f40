using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model;

public class PaymentOptionsViewModel : ViewModelBase
{

    /// <summary>
    /// One carousel card; Amount and Description raise change events so a card updates after
    /// product data arrives.
    /// </summary>
    public class CarouselData : ViewModelBase
    {
        private int amount;
        public string Title { get; set; }

        public int Amount
        {
            get => amount;
            set => SetProperty(ref amount, value);
        }

        private string description;
        public string Description
        {
            get => description;
            set => SetProperty(ref description, value);
        }
    }

    public ObservableCollection<CarouselData> ValidPaymentAmounts { get; } = new();

    private readonly CarouselData recommendedCarouselData;
    private readonly CarouselData fullCarouselData;
    private readonly CarouselData minimumCarouselData;
    private readonly CarouselData overlimitCarouselData;
    private readonly IMessengerHub messenger;
    private int pageIndicatorPosition;
    private int fullBalanceAmount;
    private int minimumPaymentAmount;
    private int maximumAllowedPaymentAmount;
    private int recommendedPaymentAmount;
    private int overlimitPaymentAmount;
    private int enteredAmount;
    private bool recommendedIsSelected;
    private bool minimumIsSelected;
    private bool fullBalanceIsSelected;
    private bool overlimitIsSelected;
    public bool enterAmountFocused;
    /// <summary>
    /// Lowest amount in pence that any option or typed entry may have; amounts of 0 or 1 are hidden
    /// or flagged as errors.
    /// </summary>
    public const int MinAllowedPayment = 2;

    public PaymentOptionsViewModel(IMessengerHub messenger)
    {
        this.messenger = messenger;

        // A change to EnteredAmount is forwarded to every validation and display property that
        // depends on it.
        this.ForwardChangeEvent(nameof(this.IsInError), nameof(this.EntryIsPristine), nameof(this.ShowErrorMessage),
            nameof(this.PrimaryErrorMessage), nameof(this.SecondaryErrorMessage), nameof(this.EntryPlaceholder),
            nameof(this.CanContinue));

        this.ForwardChangeEvent(nameof(this.RecommendedIsSelected), nameof(this.CanContinue));
        this.ForwardChangeEvent(nameof(this.MinimumIsSelected), nameof(this.CanContinue));
        this.ForwardChangeEvent(nameof(this.FullBalanceIsSelected), nameof(this.CanContinue));
        this.ForwardChangeEvent(nameof(this.OverlimitIsSelected), nameof(this.CanContinue));

        // At construction the amounts are still 0; SetupProductData fills in the real values
        // later.
        this.recommendedCarouselData = new CarouselData()
        {
            Amount = RecommendedPaymentAmount,
            Description = Strings.RecommendedAmountDescription,
            Title = Strings.PaymentAmountRecommended
        };

        this.fullCarouselData = new CarouselData()
        {
            Amount = FullBalanceAmount,
            Description = Strings.FullBalanceDescription,
            Title = Strings.PaymentAmountFull
        };

        this.minimumCarouselData = new CarouselData()
        {
            Amount = MinimumPaymentAmount,
            Description = Strings.MinimumPaymentArrearsDescription,
            Title = Strings.PaymentAmountMinimum
        };

        this.overlimitCarouselData = new CarouselData()
        {
            Amount = OverlimitPaymentAmount,
            Description = Strings.OverlimitDescription,
            Title = Strings.PaymentAmountOverlimit
        };
    }


    public int PageIndicatorPosition
    {
        get => pageIndicatorPosition;
        set => SetProperty(ref pageIndicatorPosition, value);
    }

    public int FullBalanceAmount
    {
        get => fullBalanceAmount;
        set => SetProperty(ref fullBalanceAmount, value, nameof(FullBalanceAmount), nameof(ShowMinimumPayment), nameof(ShowPaymentButtons), nameof(ShowFullBalancePayment), nameof(HasOptions));
    }

    public int MinimumPaymentAmount
    {
        get => minimumPaymentAmount;
        set => SetProperty(ref minimumPaymentAmount, value, nameof(MinimumPaymentAmount), nameof(ShowMinimumPayment), nameof(ShowPaymentButtons), nameof(ShowFullBalancePayment), nameof(HasOptions));
    }

    public int MaximumAllowedPaymentAmount
    {
        get => maximumAllowedPaymentAmount;
        set => SetProperty(ref maximumAllowedPaymentAmount, value);
    }


    public int RecommendedPaymentAmount
    {
        get => recommendedPaymentAmount;
        set => SetProperty(ref recommendedPaymentAmount, value, nameof(RecommendedPaymentAmount), nameof(ShowMinimumPayment), nameof(ShowPaymentButtons), nameof(ShowFullBalancePayment), nameof(HasOptions));
    }

    public int OverlimitPaymentAmount
    {
        get => overlimitPaymentAmount;
        set => SetProperty(ref overlimitPaymentAmount, value, nameof(OverlimitPaymentAmount), nameof(ShowMinimumPayment), nameof(ShowPaymentButtons), nameof(ShowFullBalancePayment), nameof(HasOptions));
    }

    public int EnteredAmount
    {
        get => enteredAmount;
        set
        {
            // Typing a new amount clears every preset choice, so PaymentAmount falls back to the
            // entered value.
            if (enteredAmount != value)
            {
                enteredAmount = value;

                this.RecommendedIsSelected = false;
                this.MinimumIsSelected = false;
                this.FullBalanceIsSelected = false;
                this.OverlimitIsSelected = false;

                this.OnPropertyChanged(nameof(this.IsInError));
                this.OnPropertyChanged(nameof(this.PaymentAmount));
            }
        }
    }

    /// <summary>
    /// Writes the field directly rather than through EnteredAmount, so picking a preset does not
    /// deselect itself again.
    /// </summary>
    private void ClearEnteredAmount()
    {
        this.enteredAmount = 0;
        this.OnPropertyChanged(nameof(this.EnteredAmount));
        this.OnPropertyChanged(nameof(this.IsInError));
    }

    private void ClearSelectedPaymentType()
    {
        this.RecommendedIsSelected = false;
        this.MinimumIsSelected = false;
        this.FullBalanceIsSelected = false;
        this.OverlimitIsSelected = false;
    }

    public ICommand NextCommand { get; }
    public ICommand BackCommand { get; }

    public bool RecommendedIsSelected
    {
        get => recommendedIsSelected;
        set
        {
            // Choosing one preset turns the others off; setting false only clears this flag, with
            // no further effect.
            if (SetProperty(ref recommendedIsSelected, value) && value)
            {
                MinimumIsSelected = false;
                FullBalanceIsSelected = false;
                OverlimitIsSelected = false;
                // Returns -1 when this card was not added to the carousel.
                PageIndicatorPosition = ValidPaymentAmounts.IndexOf(recommendedCarouselData);
                ClearEnteredAmount();
                RaiseSelectedOptionsPropertyChanged();
                TrackPaymentButtonEvent("RecommendedPayment");
            }
        }
    }

    public bool MinimumIsSelected
    {
        get => minimumIsSelected;
        set
        {
            if (SetProperty(ref minimumIsSelected, value) && value)
            {
                RecommendedIsSelected = false;
                FullBalanceIsSelected = false;
                OverlimitIsSelected = false;
                PageIndicatorPosition = ValidPaymentAmounts.IndexOf(minimumCarouselData);
                ClearEnteredAmount();
                RaiseSelectedOptionsPropertyChanged();
                TrackPaymentButtonEvent("MinPayment");
            }
        }
    }

    public bool FullBalanceIsSelected
    {
        get => fullBalanceIsSelected;
        set
        {
            if (SetProperty(ref fullBalanceIsSelected, value) && value)
            {
                RecommendedIsSelected = false;
                MinimumIsSelected = false;
                OverlimitIsSelected = false;
                PageIndicatorPosition = ValidPaymentAmounts.IndexOf(fullCarouselData);
                ClearEnteredAmount();
                RaiseSelectedOptionsPropertyChanged();
                TrackPaymentButtonEvent("FullBalance");
            }
        }
    }

    public bool OverlimitIsSelected
    {
        get => overlimitIsSelected;
        set
        {
            if (SetProperty(ref overlimitIsSelected, value) && value)
            {
                RecommendedIsSelected = false;
                MinimumIsSelected = false;
                FullBalanceIsSelected = false;
                PageIndicatorPosition = ValidPaymentAmounts.IndexOf(overlimitCarouselData);
                ClearEnteredAmount();
                RaiseSelectedOptionsPropertyChanged();
                TrackPaymentButtonEvent("Overlimit");
            }
        }
    }

    private void TrackPaymentButtonEvent(string label)
    {
        messenger.Broadcast(new TrackEventMessage("UIAction", "PaymentButton", label));
    }

    /// <summary>
    /// Focusing the amount entry deselects every preset so the typed value is the one that applies.
    /// </summary>
    public bool EnterAmountFocused
    {
        get => enterAmountFocused;
        set
        {
            if (SetProperty(ref enterAmountFocused, value) && value)
            {
                ClearSelectedPaymentType();
            }
        }
    }

    private void RaiseSelectedOptionsPropertyChanged()
    {
        OnPropertyChanged(nameof(RecommendedIsSelected));
        OnPropertyChanged(nameof(MinimumIsSelected));
        OnPropertyChanged(nameof(FullBalanceIsSelected));
        OnPropertyChanged(nameof(OverlimitIsSelected));
        OnPropertyChanged(nameof(PaymentAmount));
    }

    public bool ShowRecommendedPayment => RecommendedPaymentAmount >= MinAllowedPayment;

    /// <summary>
    /// The overlimit option is always hidden, so its card is never added to the carousel.
    /// </summary>
    public bool ShowOverlimitPayment => false;

    public bool ShowMinimumPayment => MinimumPaymentAmount >= MinAllowedPayment;

    public bool ShowFullBalancePayment => FullBalanceAmount >= MinAllowedPayment;

    public bool HasOptions => ShowRecommendedPayment || ShowOverlimitPayment || ShowMinimumPayment || ShowFullBalancePayment;

    /// <summary>
    /// A custom amount is still offered when no preset qualifies, provided the balance is at least
    /// the minimum.
    /// </summary>
    public bool ShowOtherAmount => HasOptions || currentBalance >= MinAllowedPayment;

    /// <summary>
    /// Order matches the carousel: recommended, overlimit, minimum, full balance.
    /// </summary>
    public IReadOnlyList<bool> ShowPaymentButtons => new[]
    {
        ShowRecommendedPayment,
        ShowOverlimitPayment,
        ShowMinimumPayment,
        ShowFullBalancePayment
    };

    /// <summary>
    /// The range is 2 up to the current balance; an empty entry of 0 also counts as an error.
    /// </summary>
    public bool IsInError => EnteredAmount < MinAllowedPayment || EnteredAmount > MaximumAllowedPaymentAmount;
    public bool EntryIsPristine => EnteredAmount == 0;
    /// <summary>
    /// Hides the error until something has been typed, so an untouched field shows no message.
    /// </summary>
    public bool ShowErrorMessage => IsInError && !EntryIsPristine;
    public string EntryPlaceholder
    {
        get
        {
            if (!ShowErrorMessage)
            {
                return Strings.PaymentEnterAmount;
            }

            // An amount at or above both the minimum payment and 2 can only fail by exceeding the
            // maximum, so it is reported as too high.
            if (EnteredAmount >= MinimumPaymentAmount && EnteredAmount >= MinAllowedPayment)
            {
                return Strings.PaymentInvalidAmountTooHigh;
            }

            return Strings.PaymentInvalidAmountTooLow;
        }
    }

    /// <summary>
    /// A selected preset allows continuing even though EnteredAmount is then 0 and counts as an
    /// error.
    /// </summary>
    public bool CanContinue => !IsInError || RecommendedIsSelected || MinimumIsSelected || FullBalanceIsSelected || OverlimitIsSelected;

    public string PrimaryErrorMessage
    {
        get
        {
            // Any amount from 2 upward that still fails must be over the maximum; for example,
            // 5000 against a balance of 4000 shows the maximum of 4000.
            if (EnteredAmount >= MinAllowedPayment)
            {
                var formattedMaximumPaymentAmount = CurrencyFormatter.FormatAmount(MaximumAllowedPaymentAmount, Currency.GBP);
                return string.Format(Strings.PaymentEntryErrorTooHighPrimary, formattedMaximumPaymentAmount);
            }
            else
            {
                // This literal 2 equals MinAllowedPayment and has to change together with it.
                var formattedMinimumPaymentAmount = CurrencyFormatter.FormatAmount(2, Currency.GBP);
                return string.Format(Strings.PaymentEntryErrorTooLowPrimary, formattedMinimumPaymentAmount);
            }

        }
    }

    public string SecondaryErrorMessage
    {
        get
        {
            if (EnteredAmount >= MinAllowedPayment)
            {
                return Strings.PaymentEntryErrorTooHighSecondary;
            }
            else
            {
                return Strings.PaymentEntryErrorTooLowSecondary;
            }

        }
    }

    private bool isProductDataSet;
    public bool IsProductDataSet
    {
        get => isProductDataSet;
        private set => SetProperty(ref isProductDataSet, value);
    }

    private int currentBalance;

    /// <summary>
    /// Appends cards without clearing ValidPaymentAmounts, so calling this twice duplicates them.
    /// </summary>
    public void SetupProductData(ProductDetails productData, string recommendedAmountDescription = null)
    {
        this.MinimumPaymentAmount = productData.MinimumMandatoryPaymentAmount;
        // The maximum a customer may type is the current balance.
        this.MaximumAllowedPaymentAmount = productData.CurrentBalance;
        this.FullBalanceAmount = productData.FullBalancePaymentAmount;
        this.RecommendedPaymentAmount = productData.RecommendedPaymentAmount;
        // An overlimit amount is kept only for the overlimit states and is 0 in every other state.
        this.OverlimitPaymentAmount = productData.Status == SummaryState.OverLimit || productData.Status == SummaryState.OverLimitMissedPayment ?
            productData.OverlimitAmount :
            0;

        recommendedCarouselData.Amount = RecommendedPaymentAmount;
        minimumCarouselData.Amount = MinimumPaymentAmount;
        fullCarouselData.Amount = FullBalanceAmount;
        overlimitCarouselData.Amount = OverlimitPaymentAmount;
        currentBalance = productData.CurrentBalance;

        // These two are raised by hand because ShowOtherAmount reads currentBalance, which has no
        // change notification.
        OnPropertyChanged(nameof(HasOptions), nameof(ShowOtherAmount));

        if (productData.Status == SummaryState.MissedPayment)
        {
            minimumCarouselData.Description = Strings.MinimumPaymentArrearsDescription;
        }
        else if (productData.Status == SummaryState.OverLimit)
        {
            minimumCarouselData.Description = Strings.MinimumPaymentOverlimitDescription;
        }
        else if (productData.Status == SummaryState.OverLimitMissedPayment)
        {
            minimumCarouselData.Description = Strings.MinimumPaymentOverlimitAndInArrearsDescription;
        }
        else
        {
            minimumCarouselData.Description = Strings.MinimumPaymentUpToDateDescription;
        }

        if (ShowRecommendedPayment)
        {
            ValidPaymentAmounts.Add(recommendedCarouselData);
        }
        if (ShowOverlimitPayment)
        {
            ValidPaymentAmounts.Add(overlimitCarouselData);
        }
        if (ShowMinimumPayment)
        {
            ValidPaymentAmounts.Add(minimumCarouselData);
        }
        if (ShowFullBalancePayment)
        {
            ValidPaymentAmounts.Add(fullCarouselData);
        }

        // A description passed in by the caller replaces the default text on the recommended card.
        if (recommendedAmountDescription != null)
        {
            this.recommendedCarouselData.Description = recommendedAmountDescription;
        }

        this.IsProductDataSet = true;
    }

    /// <summary>
    /// Preset checks run in a fixed priority order; with none selected the typed amount is used.
    /// </summary>
    public int PaymentAmount
    {
        get
        {
            if (this.RecommendedIsSelected)
            {
                return this.RecommendedPaymentAmount;
            }

            if (this.MinimumIsSelected)
            {
                return this.MinimumPaymentAmount;
            }

            if (this.FullBalanceIsSelected)
            {
                return this.FullBalanceAmount;
            }

            if (this.OverlimitIsSelected)
            {
                return this.OverlimitPaymentAmount;
            }

            return this.EnteredAmount;
        }
    }
}
