/*
 * Full-page dialog telling the user that a card cannot be registered. Its close button pops the
 * current view, and the screen is tracked as RegisterCardCannotRegister.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class CannotRegisterCardViewModel : FullPageDialogViewModel
    {
        public ICommand CloseCommand { get; }

        public CannotRegisterCardViewModel(IMessengerHub messenger) : base(messenger)
        {
            CloseCommand = new DelegateCommand(_ =>
            {
                Messenger.Broadcast(new PopViewMessage());
            });

            PrimaryMessage = Strings.CannotRegisterCardPrimaryMessage;
            SecondaryMessage = Strings.CannotRegisterCardSecondaryMessage;
        }

        public override string AutoTrackedScreenName => "RegisterCardCannotRegister";
    }
}
