/*
 * Page shown when the balance is too low to pay, with one button that opens the call centre number
 * from the build constants.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
		public class BalanceTooLowPaymentViewModel : PageViewModelBase
		{
        private readonly IPlatformService platformService;

        public BalanceTooLowPaymentViewModel(IMessengerHub messenger, IPlatformService platformService) : base(messenger)
        {
            this.platformService = platformService;
		}

        public ICommand CallLanmerixCommand
        {
            get
            {
                // Each read of CallLanmerixCommand returns a new command instance.
                return new DelegateCommand(_ =>
                {
                    platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
                });
            }
        }

        public override string AutoTrackedScreenName => "PayLanmerixCardBalanceTooLow";
    }
}
