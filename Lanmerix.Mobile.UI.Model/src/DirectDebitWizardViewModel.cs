/*
 * Abstract base for the direct debit wizard pages. It holds the state that moves from page to
 * page: payment type, amount or percentage, credit limit, bank details, date and edit mode. Each
 * new page receives that state through CopyFromPrevious. NextCommand calls MoveNext only when the
 * subclass's GetCanContinue allows it, and the base MoveNext routes by CurrentPage.
 * HasParameterError validates the chosen amount and fills the error texts as a side effect of
 * being read.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Model
{
    public abstract class DirectDebitWizardViewModel : PageViewModelBase
    {
        #region Variables
        private int parameter;
        private DirectDebitMethod paymentType;
        private string accountName;
        private string accountNumber;
        private string sortCode;
        private DateTimeOffset date;
        private string primaryErrorMessage;
        private string secondaryErrorMessage;
        /// <summary>
        /// Lowest allowed percentage. It is protected so subclasses can show the same limit.
        /// </summary>
        protected const int minPercentage = 5;
        private const int MinimumFixedAmount = 1000;
        private bool isInEditMode;
        private string errorPlaceholderText;
        #endregion
        #region CTOR
        public DirectDebitWizardViewModel(IMessengerHub messenger)
            : base(messenger)
        {
            ForwardChangeEvent(nameof(Parameter), nameof(HasParameterError), nameof(PaymentParamTuple));
            ForwardChangeEvent(nameof(PaymentType), nameof(PaymentParamTuple));

            // The CanContinue guard here means MoveNext overrides are never reached with invalid
            // input through this command.
            NextCommand = new AsyncCommand(async _ =>
            {
                if (CanContinue)
                    await MoveNext();
            });

            CancelCommand = new DelegateCommand(_ =>
            {
                // In edit mode, cancelling does nothing. Otherwise the wizard is closed with a
                // one-off pop to the root.
                if (!IsInEditMode)
                    Messenger.Broadcast(new PopViewMessage { OneOffRootPop = true });
            });

            DirectDebitGuaranteeCommand = new DelegateCommand(_ =>
            {
                Messenger.Broadcast(OpenViewMessage.For<DirectDebitGuaranteeViewModel>());
            });
        }
        #endregion
        #region Functions

        virtual protected Task MoveNext()
        {

            // CompletedAction runs before navigation, so values edited on this page are copied
            // back to the page that opened it before this one is popped.
            if (CompletedAction != null)
                CompletedAction();

            if (CurrentPage == PageType.AmountSelection)
            {
                // An amount page in edit mode was opened from the account details page, so it
                // simply pops back. Otherwise the wizard moves forward to account details with a
                // copy of the state.
                if (IsInEditMode)
                    Messenger.Broadcast(new PopViewMessage { ToRoot = false });
                else
                Messenger.Broadcast(OpenViewMessage.For<DirectDebitAccountDetailsViewModel>(x => x.CopyFromPrevious(this)));
            }
            else if (CurrentPage == PageType.View)
            {
                // From the View page, the account details page is opened already in edit mode so
                // that saving updates the existing direct debit.
                Messenger.Broadcast(OpenViewMessage.For<DirectDebitAccountDetailsViewModel>(x => { x.CopyFromPrevious(this); x.IsInEditMode = true; }));
            }


            return Task.FromResult(true);
        }

        /// <summary>
        /// PaymentType must be assigned before Parameter, because the PaymentType setter resets
        /// Parameter to 10 or 0. In the reverse order, the copied amount would be overwritten.
        /// CurrentPage and CompletedAction are not copied.
        /// </summary>
        public virtual void CopyFromPrevious(DirectDebitWizardViewModel previous)
        {
            IsInEditMode = previous.isInEditMode;
            PaymentType = previous.PaymentType;
            Parameter = previous.Parameter;
            CreditLimit = previous.CreditLimit;
            AccountName = previous.AccountName;
            SortCode = previous.SortCode;
            AccountNumber = previous.AccountNumber;
            Date = previous.Date;
        }
        #endregion
        #region Enums
        public enum PageType
        {
            AmountSelection,
            AccountDetails,
            View,
        }

        public class PaymentTypeParamTuple
        {
            public DirectDebitMethod PaymentType { get; set; }
            public int Parameter { get; set; }
        }
        #endregion 
        #region Properties

        public PageType CurrentPage { get; set; }

        public Action CompletedAction { get; set; }

        public int Parameter
        {
            get => parameter;
            // Only the derived properties are notified here. The PaymentType setter raises the
            // change for Parameter itself after resetting it.
            set
            {
                if (parameter != value)
                {
                    parameter = value;
                    OnPropertyChanged(nameof(HasParameterError));
                    OnPropertyChanged(nameof(PaymentParamTuple));
                }
            }
        }

        public int CreditLimit { get; set; }

        public bool HasParameterError { get => GetParameterError(); }

        public DirectDebitMethod PaymentType
        {
            get => paymentType;
            set
            {
                if (SetEnumProperty(ref paymentType, value, nameof(PaymentType)))
                {
                    // Reset the parameter on payment type change so that it is
                    // correctly shown on the set amounts page.
                    if (paymentType == DirectDebitMethod.Percentage)
                    {
                        // Percentage starts at 10, which is above minPercentage so no error shows.
                        // Other types start at 0, which GetParameterError treats as not yet
                        // entered.
                        Parameter = 10;
                    }
                    else
                    {
                        Parameter = 0;
                    }
                    OnPropertyChanged(nameof(Parameter));
                }
            }
        }

        public PaymentTypeParamTuple PaymentParamTuple
        {
            // A new object is built on each read, pairing the current type with its amount for
            // views that need both together.
            get => new PaymentTypeParamTuple { Parameter = Parameter, PaymentType = PaymentType };
        }



        public string AccountName
        {
            get => accountName;
            set => SetProperty(ref accountName, value, nameof(AccountName));
        }

        public string AccountNumber
        {
            get => accountNumber;
            set => SetProperty(ref accountNumber, value, nameof(AccountNumber));
        }

        public string SortCode
        {
            get => sortCode;
            set => SetProperty(ref sortCode, value, nameof(SortCode));
        }

        public DateTimeOffset Date
        {
            get => date;
            set => SetProperty(ref date, value, nameof(Date));
        }

        public string PrimaryErrorMessage
        {
            get => primaryErrorMessage;
            set => SetProperty(ref primaryErrorMessage, value, nameof(PrimaryErrorMessage));
        }
        public string SecondaryErrorMessage
        {
            get => secondaryErrorMessage;
            set => SetProperty(ref secondaryErrorMessage, value, nameof(SecondaryErrorMessage));
        }

        public bool IsInEditMode
        {
            get => isInEditMode;
            set
            {
                SetProperty(ref isInEditMode, value, nameof(IsInEditMode));
            }
        }

        public string ErrorPlaceholderText
        {
            get => errorPlaceholderText;
            set => SetProperty(ref errorPlaceholderText, value, nameof(ErrorPlaceholderText));
        }


        #endregion

        #region Commands

        public ICommand NextCommand { get; }
        public ICommand CancelCommand { get; }

        public ICommand DirectDebitGuaranteeCommand { get; }

        #endregion

        #region ChildOverrides

        public bool CanContinue => GetCanContinue();
        protected abstract bool GetCanContinue();
        #endregion

        #region Privates

        /// <summary>
        /// Reading this clears all three error texts first, so the texts always reflect the latest
        /// check. Zero counts as not yet entered and is never an error.
        /// </summary>
        private bool GetParameterError()
        {
            PrimaryErrorMessage = string.Empty;
            SecondaryErrorMessage = string.Empty;
            ErrorPlaceholderText = string.Empty;

            if (Parameter == 0)
                return false;

            if (PaymentType == DirectDebitMethod.FixedAmount)
            {
                // Example: fixed amount with CreditLimit 50000 and Parameter 500 returns the
                // minimum error; Parameter 60000 returns the maximum error; 1000 to 50000 passes.
                // The minimum is checked first.
                if (Parameter < MinimumFixedAmount)
                {
                    PrimaryErrorMessage = string.Format(Common.Strings.DirectDebitEnterFixedAmountMinimum, CurrencyFormatter.FormatAmount(MinimumFixedAmount, format: "N2"));
                    SecondaryErrorMessage = Common.Strings.DirectDebitEnterFixedAmountIncrease;
                    ErrorPlaceholderText = Common.Strings.PaymentInvalidAmountTooLow;
                    return true;
                }
                if (Parameter > CreditLimit)
                {
                    PrimaryErrorMessage = string.Format(Common.Strings.DirectDebitEnterFixedAmountMaximum, CurrencyFormatter.FormatAmount(CreditLimit, format: "N2"));
                    SecondaryErrorMessage = Common.Strings.DirectDebitEnterFixedAmountDecrease;
                    ErrorPlaceholderText = Common.Strings.PaymentInvalidAmountTooHigh;
                    return true;
                }
            }
            else if (PaymentType == DirectDebitMethod.Percentage && Parameter < minPercentage)
            {
                PrimaryErrorMessage = string.Format(Common.Strings.DirectDebitEnterPercentageMinimum, minPercentage);
                SecondaryErrorMessage = Common.Strings.DirectDebitEnterPercentageIncrease;
                return true;
            }


            return false;
        }

        #endregion
    }
}
