using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// View model that is used to display a full screen when the user has account level lock-out
    /// When this is displayed, the user will not be able to navigate back.
    /// </summary>
    public class AccountLevelLockOutViewModel : FullPageDialogViewModel
    {
        private readonly IPlatformService platformService;

        public ICommand CallLanmerixCommand { get; }

        /// <summary>
        /// This screen posts no tracking activity. The button only opens the dialler with the
        /// call-centre number from the build constants.
        /// </summary>
        public AccountLevelLockOutViewModel(IMessengerHub messenger, IPlatformService platformService) : base(messenger)
        {
            this.platformService = platformService;
            PrimaryMessage = Strings.AccountLevelLockOutPrimaryMessage;
            SecondaryMessage = Strings.AccountLevelLockOutSecondaryMessage;

            CallLanmerixCommand = new DelegateCommand(_ =>
            {
                platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
            });
        }
    }
}
