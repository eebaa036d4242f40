/*
 * Page whose only action closes it with a PopViewMessage, and which is tracked under the
 * PayLanmerixCardZeroBalance screen name.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model {
    public class ZeroBalancePaymentViewModel : PageViewModelBase {
        public ZeroBalancePaymentViewModel(IMessengerHub messenger) : base(messenger) { }
 
        public ICommand CloseCommand => new DelegateCommand(_ => Messenger.Broadcast(new PopViewMessage()));

         public override string AutoTrackedScreenName => "PayLanmerixCardZeroBalance";
    }
}
