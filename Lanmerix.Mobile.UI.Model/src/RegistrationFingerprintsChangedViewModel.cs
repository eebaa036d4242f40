/*
 * Backs a full-page notice that the device's biometric enrolment changed, with a Done command that
 * pops the page. On Android the text comes from the Strings resources. On any other platform the
 * text is built around "Face ID" or "Touch ID", according to the reported biometric type, and the
 * stored wallet biometrics are removed inside the constructor. Merely creating this view model on
 * those platforms therefore has that side effect.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.Wallet;

namespace Lanmerix.Mobile.UI.Model
{
  public class RegistrationFingerprintsChangedViewModel : FullPageDialogViewModel
  {
    public RegistrationFingerprintsChangedViewModel(IMessengerHub messenger, IBiometricService biometricService, IPlatformService platformService, IWalletExtensionsService walletExtensionsService) : base(messenger)
    {
      this.DoneCommand = new DelegateCommand(_ =>
      {
        Messenger.Broadcast(new PopViewMessage());
      });

      if (platformService.CurrentPlatformType == PlatformType.Android)
      {
        this.PrimaryMessage = Strings.RegistrationFingerprintsChangedPrimaryMessage;
        this.SecondaryMessage = Strings.RegistrationFingerprintsChangedSecondaryMessage;
      }
      else
      {
        var type = biometricService.GetBiometricType() == BiometricType.FacialRecognition
          ? "Face ID"
          : "Touch ID";

        this.PrimaryMessage = $"{type} changed";
        this.SecondaryMessage = $"We have disabled {type} log in as a new {type} has been added to your device. Please enter your passcode to continue.";
        walletExtensionsService.RemoveBiometrics();
      }
    }

    public ICommand DoneCommand { get; }

    public override string AutoTrackedScreenName => "RegistrationFingerprintsChanged";
  }
}
