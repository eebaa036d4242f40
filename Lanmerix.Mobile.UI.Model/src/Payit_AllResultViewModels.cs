/*
 * Five result screens for the end of a Payit payment wizard, each a subclass of
 * PayitResultViewmodel picked by outcome: approved, rejected, not processed, status unknown or
 * cancelled by the customer. Each constructor copies the wizard's values with SetWizardValues and
 * builds LockingAsyncCommands. Each command sets the wizard's IsLoading, records an activity,
 * broadcasts an OpenViewMessage to navigate, then clears IsLoading. Initialize runs
 * base.Initialize plus an outcome-specific step, and ImageUrl gives each screen its icon.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

// ViewModels of Payit Used to Display Payit Payment Wizard Results

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// Success screen; its only command leads to the improved transactions list rather than the
    /// accounts screens used by the other outcomes.
    /// </summary>
    public class PayitApprovedViewModel : PayitResultViewmodel
    {
        public ICommand DoneCommand { get; }
        public override string ImageUrl
        {
            get => "paymentrecievedtckcircleIcon.png";
        }

        public PayitApprovedViewModel(IMessengerHub messenger, ILanmerixApi api, PayitPaymentWizardViewModel ViewModel) :base(messenger, api)
        {
            SetWizardValues(ViewModel);
            // The loading flag toggled here belongs to the wizard view model passed in, not to
            // this screen.
            DoneCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                await PostMIActivityAsync("PaymentJourney", "PayitPaymentReceived", "DoneButton", "Click");

                await messenger.BroadcastAsync(OpenViewMessage.For<Transactions.Improved.TransactionsViewModel>());
                ViewModel.IsLoading = false;
            }
            );
        }
        
        public override async Task Initialize()
        {
            // Clears this screen's own inherited loading flag before base initialization and the
            // approved context step run.
            IsLoading = false;
            await base.Initialize();
            await PayitApprovedContext();
        }
    }

    /// <summary>
    /// Rejected screen; besides finishing, it lets the user restart the payment with a different
    /// account.
    /// </summary>
    public class PayitRejectedViewModel : PayitResultViewmodel
    {
        public ICommand DoneCommand { get; }
        public ICommand PayWithAnotherAccount { get; }

        public override string ImageUrl
        {
            get => "exclamation.png";
        }

        public PayitRejectedViewModel(IMessengerHub messenger, ILanmerixApi api, PayitPaymentWizardViewModel ViewModel) : base(messenger, api)
        {
            SetWizardValues(ViewModel);
            DoneCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                // Records the click by queuing one activity and then submitting the queue, rather
                // than posting it directly as the other Done commands do.
                AddtoMIList(new Activity { Category = "PaymentJourney", Screen = "PayitPaymentRejected", Component = "DoneButton", Action = "Click" });
                await SubmitMIList();
                // The AccountsAndNewDashboard feature decides between the new and old accounts
                // screens; the same switch recurs in every Done command below except the approved
                // one.
                if (FeatureExtension.IsEnabled(Feature.AccountsAndNewDashboard))
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                else
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());
                ViewModel.IsLoading = false;
            }
            );
            
            // Restarts the Payit flow at the loading screen instead of leaving the journey.
            PayWithAnotherAccount = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                await PostMIActivityAsync("PaymentJourney", "PayitPaymentRejected", "PayWithAnotherAccountButton", "Click");
                // The loading screen is seeded from this result screen, which already holds the
                // wizard values copied in the constructor, so the new attempt starts with the same
                // payment details.
                await messenger.BroadcastAsync(OpenViewMessage.For<PayitLoadingViewModel>(vm =>vm.SetWizardValues(this)));
                ViewModel.IsLoading = false;
            }
            );
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await PayitRejectedContext();
        }
    }

    /// <summary>
    /// Shown when the payment was not processed; it offers only a way back to the accounts screen.
    /// </summary>
    public class PayitNotProcessedViewModel : PayitResultViewmodel
    {
        public ICommand DoneCommand { get; }

        public PayitNotProcessedViewModel(IMessengerHub messenger, ILanmerixApi api, PayitPaymentWizardViewModel ViewModel) : base(messenger, api)
        {
            SetWizardValues(ViewModel);
            DoneCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                await PostMIActivityAsync("PaymentJourney", "PayitPaymentNotProcessed", "DoneButton", "Click");

                if (FeatureExtension.IsEnabled(Feature.AccountsAndNewDashboard))
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                else
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());
                ViewModel.IsLoading = false;
            }
            );
        }
        /// <summary>
        /// Base initialization runs first, then the not-processed context step.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            await PayitNotProcessedContext();
        }
        public override string ImageUrl
        {
            get => "warningTriangle.png";
        }
    }

    /// <summary>
    /// Shown when the payment outcome cannot be determined; unlike the others, it has no context
    /// method and records its activities directly.
    /// </summary>
    public class PayitStatusUnknownViewModel : PayitResultViewmodel
    {
        public ICommand DoneCommand { get; }

        public PayitStatusUnknownViewModel(IMessengerHub messenger, ILanmerixApi api, PayitPaymentWizardViewModel ViewModel) : base(messenger, api)
        {
            SetWizardValues(ViewModel);
            DoneCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                AddtoMIList(new Activity { Category = "PaymentJourney", Screen = "PayitPaymentUnknown", Component = "DoneButton", Action = "Click" });
                await SubmitMIList();
                if (FeatureExtension.IsEnabled(Feature.AccountsAndNewDashboard))
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                else
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());
                ViewModel.IsLoading = false;
            }
            );
        }
        /// <summary>
        /// Queues two Show activities, one for the screen and one for the Done button, and sends
        /// them together in a single SubmitMIList call.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            AddtoMIList(new Activity { Category = "PaymentJourney", Screen = "PayitPaymentUnknown", Component = "Screen", Action = "Show" });
            AddtoMIList(new Activity { Category = "PaymentJourney", Screen = "PayitPaymentUnknown", Component = "DoneButton", Action = "Show" });
            await SubmitMIList();
        }
        public override string ImageUrl
        {
            get => "warningTriangle.png";
        }
    }

    /// <summary>
    /// Shown when the customer cancelled the journey; it can show a reminder of how much is still
    /// due and by when.
    /// </summary>
    public class PayitCustomerAbortedJourneyViewModel : PayitResultViewmodel
    {
        public ICommand DoneCommand { get; }
        public ICommand MakeAPaymentCommand { get; }
        /// <summary>
        /// Backing field for BackButtonEnabled; SetProperty is used so bound views are notified of
        /// changes.
        /// </summary>
        private bool backButtonEnabled;
        public ICommand BackCommand;
        public bool BackButtonEnabled
        {
            get => backButtonEnabled;
            set => SetProperty(ref backButtonEnabled, value);
        }


        /// <summary>
        /// Backing field for ShowCancelledPaymentMessage; PayitAbortJourneyInitialState sets it
        /// true only when the amount to show is above zero.
        /// </summary>
        private bool showcancelledpaymentmessage;
        
        // payment amount to show in the message to user
        private int paymentAmountToShow;

        /// <summary>
        /// Due date text, taken from CurrentPaymentDueDate via ToDateAndMonthString.
        /// </summary>
        private string pymntDueDate;

        /// <summary>
        /// Closing fragment of the cancelled-payment message, built from the due date text.
        /// </summary>
        private string cancelledPaymentScreenMsgEnding;

        public bool ShowCancelledPaymentMessage
        {
            get => showcancelledpaymentmessage;
            set => SetProperty(ref showcancelledpaymentmessage, value);
        }

        public int PaymentAmountToShow
        {
            get => paymentAmountToShow;
            set => SetProperty(ref paymentAmountToShow, value);
        }

        public string PymntDueDate
        {
            get => pymntDueDate;
            set => SetProperty(ref pymntDueDate, value);
        }

        public string CancelledPaymentScreenMsgEnding
        {
            get => cancelledPaymentScreenMsgEnding;
            set => SetProperty(ref cancelledPaymentScreenMsgEnding, value);
        }

        /// <summary>
        /// The order differs from the other screens: the message state is worked out first from
        /// inherited payment values, then the aborted context step runs, and base.Initialize runs
        /// last.
        /// </summary>
        public override async Task Initialize()
        {
            PayitAbortJourneyInitialState();
            await PayitAbortedJourneyContext();
            await base.Initialize();
        }

        public PayitCustomerAbortedJourneyViewModel(IMessengerHub messenger, ILanmerixApi api, PayitPaymentWizardViewModel ViewModel) : base(messenger, api)
        {
            SetWizardValues(ViewModel);
            DoneCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                await PostMIActivityAsync("PaymentJourney", "PayitPaymentCancelled", "DoneButton", "Click");
                if (FeatureExtension.IsEnabled(Feature.AccountsAndNewDashboard))
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                else
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());
                ViewModel.IsLoading = false;
            }
            );

            // The feature flag also picks the payment entry screen: MakeOneOffPaymentViewModel
            // when enabled, otherwise PaymentChoiceViewModel.
            MakeAPaymentCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                await PostMIActivityAsync("PaymentJourney", "PayitPaymentCancelled", "MakeAPaymentButton", "Click");
                if (FeatureExtension.IsEnabled(Feature.AccountsAndNewDashboard))
                    await messenger.BroadcastAsync(OpenViewMessage.For<MakeOneOffPaymentViewModel>());
                else
                    await messenger.BroadcastAsync(OpenViewMessage.For<PaymentChoiceViewModel>());
                ViewModel.IsLoading = false;
            }
            );
        }

        /// <summary>
        /// Example: with a direct debit, projected 50 and actual 30, the amount shown is 50 and the
        /// message is visible; if both are 0, the amount is 0 and the message is hidden. Without a
        /// direct debit and a minimum payment of 0, the message is also hidden.
        /// </summary>
        private void PayitAbortJourneyInitialState()
        {
            PymntDueDate = CurrentPaymentDueDate.ToDateAndMonthString();
            // For a due date text D this yields " by the D."; the leading space lets it follow the
            // preceding message text.
            CancelledPaymentScreenMsgEnding = " by the " + PymntDueDate + ".";

            if (HasDirectDebit)
            {
                // Calculate payment amount to display when Direct Debit is available, by choosing higher amount between ProjectedDDAmount & ActualDDAmount
                PaymentAmountToShow = Math.Max(ProjectedDDAmount, ActualDDAmount);
                // Visibility is tested on the chosen maximum, so a negative or zero result hides
                // the message.
                ShowCancelledPaymentMessage = PaymentAmountToShow > 0;
            }
            else
            {
                // When Direct Debit is not available, Use current minimum payment amount
                PaymentAmountToShow = CurrentMinimumPaymentAmount;
                // Here PaymentAmountToShow equals CurrentMinimumPaymentAmount, so this check
                // agrees with the direct-debit branch's test on the shown amount.
                ShowCancelledPaymentMessage = CurrentMinimumPaymentAmount > 0;
            }
        }

        /// <summary>
        /// Uses the same warning icon as the not-processed and status-unknown screens.
        /// </summary>
        public override string ImageUrl
        {
            get => "warningTriangle.png";
        }
    }
}
