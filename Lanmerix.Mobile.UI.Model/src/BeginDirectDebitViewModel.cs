/*
 * Runs the amount-selection step of the direct debit wizard through four mutually exclusive
 * selection flags, one per entry in DirectDebitAmounts. Turning a flag on sets the shared
 * PaymentType and the page indicator position, and sends a tracking event. Percentage and
 * FixedAmount both read and write the single inherited Parameter. Change forwarding keeps
 * CanContinue and the amount properties notified. In edit mode the stored PaymentType is turned
 * back into a selection when the page appears.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model
{
		public class BeginDirectDebitViewModel : DirectDebitWizardViewModel
    {
        private int pageIndicatorPosition;

        public BeginDirectDebitViewModel(IMessengerHub messenger) : base(messenger)
				{
            CurrentPage = PageType.AmountSelection;
            // Each forwarding raises change events for the right-hand properties whenever the
            // left-hand one changes, so bound continue buttons and amount fields stay current.
            this.ForwardChangeEvent(x => x.HasParameterError, x => x.CanContinue);
            this.ForwardChangeEvent(x => x.PaymentType, x => x.CanContinue);
            this.ForwardChangeEvent(x => x.Parameter, x => x.Percentage, x => x.FixedAmount, x => x.FixedAmountIsZero);

            // Order matters: entries 0 to 3 line up with the PageIndicatorPosition values set by
            // the minimum, full balance, fixed amount and fixed percentage selections.
            DirectDebitAmounts = new ObservableCollection<DirectDebitAmountDescriptor>
            {
                new DirectDebitAmountDescriptor { Title = Strings.DirectDebitPaymentTypeMinimumPaymentTitle, Description = Strings.DirectDebitPaymentTypeMinimumPaymentDescription },
                new DirectDebitAmountDescriptor { Title = Strings.DirectDebitPaymentTypeFullBalanceTitle, Description = Strings.DirectDebitPaymentTypeFullBalanceDescription },
                new DirectDebitAmountDescriptor { Title = Strings.DirectDebitPaymentTypeFixedAmountTitle, Description = Strings.DirectDebitPaymentTypeFixedAmountDescription },
                new DirectDebitAmountDescriptor { Title = Strings.DirectDebitPaymentTypeFixedPercentageTitle, Description = Strings.DirectDebitPaymentTypeFixedPercentageDescription }
            };

            IncrementPercentageCommand = new DelegateCommand(_ =>
            {
                // Caps the percentage at 99: from 98 one press gives 99, and further presses do
                // nothing.
                if (Percentage < 99)
                {
                    Percentage++;
                    OnPropertyChanged(nameof(Parameter));
                    TrackPaymentButtonEvent("FixedPercentageMore");
                }
            });

            DecrementPercentageCommand = new DelegateCommand(_ =>
            {
                // Keeps the percentage at 5 or more through this command: from 6 one press gives
                // 5, and at 5 nothing happens.
                if (Percentage > 5)
                {
                    Percentage--;
                    OnPropertyChanged(nameof(Parameter));
                    TrackPaymentButtonEvent("FixedPercentageLess");
                }
            });
        }

        public override async System.Threading.Tasks.Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            // Going through the selection setters rather than the fields also sets the page
            // indicator and sends the matching tracking event; a type with no case leaves every
            // flag off.
            if (IsInEditMode)
            {
                switch (PaymentType)
                {
                    case DirectDebitMethod.MinimumAmount:
                        IsMinimumSelected = true;
                        break;

                    case DirectDebitMethod.FullBalance:
                        IsFullBalanceSelected = true;
                        break;

                    case DirectDebitMethod.FixedAmount:
                        IsFixedAmountSelected = true;
                        break;

                    case DirectDebitMethod.Percentage:
                        IsFixedPercentageSelected = true;
                        break;
                }
            }
        }

        public ObservableCollection<DirectDebitAmountDescriptor> DirectDebitAmounts { get; }

        public int PageIndicatorPosition
        {
            get => pageIndicatorPosition;
            set => SetProperty(ref pageIndicatorPosition, value);
        }

        private bool isMinimumSelected;
        public bool IsMinimumSelected
        {
            get => isMinimumSelected;
            set
            {
                // Turning this option off changes nothing else here, while turning it on updates
                // the indicator, the type and tracking.
                if (SetAmountSelection(ref isMinimumSelected, value) && isMinimumSelected)
                {
                    PageIndicatorPosition = 0;
                    PaymentType = DirectDebitMethod.MinimumAmount;
                    TrackPaymentButtonEvent("MinPayment");
                }
            }
        }

        private bool isFullBalanceSelected;
        public bool IsFullBalanceSelected
        {
            get => isFullBalanceSelected;
            set
            {
                if (SetAmountSelection(ref isFullBalanceSelected, value) && isFullBalanceSelected)
                {
                    PageIndicatorPosition = 1;
                    PaymentType = DirectDebitMethod.FullBalance;
                    TrackPaymentButtonEvent("FullBalance");
                }
            }
        }

        private bool isFixedAmountSelected;
        public bool IsFixedAmountSelected
        {
            get => isFixedAmountSelected;
            set
            {
                if (SetAmountSelection(ref isFixedAmountSelected, value) && isFixedAmountSelected)
                {
                    PageIndicatorPosition = 2;
                    PaymentType = DirectDebitMethod.FixedAmount;
                    TrackPaymentButtonEvent("FixedAmount");
                }
            }
        }

        private bool isFixedPercentageSelected;
        public bool IsFixedPercentageSelected
        {
            get => isFixedPercentageSelected;
            set
            {
                if (SetAmountSelection(ref isFixedPercentageSelected, value) && isFixedPercentageSelected)
                {
                    PageIndicatorPosition = 3;
                    PaymentType = DirectDebitMethod.Percentage;
                    TrackPaymentButtonEvent("FixedPercentage");
                }
            }
        }

        /// <summary>
        /// Turning a flag on first clears all four backing fields, so the target field is false
        /// before SetProperty runs, and true counts as a change even if that option was already
        /// selected. The extra names raise change events for all four flags. If no flag is on
        /// afterwards, for example after the only selected flag is set to false, PaymentType goes
        /// back to NotSelected.
        /// </summary>
        private bool SetAmountSelection(ref bool selection, bool value)
        {
            if (value)
            {
                isMinimumSelected = false;
                isFullBalanceSelected = false;
                isFixedAmountSelected = false;
                isFixedPercentageSelected = false;
            }

            var ret = SetProperty(ref selection, value, nameof(IsMinimumSelected), nameof(IsFullBalanceSelected), 
                nameof(IsFixedAmountSelected), nameof(IsFixedPercentageSelected));

            if (!isMinimumSelected && !isFullBalanceSelected && !isFixedAmountSelected && !isFixedPercentageSelected)
            {
                PaymentType = DirectDebitMethod.NotSelected;
            }

            return ret;
        }

        /// <summary>
        /// Fixed amount and percentage need a non-zero Parameter, so FixedAmount with Parameter 0
        /// returns false even without a parameter error. Any other selected type only needs
        /// HasParameterError to be false.
        /// </summary>
        protected override bool GetCanContinue()
        {
            if (PaymentType == DirectDebitMethod.FixedAmount 
                || PaymentType == DirectDebitMethod.Percentage)
            {
                if (Parameter == 0)
                    return false;
            }
            return PaymentType != DirectDebitMethod.NotSelected && !HasParameterError;
        }

        public ICommand IncrementPercentageCommand { get; }
        public ICommand DecrementPercentageCommand { get; }

        public override string AutoTrackedScreenName => IsInEditMode ? "EditDD" : "SetupDD";

        /// <summary>
        /// The category separates edit from setup, matching the screen name that IsInEditMode
        /// selects.
        /// </summary>
        private void TrackPaymentButtonEvent(string label)
        {
            var category = IsInEditMode ? "DDEditButton" : "DDSetupButton";
            Messenger.Broadcast(new TrackEventMessage("UIAction", category, label));
        }

        /// <summary>
        /// Reads return Parameter whatever the payment type, but writes are ignored unless the type
        /// is Percentage.
        /// </summary>
        public int Percentage
        {
            get => Parameter;
            set
            {
                if (PaymentType == DirectDebitMethod.Percentage)
                {
                    Parameter = value;
                }
            }
        }

        /// <summary>
        /// Same rule as Percentage, applied to the FixedAmount type; a write also raises
        /// FixedAmountIsZero.
        /// </summary>
        public int FixedAmount
        {
            get => Parameter;
            set
            {
                if (PaymentType == DirectDebitMethod.FixedAmount)
                {
                    Parameter = value;
                    OnPropertyChanged(nameof(FixedAmountIsZero));
                }
            }
        }

        /// <summary>
        /// True for zero and for any negative amount.
        /// </summary>
        public bool FixedAmountIsZero => FixedAmount <= 0;
    }

    /// <summary>
    /// Title and description pair for one row of the amount choices.
    /// </summary>
    public class DirectDebitAmountDescriptor
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
