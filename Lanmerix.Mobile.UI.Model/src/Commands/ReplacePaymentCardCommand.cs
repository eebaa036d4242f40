/*
 * An ICommand that always executes, opening the add-card page in Replace mode and then
 * broadcasting a UIAction tracking event if an id was supplied.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model.Commands
{
    public class ReplacePaymentCardCommand(IMessengerHub messenger, string? trackingId = null) : ICommand
    {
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
            // Uses the same view model as the register command, differing only in the Mode set by
            // the initialiser.
            messenger.Broadcast(OpenViewMessage.For<AddCardRequiresPaymentViewModel>(x => x.Mode = AddCardMode.Replace));

            if (trackingId != null)
            {
                messenger.Broadcast(new TrackEventMessage("UIAction", trackingId));
            }
        }
    }
}
