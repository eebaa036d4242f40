/*
 * Shows a summary of the promise and sends it to the API. InitAsync loads the product details and
 * uses them to write the payment method text and a second paragraph that compares the amount with
 * the recommended payment. SubmitPromiseToPay turns Back off while sending, posts the promise and
 * then opens the success page. Back is turned on again only when the post did not complete.
 */
namespace Lanmerix.Mobile.UI.Model.PromiseToPayV2
{
    using Common.Domain;
    using Common;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Common.Network;

    public class PromiseToPaySummaryViewModel : PromiseToPayViewModel
    {
        /// <summary>
        /// Set in InitAsync, and set again just before the promise is posted.
        /// </summary>
        private string productId;
        private const string PromiseToPaySummaryString = "SummaryPage";

        public PromiseToPaySummaryViewModel(IMessengerHub messenger, ILanmerixApi api)
            : base(messenger, api)
        {
            // Built once in the constructor, unlike the expression-bodied commands, which make a
            // new command on each read. The submission and its activity post run at the same time.
            this.SetupPromiseToPayCommand = new LockingAsyncCommand(_ =>
                Task.WhenAll(
                    this.SubmitPromiseToPay(),
                    this.PostMIActivityAsync(PromiseToPaySummaryString, "SetupPromiseToPay")
                ));
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();

            // Back starts enabled, and SubmitPromiseToPay is the only code that turns it off.
            this.BackButtonEnabled = true;

            await this.TryRequestWithLoadingProgress(this.Api, async () =>
            {
                this.productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);
                
                var productDetails = await Api.GetProductDetails(this.productId).TryGetResult();

                this.PaymentMethodDescription = this.GetPaymentMethodDescription(productDetails);
            });
        }

        /// <summary>
        /// Also sets SecondParagraph and ShowWarningFundText, so both are ready once InitAsync
        /// finishes.
        /// </summary>
        private string GetPaymentMethodDescription(ProductDetails details)
        {
            var formattedPromiseDate = PromiseDate.ToString("d MMMM yyyy");
            
            // An amount equal to the recommended payment counts as including it. With a
            // recommended payment of 40, an amount of 40 or 50 gets the first text and 39 gets the
            // second.
            this.SecondParagraph = this.PaymentAmount >= details.RecommendedPaymentAmount 
                ? "This payment will bring your account up to date and includes your upcoming payment."
                : "This payment will bring your account up to date but does not include your upcoming payment.";
            
            // Only the automatic card method shows the funds warning and names the card. For this
            // method, PaymentCard is assumed to be non-null.
            if (this.PromiseMethod == PtpPaymentMethod.RegisteredDebitCard)
            {
                this.ShowWarningFundText = true;
                var cardNumber = this.PaymentCard!.CardDigits;

                return
                    $"We will take this payment from the card ending {cardNumber} on the {formattedPromiseDate}.";
            }

            this.ShowWarningFundText = false;            
            return $"on the {formattedPromiseDate}. You will need to remember to make your payment on this date.";
        }

        private async Task SubmitPromiseToPay()
        {
            // Back is disabled before the request so the customer cannot leave the page while the
            // promise is being sent; it is enabled again only if the promise was not sent.
            this.BackButtonEnabled = false;
            // Becomes true only after PostPromiseToPay returns, so it stays false if the block
            // stops earlier.
            var promiseSent = false;

            await this.TryRequestWithLoadingProgress(this.Api, async () =>
            {
                var promiseToPay = new PromiseToPay
                {
                    PaymentDate = this.PromiseDate,
                    PaymentAmount = this.PaymentAmount,
                    PaymentMethod = this.PromiseMethod,
                    PostDatedPayment = this.PromiseMethod == PtpPaymentMethod.RegisteredDebitCard
                };

                // The id is fetched again here instead of reusing the one from InitAsync.
                this.productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);

                await Api.PostPromiseToPay(this.productId, promiseToPay);
                promiseSent = true;

                // Navigation happens inside the block after the post, so the success page opens
                // only once PostPromiseToPay has returned.
                await this.ShowPage<PromiseOutcomeSuccessViewModel>(x =>
                {
                    x.PromiseDate = this.PromiseDate;
                    x.PromiseMethod = this.PromiseMethod;
                    x.PaymentCard = this.PaymentCard;
                    x.CurrentPaymentDueDate = this.CurrentPaymentDueDate;
                });
            });

            if (!promiseSent)
            {
                this.BackButtonEnabled = true;
            }
        }

        public ICommand BackCommand => new AsyncCommand(async _ =>
        {
            // A tap while a promise is being sent, or after one has been sent, does nothing.
            if (this.BackButtonEnabled)
            {
                this.Messenger.Broadcast(new PopViewMessage());
                await this.PostMIActivityAsync("PaymentJourney", "BackButton");
            }
        });

        public string FundAvailableWarningText => "Please make sure you have funds available.";

        public ICommand SetupPromiseToPayCommand { get; }

        private bool showWarningFundText;

        public bool ShowWarningFundText
        {
            get => this.showWarningFundText;
            set => SetProperty(ref this.showWarningFundText, value);
        }

        private string paymentMethodDescription;

        public string PaymentMethodDescription
        {
            get => paymentMethodDescription;
            set => SetProperty(ref paymentMethodDescription, value);
        }

        private string secondParagraph;

        public string SecondParagraph
        {
            get => this.secondParagraph;
            set => SetProperty(ref this.secondParagraph, value);
        }

        private bool backButtonEnabled;

        public bool BackButtonEnabled
        {
            get => this.backButtonEnabled;
            set => this.SetProperty(ref this.backButtonEnabled, value);
        }
    }
}
