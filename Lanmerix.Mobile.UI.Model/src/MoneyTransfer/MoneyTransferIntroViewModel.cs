/*
 * Decides what the money-transfer intro screen offers the customer. InitAsync loads the single
 * product's details, and CalculateState turns them into one state object. That state's button
 * text, warning and visibility settings are then copied into bindable properties. The state is
 * kept in a field that OnAppearingAsync and NextCommand read later. It controls whether analytics
 * activities are posted and where Next goes: transfer setup, a payment page or contact. If loading
 * fails before the state is calculated, the field stays null, so neither handler does anything
 * beyond its base behaviour.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class MoneyTransferIntroViewModel : MoneyTransferViewModel
{
    /// <summary>
    /// The ratio of balance, minus loan balance, to credit limit above which headroom counts as
    /// insufficient.
    /// </summary>
    private const double UtilisationPercentage = 0.9;
    /// <summary>
    /// The minimum amount that must stay withdrawable after a tenth of the credit limit is held
    /// back.
    /// </summary>
    private const int MaxAmountLimit = 5000;
    private readonly IPlatformService platformService;
    private MoneyTransferIntroState state;

    public override string AutoTrackedScreenName => "MoneyTransferIntro";

    protected ILanmerixApi api { get; set; }

    public MoneyTransferIntroViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService) : base(messenger, api)
    {
        this.platformService = platformService;

        CallLanmerixCommand = ShowPageCommand<ContactUsViewModel>();
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();

        await TryRequestWithLoadingProgress(Api, async () =>
        {
            var singleAcctId = await LanmerixApiSingleProduct.GetSingleProductId(Api);
            var productDetails = await Api.GetProductDetails(singleAcctId)
                .TryGetResult();

            this.state = this.CalculateState(productDetails);

            // Each setter raises its own change notification through SetProperty, so no separate
            // OnPropertyChanged call follows.
            this.ButtonText = this.state.ButonText;
            this.WarningText = this.state.WarningText;
            this.WarningTextIsVisible = this.state.WarningTextIsVisible;
            this.OpeningHoursIsVisible = state.OpeningHoursIsVisible;
            this.CallLanmerixIsVisible = state.CallLanmerixIsVisible;
        });
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        if(state != null && state.ShouldPostMi)
        {
            await this.PostMIActivityAsync(this.state.MiComponentName, "Show");
        }
    }

    /// <summary>
    /// The checks run in a fixed priority order and the first match wins: pending balance transfer,
    /// eligibility, block codes, in credit, overlimit, missed payment, then headroom. Reordering
    /// them changes which screen a customer with several conditions sees.
    /// </summary>
    private MoneyTransferIntroState CalculateState(ProductDetails details)
    {
        if(HasPendingBalanceTransfer)
        {
            return new HasBalanceTransferState();
        }

        if(IsEligible)
        {
            return new EligibleState();
        }

        if(!string.IsNullOrEmpty(BlockCode01) || !string.IsNullOrEmpty(BlockCode02))
        {
            return new HasBlockState();
        }

        if(details.CurrentBalance < 0)
        {
            return new InCreditState();
        }

        if(details.OverlimitAmount > 0)
        {
            return new OverlimitState();
        }

        if(details.Status == SummaryState.MissedPayment)
        {
            return new ArrearsState();
        }

        // The loan balance is left out of utilisation. A credit limit of zero or less gives 0,
        // which avoids dividing by zero. Example: balance 4,000, loan 500 and limit 5,000 give
        // 3,500 / 5,000 = 0.7.
        var utilisationAmount = details.CreditLimit > 0 ? (double)(details.CurrentBalance - details.LoanBalance) / details.CreditLimit : 0;
        // A tenth of the credit limit, rounded down, is held back from available credit. Example:
        // limit 12,000 and available 6,500 leave 6,500 - 1,200 = 5,300, which clears the 5,000
        // minimum.
        var availableToWithdraw = details.AvailableCredit - System.Math.Floor(details.CreditLimit * 0.1);

        // Either condition alone is enough. Utilisation of 0.91 fails even with ample headroom,
        // and 4,999 available fails at any utilisation.
        if(utilisationAmount > MoneyTransferIntroViewModel.UtilisationPercentage || availableToWithdraw < MoneyTransferIntroViewModel.MaxAmountLimit)
        {
            return new InsufficientHeadroomState();
        }

        return new HasMoneyTransferState();
    }

    /// <summary>
    /// async void lambda: an exception thrown after the first await is not returned to the caller.
    /// If InitAsync failed, state is null and the command does nothing.
    /// </summary>
    public ICommand NextCommand => new DelegateCommand(async _ =>
    {
        if(this.state == null)
        {
            return;
        }

        // The post is awaited before navigating, so if it throws, no tracking event or navigation
        // follows.
        if(this.state.ShouldPostMi)
        {
            await this.PostMIActivityAsync(this.state.MiComponentName, "Click");
        }

        // A state without a tracking id sends no UI-action event.
        var trackingId = TaggingHelper.GetTrackingId(this.state);
        if(trackingId != null)
        {
            Messenger.Broadcast(new TrackEventMessage("UIAction", trackingId));
        }

        // An action with no case here ends the command without navigating.
        switch(this.state.Action)
        {
            case MoneyTransferIntroState.NextAction.Proceed:
                // The setup page is initialised with this instance through SetupModel.
                Messenger.Broadcast(OpenViewMessage.For<SetupYourMoneyTransferInfoViewModel>(x =>
                {
                    x.SetupModel(this);
                }));
                break;
            case MoneyTransferIntroState.NextAction.MakePayment:
                if (Feature.UpdatedDashboard.IsEnabled())
                {
                    Messenger.Broadcast(OpenViewMessage.For<MakeOneOffPaymentViewModel>());
                }
                else
                {
                    Messenger.Broadcast(OpenViewMessage.For<PaymentChoiceViewModel>());
                }
                break;
            case MoneyTransferIntroState.NextAction.CallUs:
                Messenger.Broadcast(OpenViewMessage.For<ContactUsViewModel>());
                break;
        }
    });

    /// <summary>
    /// Every activity from this page uses the same category and screen; only the component and
    /// action vary.
    /// </summary>
    protected async Task PostMIActivityAsync(string component, string action)
    {
        await Api.PostMiActivity(
            new Activity
            {
                Category = "PaymentJourney",
                Screen = "MoneyTransferIntro",
                Component = component,
                Action = action,
            });
    }

    /// <summary>
    /// These backing fields are assigned only from the calculated state in InitAsync.
    /// </summary>
    private string warningText;
    public string WarningText
    {
        get => this.warningText;
        set => SetProperty(ref this.warningText, value);
    }

    private bool warningTextIsVisible;
    public bool WarningTextIsVisible
    {
        get => this.warningTextIsVisible;
        set => SetProperty(ref this.warningTextIsVisible, value);
    }

    private string buttonText;
    public string ButtonText
    {
        get => this.buttonText;
        set => SetProperty(ref this.buttonText, value);
    }

    /// <summary>
    /// Assigned once in the constructor to open the contact page.
    /// </summary>
    public ICommand CallLanmerixCommand { get; }

    private bool callLanmerixIsVisible;
    public bool CallLanmerixIsVisible
    {
        get => this.callLanmerixIsVisible;
        set => SetProperty(ref this.callLanmerixIsVisible, value);
    }

    private bool openingHoursIsVisible;
    public bool OpeningHoursIsVisible
    {
        get => this.openingHoursIsVisible;
        set => SetProperty(ref this.openingHoursIsVisible, value);
    }
}
