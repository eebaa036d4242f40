/*
 * Final step of the payment wizard: it shows the amount, date and card, limits the date picker,
 * and submits the payment. PayCommand runs SubmitPayment, which sends a post-dated payment when
 * the chosen date is after today and a regular one otherwise. PaymentProcessing blocks a second
 * submission while one runs and drives CanContinue. A post-dated submission first deletes any
 * existing one, then opens a success or failure page depending on the API result.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model
{
    public class ConfirmPaymentViewModel : PaymentWizardViewModel
    {
        public ICommand DoneCommand { get; }

        public ICommand PayCommand { get; }

        /// <summary>
        /// Midnight of the local current date, so comparisons with PaymentDate ignore the time of
        /// day. The offset is the local one.
        /// </summary>
        private DateTimeOffset Today {
            get { return new DateTimeOffset(DateTime.Now.Date); }
        }

        public bool RegisteredCardHasExpired {
            // False when there is no card.
            get { return PaymentCard?.Expiry.HasExpired ?? false; }
        }

        public bool CanContinue {
            get { return !PaymentProcessing; }
        }

        /// <summary>
        /// Changing the card is only allowed for a payment dated today or earlier.
        /// SwitchCardCommand also resets the date to today.
        /// </summary>
        public bool CanChangeCard {
            get { return PaymentDate <= Today; }
        }

        public DateTimeOffset MinimumPaymentDate {
            get { return Today; }
        }

        /// <summary>
        /// Upper bound for the date picker: today plus 60 days, or the last day of the card's
        /// expiry month if that is earlier or equal. The day comes from DateTime.DaysInMonth, so an
        /// expiry month of 2 gives day 28 or 29 depending on the year. An invalid expiry falls back
        /// to the 60-day limit.
        /// </summary>
        public DateTimeOffset MaximumPaymentDate {
            get {
                var post60Days = Today + TimeSpan.FromDays(60);
                if (!PaymentCard.Expiry.IsValid) return post60Days;
                var cardExpiry = new DateTimeOffset(new DateTime(PaymentCard.Expiry.Year,
                    PaymentCard.Expiry.Month, DateTime.DaysInMonth(PaymentCard.Expiry.Year, PaymentCard.Expiry.Month)));
                return (DateTimeOffset.Compare(cardExpiry, post60Days) <= 0) ? cardExpiry : post60Days;
            }
        }

        public ConfirmPaymentViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
            // The whole submission runs inside the loading progress. SubmitPayment adds its own
            // re-entry guard.
            PayCommand = new LockingAsyncCommand(_ => TryRequestWithLoadingProgress(api, SubmitPayment));

            DoneCommand = new DelegateCommand(_ =>
            {
                // The feature flag picks which accounts page to return to.
                if (FeatureExtension.IsEnabled(Feature.RemoteConfigAccounts))
                    Messenger.Broadcast(OpenViewMessage.For<Mobile.UI.Model.Account.AccountsViewModel>());
                else
                    Messenger.Broadcast(OpenViewMessage.For<Mobile.UI.Model.Account.AccountsViewModelOld>());
            });

            // Switching card resets the date to today, opens the save-card page with the current
            // card state, amount and post-dated flag, then clears the current card's Id.
            SwitchCardCommand = new DelegateCommand(_ =>
            {
                PaymentDate = Today;

                Messenger.Broadcast(OpenViewMessage.For<ConfirmSaveCardViewModel>(vm =>
                {
                    vm.HasRegisteredCard = HasRegisteredCard;
                    vm.Amount = PaymentAmount;
                    vm.HasPdp = HasPdp;
                }));

                PaymentCard.Id = null;
            });

            // Forwards change notifications from PaymentDate, PaymentProcessing and PaymentCard to
            // the computed properties listed after each, so bound views refresh.
            this.ForwardChangeEvent(
                nameof(PaymentDate),
                nameof(CanContinue),
                nameof(SendPaymentTitle),
                nameof(CanChangeCard)
            );

            this.ForwardChangeEvent(
                nameof(PaymentProcessing),
                nameof(CanContinue)
            );

            this.ForwardChangeEvent(
                nameof(PaymentCard),
                nameof(RegisteredCardHasExpired)
            );
        }

        /// <summary>
        /// Returns early if a submission is already running. The finally block clears
        /// PaymentProcessing even when the request throws.
        /// </summary>
        private async Task SubmitPayment()
        {
            if (PaymentProcessing)
            {
                Logger.Warn("Ignoring attempt to submit payment: already processing");
                return;
            }

            try
            {
                PaymentProcessing = true;
                // If payment date is in the future then send the date to PDP otherwise just send regular payment
                if (PaymentDate > Today)
                    await SubmitPostDatedPayment();
                else
                    await SubmitRegularPayment();
            }
            finally
            {
                PaymentProcessing = false;
            }
        }

        /// <summary>
        /// Also used as the retry action on the failure page, so it sets and clears
        /// PaymentProcessing itself instead of relying on SubmitPayment.
        /// </summary>
        private async Task SubmitPostDatedPayment()
        {
            await TryRequestWithLoadingProgress(Api, async () =>
            {
                PaymentProcessing = true;
                try
                {
                    // The delete runs before the post so that an earlier post-dated payment for
                    // this product does not remain alongside the new one.
                    string productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);
                    //Delete payment first in case a previous one exists, otherwise post new PDP
                    await Api.DeletePaymentPostDated(productId);
                    var postPdpResult = await Api.PostPaymentPostDated(productId, new PaymentPostDated
                        { Amount = PaymentAmount, Date = PaymentDate });

                    await ShowPage(GetPdpOpenViewMessage(postPdpResult));
                }
                finally
                {
                    PaymentProcessing = false;
                }
            });
        }

        /// <summary>
        /// A true Response opens the success page with the date and amount. Anything else opens the
        /// failure page, whose retry calls SubmitPostDatedPayment directly.
        /// </summary>
        private OpenViewMessage GetPdpOpenViewMessage(IApiResult<bool> apiResult)
        {
            if (apiResult.Response)
            {
                return OpenViewMessage.For<PDPSuccessViewModel>(vm =>
                {
                    vm.PaymentDate = PaymentDate;
                    vm.PaymentAmount = PaymentAmount;
                });
            }
            else
            {
                return OpenViewMessage.For<PDPFailedViewModel>(vm =>
                {
                    vm.Retry = SubmitPostDatedPayment;
                });
            }
        }

        /// <summary>
        /// A date of today gives the send-payment label; any other date gives the set-up label.
        /// </summary>
        public string SendPaymentTitle {
            get { return IsToday ? Strings.MakeAPaymentSendPayment : Strings.MakeAPaymentSetUpPayment; }
        }

        private bool IsToday {
            get { return PaymentDate == Today; }
        }


        /// <summary>
        /// Builds a new command on each read.
        /// </summary>
        public ICommand ShowOnlySinglePdpAllowed {
            get { return new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<OnlySinglePDPAllowedViewModel>())); }
        }

        public override string AutoTrackedScreenName { get { return "PayLanmerixCardConfirmAndPay"; } }
    }
}
