/*
 * Backs the screen where the user types a payment amount of their own choosing, inside a payment
 * wizard whose journey, amounts, limits and card come from the base class. Each change of the
 * entry text runs ContinueCheck. It validates the parsed amount, stores it in PaymentAmount and
 * sets CanContinue, and the CanContinue setter then refreshes the dependent display flags.
 * Continue routes by journey: pay-now opens a confirmation page with the wizard values copied
 * across, while pay-later opens either the upcoming-payment page or the payment-method page. For a
 * pay-later amount below the minimum, Continue is swapped for a call option.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Commands;
using Lanmerix.Mobile.UI.Model.PromiseToPayV2;

namespace Lanmerix.Mobile.UI.Model
{
    public class PaymentOtherInputViewModel : PayitPaymentWizardViewModel
    {
        /// <summary>
        /// Telephone URI handed unchanged to the platform service by CallLanmerixCommand.
        /// </summary>
        private static readonly string CALL_LANMERIX_NUMBER = "tel:+441632960000";

        private readonly IPlatformService platformService;

        public override string AutoTrackedScreenName => "PaymentOtherPage";

        public PaymentOtherInputViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService) : base(messenger, api)
        {
            this.platformService = platformService;
            BackButtonEnabled = true;
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();
            // The base initialisation runs first, then the input context loads inside TryRequest,
            // so CallLanmerixIsVisible is tested against the values that are loaded.
            await TryRequest(Api, async () => { await PayitPaymentOtherInputContext(); }, null, true);
            if (CallLanmerixIsVisible)
            {
                await PostMIActivityAsync("PaymentJourney", AutoTrackedScreenName, "CallLanmerix", "Show");
            }
        }

        /// <summary>
        /// Each read of this property builds a new command instance, as with the other
        /// expression-bodied commands here.
        /// </summary>
        public ICommand BackCommand => new AsyncCommand(async _ =>
        {
            await Api.PostMiActivity(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PaymentOtherPage",
                Component = "BackButton",
                Action = "Click"
            });
            // While loading, the command returns before popping, so the page stays put.
            if (IsLoading) return;

            await PostMIActivityAsync("PaymentJourney", AutoTrackedScreenName, "BackButton", "Click");
            Messenger.Broadcast(new PopViewMessage());
        });

        /// <summary>
        /// When the current amount is invalid this completes at once with a finished task and does
        /// nothing.
        /// </summary>
        public ICommand PayWithAnotherCard => new LockingAsyncCommand(_ => CanContinue ? PayWithNonRegisteredCard() : Task.FromResult(true));

        public ICommand ContinueCommand => new LockingAsyncCommand(async _ =>
        {
            if (PaymentJourney == PaymentJourney.PayNow)
            {
                await Api.PostMiActivity(new Activity
                {
                    Category = "PaymentJourney",
                    Screen = "PaymentOtherPage",
                    Component = "ContinueButton",
                    Action = "Click"
                });
                // On pay-now, the context is updated before the confirmation page is opened, and
                // that page receives this wizard's values through SetWizardValues.
                UpdateOtherInputContext();

                Messenger.Broadcast(OpenViewMessage.For<PaymentChoiceConfirmViewModel>(pc =>
                {
                    pc.SetWizardValues(this);
                }));
            }
            else
            {
                await PostMIActivityAsync("PaymentJourney", AutoTrackedScreenName, "ContinueButton", "Click");
                // Any shortfall against the recommended amount goes to the upcoming-payment page,
                // e.g. recommended 5000 and paid 3000 give AmountLeft 2000; an amount at or above
                // the recommended one goes straight to the payment-method page.
                if (PaymentAmount < RecommendedPaymentAmount)
                {
                    int amountLeft = RecommendedPaymentAmount - PaymentAmount;
                    await ShowPage<YourUpcomingPaymentViewModel>(yup =>
                    {
                        yup.AmountLeft = amountLeft;
                        yup.CurrentPaymentDueDate = PaymentDueDate;
                        yup.PromiseDate = PaymentDate;
                        yup.PaymentAmount = PaymentAmount;
                    });
                }
                else
                {
                    await ShowPage<PaymentMethodViewModel>(pm =>
                    {
                        pm.PromiseDate = PaymentDate;
                        pm.CurrentPaymentDueDate = PaymentDueDate;
                        pm.PaymentAmount = PaymentAmount;
                    });
                }
            }
        });

        public ICommand CallLanmerixCommand => new LockingAsyncCommand(async _ =>
        {
            await PostMIActivityAsync("PaymentJourney", AutoTrackedScreenName, "CallLanmerix", "Click");
            platformService.OpenTelephoneNumber(CALL_LANMERIX_NUMBER);
        });

        /// <summary>
        /// False whenever validation has reset PaymentAmount to 0, so an over-balance or sub-2p
        /// entry never shows the call option.
        /// </summary>
        public bool CallLanmerixIsVisible => PaymentJourney == PaymentJourney.PayLater && PaymentAmount != 0 && PaymentAmount < MinPayLaterAmount;

        public bool ContinueIsVisible => !CallLanmerixIsVisible;

        /// <summary>
        /// The checks run in a fixed order and the first failure wins, with amounts in pence as the
        /// 2p message shows. For example, with a balance of 10000, an entry parsing to 15000 fails
        /// the balance check and sets the amount to 0, and an entry of 1 fails the 2p check. Every
        /// branch sets the warning before CanContinue, so the CanContinue setter also refreshes
        /// ShowWarning.
        /// </summary>
        public void ContinueCheck()
        {
            if (PaymentEntryText.Length == 0)
            {
                PaymentLabelWarning = "";
                CanContinue = false;
            }
            if (PaymentEntryText.Length > 0)
            {
                int p = CurrencyFormatter.ConvertFromFormattedAmount(PaymentEntryText);
                if (p > CurrentBalance)
                {
                    PaymentLabelWarning = $"The maximum amount you can pay is your current balance.\nPlease reduce this amount.";
                    PaymentAmount = 0;
                    CanContinue = false;
                    return;
                }
                if (p < 2)
                {
                    PaymentLabelWarning = "The minimum you can pay is 2p.\nPlease increase this amount.";
                    PaymentAmount = 0;
                    CanContinue = false;
                    return;
                }
                // A pay-later amount below the minimum still stores the amount and allows
                // continuing, so CallLanmerixIsVisible, which reads PaymentAmount, can turn true
                // and hide Continue.
                if (PaymentJourney == PaymentJourney.PayLater && p < MinPayLaterAmount)
                {
                    PaymentLabelWarning = "This amount is too low.\nPlease increase the amount or call us. We'll always do what we can to help.";
                    PaymentAmount = p;
                    CanContinue = true;
                    return;
                }
                PaymentLabelWarning = "";
                // PaymentAmount is stored before CanContinue is set, so the notifications raised
                // by CanContinue see the new amount.
                PaymentAmount = p;
                CanContinue = true;
            }
        }

        public bool ShowWarning => !string.IsNullOrEmpty(PaymentLabelWarning);

        private bool canContinue;
        /// <summary>
        /// The setter raises change events for the flags derived from CanContinue or PaymentAmount,
        /// because those flags have no notifications of their own.
        /// </summary>
        public bool CanContinue
        {
            get => canContinue;
            set
            {
                canContinue = value;
                OnPropertyChanged(nameof(CanContinue));
                OnPropertyChanged(nameof(ShowRegisteredCard));
                OnPropertyChanged(nameof(ShowRegisteredCardText));
                OnPropertyChanged(nameof(ShowWarning));
                OnPropertyChanged(nameof(CallLanmerixIsVisible));
                OnPropertyChanged(nameof(ContinueIsVisible));
            }
        }

        private string paymentLabelWarning;
        public string PaymentLabelWarning
        {
            get => paymentLabelWarning;
            set
            {
                paymentLabelWarning = value;
                OnPropertyChanged(nameof(PaymentLabelWarning));
            }
        }

        private string paymentEntryText;
        public string PaymentEntryText
        {
            get => paymentEntryText;
            set
            {
                paymentEntryText = value;
                // Validation runs before the text's own change event, so the dependent flags are
                // already updated when the bound entry refreshes.
                ContinueCheck();
                OnPropertyChanged(nameof(PaymentEntryText));
            }
        }

        public bool ShowRegisteredCard => CanContinue && HasRegisteredCard && !ForceRegisterCard && PaymentJourney == PaymentJourney.PayNow;
        /// <summary>
        /// PaymentCard.Expiry is read only when the registered card is shown; otherwise the result
        /// is false.
        /// </summary>
        public bool ShowRegisteredCardText => ShowRegisteredCard ? !PaymentCard.Expiry.HasExpired : false;

        private bool backButtonEnabled;
        public bool BackButtonEnabled
        {
            get => backButtonEnabled;
            set => SetProperty(ref backButtonEnabled, value);
        }
    }
}
