/*
 * An ICommand that always executes, opening the add-card page in Add mode and then broadcasting a
 * UIAction tracking event if an id was supplied.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model.Commands
{
    public class RegisterPaymentCardCommand(IMessengerHub messenger, string? trackingId = null) : ICommand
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
            // The initialiser sets Mode to Add; the replace command opens the same view model with
            // Replace.
            messenger.Broadcast(OpenViewMessage.For<AddCardRequiresPaymentViewModel>(x => x.Mode = AddCardMode.Add));
            
            if (trackingId != null)
            {
                messenger.Broadcast(new TrackEventMessage("UIAction", trackingId));
            }
        }
    }
}
