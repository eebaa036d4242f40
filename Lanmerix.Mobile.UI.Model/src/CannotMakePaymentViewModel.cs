/*
 * Full-page dialog telling the user that a payment cannot be made. Its close button pops the
 * current view, and the screen is tracked as PayLanmerixCardCannotPay.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class CannotMakePaymentViewModel : FullPageDialogViewModel
    {
        public ICommand CloseCommand { get; }

        public CannotMakePaymentViewModel(IMessengerHub messenger) : base(messenger)
        {
            CloseCommand = new DelegateCommand(_ =>
            {
                Messenger.Broadcast(new PopViewMessage());
            });

            PrimaryMessage = Strings.CannotPayPrimaryMessage;
            SecondaryMessage = Strings.CannotPaySecondaryMessage;
        }

        public override string AutoTrackedScreenName => "PayLanmerixCardCannotPay";
    }
}
