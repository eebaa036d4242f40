/*
 * Backs a money transfer offer page whose only action dials a fixed tel: URI through the platform
 * service.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class MoneyTransferOfferViewModel : PageViewModelBase
    {
        private readonly IPlatformService platformService;
        private readonly string CALL_LANMERIX_NUMBER = "tel:+441632960000";

        public MoneyTransferOfferViewModel(IMessengerHub messenger, IPlatformService platformService) : base(messenger)
        { 
            this.platformService = platformService;
		}

        public ICommand CallLanmerixCommand => new DelegateCommand(_ => platformService.OpenTelephoneNumber(CALL_LANMERIX_NUMBER));

        public override string AutoTrackedScreenName => "MoneyTransferOffer";
    }
}
