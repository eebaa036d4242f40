using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.Commands;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    /// <summary>
    /// View-model for the CPA check card page
    /// </summary>
    public class CpaCheckCardViewModel : PageViewModelBase
    {
        /// <summary>
        /// Used to load the registered payment card for the single product.
        /// </summary>
        private readonly ILanmerixApi api;

        /// <summary>
        /// Returns/Sets the masked card number
        /// </summary>
        public string CardNumber { get; set; } = string.Empty;

        /// <summary>
        /// Returns/Sets the masked expiry date
        /// </summary>
        public ExpiryDate ExpiryDate { get; set; } = ExpiryDate.Empty;

        /// <summary>
        /// Creates an instance of <see cref="CpaCheckCardViewModel"/>
        /// </summary>
        public CpaCheckCardViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
        }

        /// <inheritdoc />
        public override async Task InitAsync()
        {
            await base.InitAsync();

            // The close button is disabled while loading, so the page cannot be left with a
            // request in flight.
            await TryRequestWithLoadingProgress(api, async () =>
            {
                // Cards are looked up for the single product ID only.
                string productId = await LanmerixApiSingleProduct.GetSingleProductId(api);
                var registeredCards = await api.GetPaymentCards(productId).TryGetResult();

                // With no registered card the masked defaults stay as they are: an empty number
                // and ExpiryDate.Empty.
                if (!registeredCards.Any())
                {
                    return;
                }

                // Only the first registered card is shown; any others are ignored.
                PaymentCard paymentCard = registeredCards.First().ToPaymentCard();
                CardNumber = paymentCard.Number;
                ExpiryDate = paymentCard.Expiry;

                // Both properties have plain setters, so one notification for all properties
                // updates the bindings.
                AllPropertiesChanged();

            }, disableCloseButton: true);
        }

        /// <summary>
        /// Continue button command
        /// </summary>
        public ICommand ContinueCommand => ShowPageCommand<CpaConfirmViewModel>();

        /// <summary>
        /// Replace card button command
        /// </summary>
        public ICommand ReplaceCardCommand => new ReplacePaymentCardCommand(Messenger, null);


        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CPACardConfirm";
    }
}
