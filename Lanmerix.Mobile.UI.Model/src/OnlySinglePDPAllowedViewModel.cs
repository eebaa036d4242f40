/*
 * Prompt shown during card payment. Its title and both message texts are read straight from
 * Strings. Proceeding pops this view, and declining opens the accounts screen.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model
{
    public class OnlySinglePDPAllowedViewModel : PageViewModelBase
    {
        /// <summary>
        /// Both commands are get-only and created once in the constructor, so bindings always
        /// receive the same instances.
        /// </summary>
        public ICommand ProceedCommand { get; }
        public ICommand NoCommand { get; }
        public string PrimaryMessage => Strings.PaymentSinglePDPAllowedTitle;
        public string SecondaryMessage => Strings.PaymentSinglePDPAllowedMessage;
        public string Title => Strings.PaymentPDPTitle;

        public OnlySinglePDPAllowedViewModel(IMessengerHub messenger) : base(messenger)
        {
            // Proceeding only broadcasts a pop of the current view and changes no payment state
            // here.
            ProceedCommand = new DelegateCommand((_) =>
            {
                messenger.Broadcast(new PopViewMessage());
            });

            NoCommand = new DelegateCommand((_) =>
            {
                // If user don't want to proceed payment with different card then load accounts screen.
                if (Feature.PaymentJourneyNew.IsEnabled())
                    Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
                else
                    Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
            });
        }
        public override string AutoTrackedScreenName => "PayLanmerixCardOnleSinglePDPAllowed";
    }

}
