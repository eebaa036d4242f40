using Lanmerix.Mobile.Common;
using System.Windows.Input;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.Transactions.Improved;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Model
{
    public class PaymentDeclinedViewModel : FullPageDialogViewModel
    {
        public PaymentDeclinedViewModel(IMessengerHub messenger) : base(messenger)
        {
            this.PrimaryMessage = Strings.PaymentDeclinedDescription;
            // Closing leaves the declined screen and returns to the transactions view.
            this.CloseCommand = new DelegateCommand(obj =>
            {
                messenger.BroadcastAsync(OpenViewMessage.For<TransactionsViewModel>());
            });
            // Retrying reopens the payment entry screen, and the TopUpInitiatePayment feature
            // decides which one.
            this.TryAgainCommand = new DelegateCommand(obj =>
            {
                if(FeatureExtension.IsEnabled(Feature.TopUpInitiatePayment))
                    messenger.BroadcastAsync(OpenViewMessage.For<MakeOneOffPaymentViewModel>());
                else
                    messenger.BroadcastAsync(OpenViewMessage.For<PaymentChoiceViewModel>());
            });
        }

        private int paymentAmount;
        public int PaymentAmount
        {
            get => paymentAmount;
            set
            {
                // The amount is formatted as GBP before the equality check, so it is formatted
                // even when the value has not changed.
                var paymentAmountAsString = CurrencyFormatter.FormatAmount(value, Currency.GBP);
                // The message is rewritten only when the amount actually changes, so setting the
                // same amount again keeps the current text.
                if (this.SetProperty(ref this.paymentAmount, value))
                {
                    this.PrimaryMessage = String.Format(Strings.PaymentDeclinedAmount, paymentAmountAsString);
                }
            }
        }

        public ICommand CloseCommand { get; }
        public ICommand TryAgainCommand { get; set; }
       
        public bool RegisterCard { get; set; }

        public override string AutoTrackedScreenName => "PayLanmerixCardDeclined";
    }
}
