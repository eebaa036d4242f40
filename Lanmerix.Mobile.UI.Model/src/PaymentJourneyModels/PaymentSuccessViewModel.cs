/*
 * Drives the screen shown after a payment succeeds, either by card or by pay-by-bank as set in
 * IsPayByBankPayment. InitAsync loads the single product's details, decides whether to suggest a
 * direct debit, and records a show event; OnAppearingAsync then clears the loading flag that
 * InitAsync raised. The commands record a click event and then either open direct debit setup,
 * carrying the credit limit from the stored details, or go back to the transactions list.
 * IsPayByBankPayment must be set before InitAsync runs, because it picks the event names and the
 * direct debit decision.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.PayIt;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.Transactions.Improved;

namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels
{
    public class PaymentSuccessViewModel : PageViewModelBase
    {
        public bool IsPayByBankPayment { get; set; }
        public PaymentSuccessViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger) 
        {
            this.messenger = messenger;
            this.api = api;
            // Built once in the constructor; loading stays on while the click event is posted and
            // the transactions view opens, then goes off.
            CloseCommand = new LockingAsyncCommand(async _ =>
            {
                IsLoading = true;
                await PostMiAsync(IsPayByBankPayment ? "PayitPaymentSuccessContinueCTA" : "CardPaymentSuccessContinueCTA");
                await messenger.BroadcastAsync(OpenViewMessage.For<TransactionsViewModel>(x =>
                {
                    // The transactions view is told the payment was by debit card whenever it was
                    // not pay-by-bank.
                    x.isDebitCardPayment = !IsPayByBankPayment;
                }));
                IsLoading = false;
            });
        }

        private readonly IMessengerHub messenger;
        private readonly ILanmerixApi api;

        private bool _showDDRecomandation;

        public bool ShowDDRecomandation
        {
            get => _showDDRecomandation; 
            set => SetProperty(ref _showDDRecomandation, value);
        }

        private int paymentAmount;

        public int PaymentAmount
        {
            get => paymentAmount; set => SetProperty(ref paymentAmount, value);
        }

        public override async Task InitAsync()
        {
            IsLoading = true;
            await base.InitAsync();            
            string productId = await api.GetSingleProductId();

            details = await api.GetProductDetails(productId).TryGetResult();

            // The suggestion shows only after a pay-by-bank payment on a product without a direct
            // debit; a lookup that returns no details leaves the suggestion hidden.
            ShowDDRecomandation = IsPayByBankPayment && details != null && !details.HasDirectDebit;

            await PostMiAsync(IsPayByBankPayment? "PayItPaymentSuccess" : "CardPaymentSuccess","Show");
        }


        public ICommand SetUpDirectDebitCommand
        {
            get
            {
                return new LockingAsyncCommand(async _ =>
                {
                    IsLoading = true;
                    // CreditLimit comes from the details stored by InitAsync, so this command
                    // depends on InitAsync having run first.
                    await ShowPage<BeginDirectDebitViewModel>(x => x.CreditLimit = details.CreditLimit);
                    IsLoading = false;
                });
            }
        }

        ProductDetails details;
        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();

            

            // Lowers the loading flag raised at the start of InitAsync.
            IsLoading = false;
        }

        public ICommand CloseCommand { get; }
        

        /// <summary>
        /// Unlike CloseCommand, this builds a new command on every read, queues the transactions
        /// view through ForQueue, and leaves the loading flag alone.
        /// </summary>
        public ICommand CloseCommandOld
        {
            get
            {
                return new LockingAsyncCommand(async _ =>
                {
                    await PostMiAsync(IsPayByBankPayment ? "PayitPaymentSuccessContinueCTA" : "CardPaymentSuccessContinueCTA");
                    await messenger.BroadcastAsync(OpenViewMessage.ForQueue<TransactionsViewModel>(x => {
                        x.isDebitCardPayment = !IsPayByBankPayment;

                    }));
                });
                
            }
        }

        /// <summary>
        /// The screen name switches on IsPayByBankPayment, and action defaults to Click for the
        /// command callers.
        /// </summary>
        private Task PostMiAsync(string component, string action = "Click") =>
            PostMIActivityAsync(api, IsPayByBankPayment ? "PayItPaymentSuccessScreen" : "CardPaymentSuccessScreen", component, action, "", "PaymentJourney");

    }
}
