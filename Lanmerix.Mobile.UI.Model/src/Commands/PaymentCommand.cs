/*
 * An ICommand that routes a payment tap by the current amount, read from a delegate on each check.
 * Negative, zero and one each open their own screen, and larger amounts open the choice or begin
 * screen according to a feature flag. A tracking event follows when an id was given.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model.Commands;

public class PaymentCommand(IMessengerHub messenger, Func<int> amount, string? trackingId = null) : ICommand
{
    /// <summary>
    /// CanExecute is fixed to true, so handlers are dropped and the event never fires.
    /// </summary>
    public event EventHandler? CanExecuteChanged
    {
        add { }
        remove { }
    }

    public bool CanExecute(object? parameter)
    {
        return true;
    }

    public void Execute(object? parameter)
    {
        // Checks run in this order and call amount() afresh each time, up to three calls; for
        // example -5 gives InCredit, 0 zero balance, 1 too low and 2 falls through to the flag.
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
        else if(Feature.NwoPrePost.IsEnabled())
        {
            messenger.Broadcast(OpenViewMessage.For<PaymentChoiceViewModel>());
        }
        else
        {
            messenger.Broadcast(OpenViewMessage.For<BeginPaymentViewModel>());
        }

        // Tracking is broadcast after navigation and only when an id was passed to the
        // constructor.
        if (trackingId != null)
        {
            messenger.Broadcast(new TrackEventMessage("UIAction", trackingId));
        }
    }    

    public bool HasNoBalance => amount() == 0;

    public bool BalanceTooLow => amount() == 1;

    public bool InCredit => amount() < 0;
}
