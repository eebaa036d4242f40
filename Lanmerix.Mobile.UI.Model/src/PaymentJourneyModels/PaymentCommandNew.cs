/*
 * An ICommand that sends the user to the payment screen matching an amount read through the
 * supplied delegate, then optionally records a tracking event. CanExecute always returns true and
 * the CanExecuteChanged accessors store no handlers, so a bound control is never told to change
 * its enabled state.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels
{
    public class PaymentCommandNew : ICommand
    {
        private readonly Func<int> amount;
        private readonly IMessengerHub messenger;
        private readonly string trackingId;

        /// <summary>
        /// amount is a delegate, so the value is read fresh on every Execute rather than captured
        /// here; a null trackingId means no tracking event is sent.
        /// </summary>
        public PaymentCommandNew(IMessengerHub messenger, Func<int> amount, string trackingId = null)
        {
            this.messenger = messenger;
            this.amount = amount;
            this.trackingId = trackingId;
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // The checks run in this order: negative, exactly 0, exactly 1, and after those the
            // feature flags. For example, -500 opens InCreditPaymentViewModel. An amount of 2500
            // opens MakeOneOffPaymentViewModel with both flags on, PaymentChoiceViewModel with
            // only WarnPaymentsExceptions on, and BeginPaymentViewModel with
            // WarnPaymentsExceptions off.
            if (InCredit)
            {
                messenger.Broadcast(OpenViewMessage.For<InCreditPaymentViewModel>());
            }
            else if (HasNoBalance)
            {
                messenger.Broadcast(OpenViewMessage.For<ZeroBalancePaymentViewModel>());
            }
            else if (BalanceTooLow)
            {
                messenger.Broadcast(OpenViewMessage.For<BalanceTooLowPaymentViewModel>());
            }
            else if (Feature.WarnPaymentsExceptions.IsEnabled())
            {
                if (Feature.MinPaymentPlusFAV.IsEnabled())
                {
                    messenger.Broadcast(OpenViewMessage.For<MakeOneOffPaymentViewModel>());
                }
                else
                {
                    messenger.Broadcast(OpenViewMessage.For<PaymentChoiceViewModel>());
                }
            }
            else
            {
                messenger.Broadcast(OpenViewMessage.For<BeginPaymentViewModel>());
            }

            // Tracking is broadcast after the navigation message, whichever branch ran.
            if (trackingId != null)
            {
                messenger.Broadcast(new TrackEventMessage("UIAction", trackingId));
            }
        }

        /// <summary>
        /// Each of these properties invokes the delegate again, so a single Execute can call it up
        /// to three times.
        /// </summary>
        public bool HasNoBalance => amount.Invoke() == 0;

        public bool BalanceTooLow => amount.Invoke() == 1;

        public bool InCredit => amount.Invoke() < 0;
    }
}
