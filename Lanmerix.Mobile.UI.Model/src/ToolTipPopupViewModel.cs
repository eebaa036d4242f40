/*
 * Backs a tooltip popup that offers two payment routes. Its title, description, icon, height and
 * action flag are bindable and raise change notifications through SetProperty. Both routes mark
 * the optional parent one-off payment model as loading and record a click under the PaymentJourney
 * category with a fixed screen name. They then broadcast a message that opens the payment decision
 * view, with IsPayByBankPayment set to true for bank and false for debit card. The popup clears
 * IsLoading once the base appearing logic has finished.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Model
{
    public class ToolTipPopupViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;
        private readonly IMessengerHub messenger;
        private string _title;
        private string _desc;
        private string _iconSource;
        private int _popUpHeight;
        private bool _hasAction;

        /// <summary>
        /// Optional; when it is null the commands skip setting its loading flag.
        /// </summary>
        public MakeOneOffPaymentViewModel Parent { get; set; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Desc
        {
            get => _desc;
            set => SetProperty(ref _desc, value);
        }

        public string IconSource
        {
            get => _iconSource;
            set => SetProperty(ref _iconSource, value);
        }

        public int PopUpHeight
        {
            get => _popUpHeight;
            set => SetProperty(ref _popUpHeight, value);
        }

        public bool HasAction
        {
            get => _hasAction;
            set => SetProperty(ref _hasAction, value);
        }

        public override string AutoTrackedScreenName => "ToolTipPopup";

        public ToolTipPopupViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            this.messenger = messenger;
            // Gives the popup a default height of 350 when none has been set.
            if (PopUpHeight == 0)
            {
                PopUpHeight = 350;
            }
        }

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            IsLoading = false;
        }

        public ICommand PayByBankCommand => new LockingAsyncCommand(async _ =>
        {
            if (Parent != null)
                Parent.IsLoading = true;

            // The bank route runs in sequence: the activity is awaited before the navigation
            // message, so a failing request prevents navigation.
            await PostMiActivity(component: "PayByBankCTA");
            await messenger.BroadcastAsync(OpenViewMessage.For<PaymentDecisionViewModel>(x => x.IsPayByBankPayment = true));
        });

        public ICommand PayByDebitCardCommand => new AsyncCommand(async (sender) =>
        {
            if (Parent != null)
                Parent.IsLoading = true;
    
            // The debit-card route sends the navigation message and the activity in parallel.
            await Task.WhenAll(
                messenger.BroadcastAsync(OpenViewMessage.For<PaymentDecisionViewModel>(x => x.IsPayByBankPayment = false)),
                PostMiActivity(component: "ContinueCTA")
            );
        });

        private async Task PostMiActivity(
            string component,
            string action = "Click",
            string description = ""
        )
        {
            // Calls the API directly, so a failed request propagates to the command that called
            // it.
            await api.PostMiActivity(
                new Activity
                {
                    Category = "PaymentJourney",
                    Screen = "PayitPromoPopUpScreen",
                    Component = component,
                    Action = action,
                    Description = description
                });
        }
    }
}
