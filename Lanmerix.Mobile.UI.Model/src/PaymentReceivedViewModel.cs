/*
 * Backs a full-page dialog confirming a received payment. It starts with fixed title and
 * description strings. Setting a payment amount replaces the title with the amount formatted in
 * pounds sterling. Showing the page and pressing Done each post an activity record, and Done also
 * opens the transactions view.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Transactions.Improved;

namespace Lanmerix.Mobile.UI.Model
{
    public class PaymentReceivedViewModel : FullPageDialogViewModel
    {
        protected ILanmerixApi api { get; set; }
        public PaymentReceivedViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            PrimaryMessage = Strings.PaymentReceivedTitle;
            SecondaryMessage = Strings.PaymentReceivedDescription;
            // Done starts the activity post and the navigation broadcast together, and completes
            // only when both have finished.
            DoneCommand = new LockingAsyncCommand(async _ => await Task.WhenAll
            (
                api.PostMiActivity(new Activity {Category = "PaymentJourney", Screen = "PaymentReceived", Component = "DoneButton", Action = "Click"}),
                messenger.BroadcastAsync(OpenViewMessage.For<TransactionsViewModel>())
            ));
        }

        public override async Task OnAppearingAsync()
        {
            // The show activity is posted before the base appearing logic runs.
            await api.PostMiActivity(new Activity {Category = "PaymentJourney", Screen = "PaymentReceived", Component = "Screen", Action = "Show"});
            await base.OnAppearingAsync();
        }

        private int paymentAmount;
        public int PaymentAmount
        {
            get => paymentAmount;
            set
            {
                // The title is rebuilt only when SetProperty reports a change, so setting the
                // amount it already holds leaves the current title untouched.
                if (SetProperty(ref paymentAmount, value))
                {
                    PrimaryMessage = string.Format(Strings.PaymentReceivedAmount, CurrencyFormatter.FormatAmount(value, Currency.GBP));
                }
            }
        }

        public ICommand DoneCommand { get; }

        public override string AutoTrackedScreenName => "PayLanmerixCardReceived";
    }
}
