/*
 * Shows a full-page dialog worded for either adding or replacing a card, and loads the product
 * balance and post-dated payments on init. Its make-a-payment button sends the user to a different
 * payment screen depending on the balance and a feature flag.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// View model for displaying full page dialog when a payment is required or card is needing replacing
    /// </summary>
    public class AddCardRequiresPaymentViewModel : FullPageDialogViewModel
    {
        private ILanmerixApi api;
        private AddCardMode mode;
        private bool hasPdp;

        public AddCardMode Mode
        {
            get => mode;
            set
            {
                // The messages are only rewritten when SetEnumProperty returns true, so the mode
                // alone decides between the add and replace wording.
                if (SetEnumProperty(ref mode, value))
                {
                    PrimaryMessage = Mode == AddCardMode.Add ? Strings.PaymentAddingACardTitle : Strings.PaymentReplacingACardTitle;
                    SecondaryMessage = Mode == AddCardMode.Add ? Strings.PaymentAddingACardDescription : Strings.PaymentReplacingACardDescription;
                }
            }
        }

        public AddCardRequiresPaymentViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            GotoMakeAPaymentCommand = new DelegateCommand(_ =>
            {
                // Checks run in order and the first match wins: a balance of -5 opens the
                // in-credit screen, 0 the zero-balance screen and 1 the balance-too-low screen.
                // Any other value, such as 250, opens the payment choice screen when multiple
                // registered cards are enabled and the begin-payment screen otherwise, and both of
                // those force card registration.
                if (InCredit)
                {
                    messenger.Broadcast(OpenViewMessage.For<InCreditPaymentViewModel>());
                } 
                else if (HasNoBalance) 
                {
                    messenger.Broadcast(OpenViewMessage.For<ZeroBalancePaymentViewModel>());
                }
                else if (BalanceTooLow)
                {
                    messenger.Broadcast(OpenViewMessage.For<BalanceTooLowPaymentViewModel>());
                }
                else if (Feature.MultipleRegisteredCards.IsEnabled())
                {
                    Messenger.Broadcast(OpenViewMessage.For<PaymentChoiceViewModel>(x => { x.ForceRegisterCard = true; x.HasEditedRegisteredCard = true; }));
                }
                else
                {
                    Messenger.Broadcast(OpenViewMessage.For<BeginPaymentViewModel>(x => x.ForceRegisterCard = true));
                }
            });
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();
            await TryRequestWithLoadingProgress(api, async () =>
            {
                var productId = await api.GetSingleProductId();
                var productDetails = await api.GetProductDetails(productId).TryGetResult();
                Balance = productDetails.CurrentBalance;
                var pdp = await api.GetPaymentPostDated(productId).TryGetResult();
                // HasPdp is true only when the post-dated list is non-null and has at least one
                // entry.
                HasPdp = pdp != null && pdp.Count > 0;
            });
        }

        public bool HasPdp
        {
            get => hasPdp;
            set => SetProperty(ref hasPdp, value);
        }

        public ICommand GotoMakeAPaymentCommand { get; }

        public override string AutoTrackedScreenName => "AddCardRequiresPayment";

        /// <summary>
        /// Plain auto-property with no change notification; the three flags below are computed from
        /// it on each read.
        /// </summary>
        public int Balance { get; set; }

        public bool HasNoBalance => Balance == 0;

        public bool BalanceTooLow => Balance == 1;

        public bool InCredit => Balance < 0;
    }
}
