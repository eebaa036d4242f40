/*
 * Confirmation page with three routes: set up a direct debit (tracked, with CreditLimit handed
 * on), return to the payments summary, or open the contact page.
 */
using System.Windows.Input;

using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model {
    public class YourPaymentConfirmViewModel : PageViewModelBase {
        public YourPaymentConfirmViewModel(IMessengerHub messenger) : base(messenger)
        {
        }
        public int CreditLimit { get; set; }
        public ICommand SetupDDFRecurringPayment => new LockingAsyncCommand(_ => {
            Track("SetupDDFromRecurringPayment");
            // CreditLimit is read when the command runs, so it must be set before the user taps.
            return ShowPage<BeginDirectDebitViewModel>(x => x.CreditLimit = CreditLimit);
        });

        public ICommand Cancel => new LockingAsyncCommand(_ => ShowPage<PaymentsSummaryViewModel>());

        public ICommand ContactUs => new LockingAsyncCommand(_ => ShowPage<ContactUsViewModel>());

        private void Track(string id) => Messenger.Broadcast(new TrackEventMessage("UIAction", id));
    }
}
