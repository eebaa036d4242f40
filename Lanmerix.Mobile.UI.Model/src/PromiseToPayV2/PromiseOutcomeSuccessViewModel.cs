/*
 * Shows the confirmation page after a promise is sent and works out when the payment is expected
 * to be taken. That expected date is PromiseDate moved forward by three business days for card
 * methods, four for bank transfer and none for anything else. InitAsync loads whether the product
 * already has a CPA or a direct debit, and then sets the expected date. Together these decide
 * whether the page suggests a recurring payment or a calendar reminder. The credit figures it
 * loads are used only if the customer opens the recurring payment page.
 */
namespace Lanmerix.Mobile.UI.Model.PromiseToPayV2
{
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Common;
    using Common.Domain;
    using Common.Network;
    using Lanmerix.Mobile.UI.Model.Account;

    public class PromiseOutcomeSuccessViewModel : PromiseToPayViewModel
    {
        private const string _recurringPaymentText = "To avoid charges in the future, we recommend setting up a recurring payment.";
        private const string _reminderPaymentTakenText = "You can add a reminder to your calendar so you don't forget when this payment will be taken.\n\nYou'll need to make sure you have funds available.";
        private const string _reminderPaymentDueText = "You can add a reminder to your calendar so you don't forget when this payment is due.\n\nYou'll need to make sure your payment reaches us on time.";
        private const string promiseOutcomeSuccessString = "PromisedSuccessPage";
        
        private int _creditLimit;
        private int _currentBalance;
        private bool _hasCpa = false;
        private bool _hasDirectDebit = false;
        private readonly ICalendar _calendar;

        public PromiseOutcomeSuccessViewModel(IMessengerHub messenger, ILanmerixApi api, ICalendar calendar)
            : base(messenger, api)
        {
            _calendar = calendar;

            // ShowSetUpRecurringPayment and DescriptionText have no backing fields and are
            // computed from ExpectedPromiseTakenDate, so they are linked to its change events
            // here.
            this.ForwardChangeEvent(nameof(ExpectedPromiseTakenDate), nameof(ShowSetUpRecurringPayment), nameof(DescriptionText));
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();

            await this.TryRequestWithLoadingProgress(this.Api, async () =>
            {
                var productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);                
                var productDetails = await Api.GetProductDetails(productId).TryGetResult();
                // The CPA response counts as an existing arrangement only when its Cpa member is
                // non-null.
                var cpaH = await this.Api.GetCpa(productId).TryGetResult();

                _creditLimit = productDetails.CreditLimit;
                _currentBalance = productDetails.CurrentBalance;
                _hasCpa = cpaH.Cpa != null;
                _hasDirectDebit = productDetails.HasDirectDebit;
            });

            // The expected date uses only PromiseDate and PromiseMethod, which the previous page
            // set. It is set after the flags above are loaded, so the recurring payment check
            // below sees both.
            this.ExpectedPromiseTakenDate = CalculateExpectedPromiseTakenDate();
            
            if (this.ShowSetUpRecurringPayment)
            {
                await PostMIActivityAsync(promiseOutcomeSuccessString, "SetupRecurringPayment", "Show");
            }
        }

        public string DescriptionText
        {
            get
            {
                // The recurring payment suggestion takes priority. Otherwise the wording depends
                // on whether the payment is taken automatically from the card or the customer must
                // make it.
                if (this.ShowSetUpRecurringPayment)
                {
                    return _recurringPaymentText;
                }

                return this.IsPaymentAutomatic() ? _reminderPaymentTakenText : _reminderPaymentDueText;
            }
        }

        private DateTimeOffset _expectedPromiseTakenDate;
        public DateTimeOffset ExpectedPromiseTakenDate
        {
            get => _expectedPromiseTakenDate;
            set => SetProperty(ref _expectedPromiseTakenDate, value);
        }

        public bool AlreadyHasRecurringPayment => _hasCpa || _hasDirectDebit;

        /// <summary>
        /// Suggested only when there is no CPA and no direct debit, and only when the due date is
        /// more than five days after the expected date. For example, with an expected date on the
        /// 4th, the due date must fall after the 9th; a due date on the 9th itself does not
        /// qualify.
        /// </summary>
        public bool ShowSetUpRecurringPayment => !AlreadyHasRecurringPayment && CurrentPaymentDueDate > ExpectedPromiseTakenDate.AddDays(5);

        /// <summary>
        /// Passes the loaded figures and flags to the recurring payment page while the activity is
        /// posted at the same time.
        /// </summary>
        public ICommand SetupRecurringPaymentCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            this.ShowPage<RecurringPaymentViewModel>(x =>
            {
                x.CreditLimit = _creditLimit;
                x.CurrentBalance = _currentBalance;
                x.HasPaymentCard = this.PaymentCard != null;
                x.HasCpa = _hasCpa;
                x.HasDirectDebit = _hasDirectDebit;
            }),
            PostMIActivityAsync(promiseOutcomeSuccessString, "SetupRecurringPayment")
    ));

        /// <summary>
        /// The reminder is placed on PromiseDate, not on the later expected date.
        /// </summary>
        public ICommand AddCalendarEntryCommand => new AsyncCommand(_ => Task.WhenAll(
            this.PostMIActivityAsync(promiseOutcomeSuccessString, "AddACalendarReminder"),
            this._calendar.AddCalendarEntry(this.PromiseDate, "Lanmerix Bank: Promise to Pay", "Your Lanmerix Credit Card payment is due today.")
        ));

        public ICommand CloseCommand => new AsyncCommand(async _ =>
        {
            // The feature flag picks which accounts page to open. The activity is posted after the
            // broadcast.
            if (FeatureExtension.IsEnabled(Feature.GoToAccountsFromReminderClose))
            {
                this.Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
            }
            else
            {
                this.Messenger.Broadcast(OpenViewMessage.For<AccountsViewModelOld>());
            }
            
            await this.PostMIActivityAsync(promiseOutcomeSuccessString, "CloseButton");
        });

        private bool IsPaymentAutomatic()
        {
            return PromiseMethod == PtpPaymentMethod.RegisteredDebitCard;
        }

        private DateTimeOffset CalculateExpectedPromiseTakenDate()
        {
            var workDays = GetWorkDaysForPaymentMethod(this.PromiseMethod);
            
            return this.PromiseDate.AddBusinessDays(workDays);
        }

        /// <summary>
        /// Any other method gets zero days, so its expected date equals PromiseDate.
        /// </summary>
        private static int GetWorkDaysForPaymentMethod(PtpPaymentMethod promiseMethod)
        {
            if (promiseMethod is PtpPaymentMethod.RegisteredDebitCard or PtpPaymentMethod.DebitCard)
            {
                return 3;
            }
            
            if (promiseMethod == PtpPaymentMethod.BankTransfer)
            {
                return 4;
            }

            return 0;
        }
    }
}
