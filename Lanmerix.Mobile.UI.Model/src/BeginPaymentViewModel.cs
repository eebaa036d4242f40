using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Model
{
    public class BeginPaymentViewModel : PaymentWizardViewModel, IPaymentOptionsPageViewModel
    {
        private bool loaded;

        public PaymentOptionsViewModel PaymentOptions { get; protected set; }

        public BeginPaymentViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
		{
            // The amount is copied from the options only when they allow continuing. Otherwise the
            // tap does nothing.
            NextCommand = new DelegateCommand(_ =>
            {
                if (PaymentOptions.CanContinue)
                {
                    PaymentAmount = PaymentOptions.PaymentAmount;
                    GotoPayment();
                }
            });

            BackCommand = new DelegateCommand(x =>
            {
                messenger.Broadcast(new PopViewMessage());
            });

            // IsLoading starts true, so the page shows loading until the first load in
            // OnAppearingAsync.
            PaymentOptions = new PaymentOptionsViewModel(messenger);
            IsLoading = true;
        }

        private void GotoPayment()
        {
            // A card with no Id and no number means there is no saved or entered card, so the user
            // goes to save-card confirmation. A card without an Id but with a number goes on to
            // payment confirmation.
            if (PaymentCard?.Id == null)
            {
                if (string.IsNullOrWhiteSpace(PaymentCard?.Number))
                {
                    Messenger.Broadcast(OpenViewMessage.For<ConfirmSaveCardViewModel>(x =>
                    {
                        x.HasRegisteredCard = false;
                        x.Amount = PaymentAmount;
                        x.HasPdp = HasPdp;
                    }));
                    return;
                }
            }

            Messenger.Broadcast(OpenViewMessage.For<ConfirmPaymentViewModel>(x => x.SetWizardValues(this)));
        }

        public ICommand NextCommand { get; }

        public ICommand BackCommand { get; }


        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            // loaded is set only at the end of a successful load. Returning to the page then skips
            // reloading, while a failed load is retried on the next appearance.
            if (loaded)
                return;
            await TryRequestWithLoadingProgress(Api, async () =>
            {
                var productId = await Api.GetSingleProductId();
                // The three lookups run concurrently, and each one sets only its own properties.
                await Task.WhenAll(PopulateHasPdp(productId), PopulatePaymentCard(productId), PopulateProductData(productId));
                // Small delay to ensure events describing the page is fully populated and sent before we navigate away.
                // This is to ensure that the MI events registered on entry are closed before we navigate on.
                // There is a mechanism to ensure this could happen, but it relies on the platform-implementation
                // to provide a completed event to the PageViewModel that can be listened on.
                // BUT: This meant it was tricky to override the default behaviour so for simplicity an arbitrary delay is enough.
                await Task.Delay(300);

                loaded = true;
            });
        }

        private async Task PopulateHasPdp(string productId)
        {
            var pdp = await Api.GetPaymentPostDated(productId).TryGetResult();
            HasPdp = pdp != null && pdp.Count > 0;
        }

        private async Task PopulatePaymentCard(string productId)
        {
            var cards = await Api.GetPaymentCards(productId).TryGetResult();
            HasRegisteredCard = cards.Any();
            // With ForceRegisterCard set, or with no saved cards, an empty card is used so a new
            // one is entered. Otherwise the first saved card is used.
            if (ForceRegisterCard || !cards.Any())
            {
                PaymentCard = new PaymentCard();
                return;
            }

            PaymentCard = cards.FirstOrDefault().ToPaymentCard();
        }

        private async Task PopulateProductData(string productId)
        {
            var products = await Api.GetProductDetails(productId).TryGetResult();
            PaymentOptions.SetupProductData(products);
        }

        public override string AutoTrackedScreenName => "PayLanmerixCard";
    }
}
