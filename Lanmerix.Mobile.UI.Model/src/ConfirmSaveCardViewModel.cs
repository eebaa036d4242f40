/*
 * Confirmation page shown before entering card details, either to replace a registered card or to
 * add one. HasRegisteredCard chooses the title and messages and sets RegisterCard to its opposite.
 * NextCommand then opens the web card page with the amount and the RegisterCard choice.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class ConfirmSaveCardViewModel : PageViewModelBase, IFullPageDialogViewModel
    {
        /// <summary>
        /// Throws InvalidOperationException when Amount is 0. A new command is built on each read.
        /// </summary>
        public ICommand NextCommand {
            get {
                return new DelegateCommand(_ =>
                {
                    // Should NOT be able to get here with a zero amount
                    if (Amount == 0)
                        throw new InvalidOperationException("ConfirmSaveCardViewModel: Amount property must be non-zero");
                    ShowCardPage();
                });
            }
        }

        public ConfirmSaveCardViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger) { }

        private void ShowCardPage()
        {
            var paymentDetails = new PaymentDetails
            {
                Amount = this.Amount,
                RegisterCard = RegisterCard
            };

            Messenger.Broadcast(
                OpenViewMessage.For<WebEditCardViewModel>(x => { x.PaymentDetails = paymentDetails; })
            );
        }

        public string Title {
            get { return HasRegisteredCard ? Strings.ConfirmReplaceCardTitle : Strings.NoCardTitle; }
        }

        public string PrimaryMessage {
            get { return HasRegisteredCard ? Strings.ConfirmReplaceCardPrimaryMessage : Strings.NoCardPrimaryMessage; }
        }

        public string SecondaryMessage {
            get { return HasRegisteredCard ? Strings.ConfirmReplaceCardSecondaryMessage : Strings.NoCardSecondaryMessage; }
        }

        public string Yes { get { return Strings.Yes; } }

        public string No { get { return Strings.No; } }

        /// <summary>
        /// Defaults to true until HasRegisteredCard is set.
        /// </summary>
        private bool registerCard = true;

        /// <summary>
        /// Notifies the dependent text properties and ShowPdpWarning along with itself.
        /// </summary>
        public bool RegisterCard {
            get { return registerCard; }
            set { SetProperty(ref registerCard, value, nameof(RegisterCard), nameof(HasRegisteredCard), nameof(Title), nameof(PrimaryMessage), nameof(SecondaryMessage),
                nameof(ShowPdpWarning)); }
        }

        private bool hasPdp;

        public bool HasPdp {
            get { return hasPdp; }
            set { SetProperty(ref hasPdp, value, nameof(HasPdp), nameof(ShowPdpWarning)); }
        }

        /// <summary>
        /// Warns only when a post-dated payment exists and the card is to be registered.
        /// </summary>
        public bool ShowPdpWarning { get { return HasPdp && RegisterCard; } }

        /// <summary>
        /// Plain auto-property without change notification. ConfirmPaymentViewModel sets it as the
        /// page opens.
        /// </summary>
        public int Amount { get; set; }

        private bool hasRegisteredCard;

        /// <summary>
        /// Sets RegisterCard to !value, so when a card is already registered the default is not to
        /// register the new one. Example: true gives RegisterCard false and ShowPdpWarning false.
        /// </summary>
        public bool HasRegisteredCard {
            get { return hasRegisteredCard; }
            set
            {
                SetProperty(ref hasRegisteredCard, value);
                RegisterCard = !value;
            }
        }

        public override string AutoTrackedScreenName { get { return "AddCard"; } }
    }
}
