/*
 * Full-page error for a blocked device. The constructor fills the primary and secondary messages
 * from Strings, and CallLanmerixCommand opens the call centre number.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class DeviceBlacklistedErrorViewModel : FullPageDialogViewModel
    {
        private IPlatformService platformService;
        public DeviceBlacklistedErrorViewModel(IMessengerHub messenger, IPlatformService platformService) : base(messenger)
        {
            this.platformService = platformService;
            PrimaryMessage = Strings.BlacklistAlertPrimaryMessage;
            SecondaryMessage = Strings.BlacklistAlertSecondaryMessage;

            // The lambda uses the constructor parameter rather than the field.
            CallLanmerixCommand = new DelegateCommand(_ => platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber));
        }

        public ICommand CallLanmerixCommand { get; }
    }
}
