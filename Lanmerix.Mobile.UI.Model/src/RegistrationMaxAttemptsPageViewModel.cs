/*
 * Full-page dialog shown after too many registration attempts, with its text taken from the
 * Strings resources. StartAgainCommand reopens the activation page with HistoryCleared set. It
 * then sends a tracking event, without awaiting it, that names the command and this screen.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
  public class RegistrationMaxAttemptsPageViewModel : FullPageDialogViewModel
  {
    public RegistrationMaxAttemptsPageViewModel(IMessengerHub messenger) : base(messenger)
    {
      this.PrimaryMessage = Strings.RegistrationMaxAttemptsPrimaryMessage;
      this.SecondaryMessage = Strings.RegistrationMaxAttemptsSecondaryMessage;
      this.StartAgainCommand = new DelegateCommand((x) =>
        {
          Messenger.Broadcast(OpenViewMessage.For<RegistrationActivateViewModel>(vm => vm.HistoryCleared = true));
          Messenger.BroadcastAsync(new TrackEventMessage("UIAction", nameof(this.StartAgainCommand), "RegistrationMaxLoginAttempts"));
        });
    }

    public ICommand StartAgainCommand { get; }

    public override string AutoTrackedScreenName => "RegistrationMaxLoginAttempts";
  }
}
