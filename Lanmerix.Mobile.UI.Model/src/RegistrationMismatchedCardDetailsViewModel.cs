/*
 * Full-page dialog telling the user that the entered card details did not match, using text from
 * the Strings resources; Done pops this page off the navigation stack.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
  public class RegistrationMismatchedCardDetailsViewModel : FullPageDialogViewModel
  {
    public RegistrationMismatchedCardDetailsViewModel(IMessengerHub messenger) : base(messenger)
    {
      this.DoneCommand = new DelegateCommand(_ =>
      {
        Messenger.Broadcast(new PopViewMessage());
      });
      this.PrimaryMessage = Strings.RegistrationMismatchedCardPrimaryMessage;
      this.SecondaryMessage = Strings.RegistrationMismatchedCardSecondaryMessage;
    }

    public ICommand DoneCommand { get; }

    public override string AutoTrackedScreenName => "RegistrationMismatchedCardDetails";
  }
}
