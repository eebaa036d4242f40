/*
 * Introductory screen of the money transfer setup. It logs a view on appearing and leads to the
 * amount screen, the terms page or contact us. Its activity posts use the MoneyTransferJourney
 * category and switch both the component and the screen name on IsPromotionRate.
 */
namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class SetupYourMoneyTransferInfoViewModel : MoneyTransferViewModel
{
    public override string? AutoTrackedScreenName => "SetupYourMoneyTransferInfo";

    public ICommand CallLanmerixCommand { get; }

    public SetupYourMoneyTransferInfoViewModel(IMessengerHub messenger, ILanmerixApi api)
        : base(messenger, api)
    {
        // Built once here, unlike the other commands, which are created anew on each property
        // read.
        CallLanmerixCommand = ShowPageCommand<ContactUsViewModel>();
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMIActivityAsync(IsPromotionRate ? "OfferSetup" : "StandardSetup", "View");
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
    }

    public ICommand NextCommand =>
        new AsyncCommand(async _ =>
        {
            // Opens the amount screen with this model passed through SetupModel, while the click
            // is logged in parallel.
            await Task.WhenAll(Messenger.BroadcastAsync(OpenViewMessage.For<SetupYourMoneyTransferViewModel>(x => x.SetupModel(this))),
                PostMIActivityAsync("GetStartedCTA", nameof(EventActionType.Click)));
        });

    public ICommand OpenTermsPageCommand =>
        new DelegateCommand(async _ =>
        {
            await Messenger.BroadcastAsync(OpenViewMessage.For<MoneyTransferTermsViewModel>(x => x.SetupModel(this)));
        });

    protected async Task PostMIActivityAsync(string component, string action)
    {
        await Api.PostMiActivity(new Common.Domain.Activity
        {
            Category = "MoneyTransferJourney",
            Screen = IsPromotionRate ? "OfferSetupScreen" : "StandardSetupScreen",
            Component = component,
            Action = action
        });
    }
}
