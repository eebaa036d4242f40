/*
 * Page showing one registered payment card, with a replace button backed by a
 * ReplacePaymentCardCommand built from the messenger.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.Commands;

namespace Lanmerix.Mobile.UI.Model
{
    public class CardViewViewModel : PageViewModelBase
    {
        private PaymentCard card;
        public CardViewViewModel(IMessengerHub messenger) : base(messenger)
        {
            ReplaceCommand = new ReplacePaymentCardCommand(messenger);
        }

        public PaymentCard Card
        {
            get => card;
            set => SetProperty(ref card, value);
        }
        public ICommand ReplaceCommand { get; }

        public void SetPaymentCard(PaymentCard card)
        {
            // A null card becomes an empty PaymentCard, so bindings set through this method never
            // see null.
            Card = card ?? new PaymentCard();
        }

        public override string AutoTrackedScreenName => "ViewRegisteredCard";
    }
}
