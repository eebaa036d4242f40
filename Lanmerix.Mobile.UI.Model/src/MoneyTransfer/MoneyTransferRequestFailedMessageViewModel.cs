/*
 * Shows the failure page after a money transfer request fails, and logs each view and button press
 * under the "MoneyTransferJourney" category. The page is opened in two cases: from the summary
 * step, with HasAlreadyTriedAgain passed in, or from the account details step on a 400 or 409
 * response, where the flag stays false. Try again logs a click and pops this page. On a first
 * attempt it also first broadcasts a request to remove the previous page. Close logs a click and
 * opens one of two accounts views, chosen by a feature flag.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class MoneyTransferRequestFailedMessageViewModel : FullPageDialogViewModel
{
    private readonly ILanmerixApi _api;

    /// <summary>
    /// Set by the summary step before the page is shown; when true, try again only pops this page.
    /// </summary>
    public bool HasAlreadyTriedAgain { get; set; }

    public MoneyTransferRequestFailedMessageViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        _api = api;

        PrimaryMessage = Strings.MoneyTransferRequestFailedHeadline;
        SecondaryMessage = Strings.MoneyTransferRequestFailedMessage;
    }
    
    /// <summary>
    /// Each read of the property builds a new command, so any locking the command does applies to
    /// that instance only.
    /// </summary>
    public ICommand TryAgainCommand => new LockingAsyncCommand(_ => ReturnToPreviousPage());

    /// <summary>
    /// The order is removal request, then the activity post, then the pop, and each is awaited
    /// before the next starts.
    /// </summary>
    public async Task ReturnToPreviousPage()
    {
        if (!HasAlreadyTriedAgain)
        {
            await Messenger.BroadcastAsync(new RemovePreviousPageMessage());
        }

        await PostMIActivityAsync("TryAgainCTA", "Click");
        
        await Messenger.BroadcastAsync(new PopViewMessage());
    }
    
    /// <summary>
    /// Goes to the native accounts view when Feature.NativeAccounts is on, otherwise to the older
    /// accounts view.
    /// </summary>
    public ICommand CloseCommand => new DelegateCommand(async _ =>
    {
        await PostMIActivityAsync("CloseCTA", "Click");
        
        await Messenger.BroadcastAsync(FeatureExtension.IsEnabled(Feature.NativeAccounts) ?
            OpenViewMessage.For<AccountsViewModel>() :
            OpenViewMessage.For<AccountsViewModelOld>());
    });
    
    public override string AutoTrackedScreenName => "MoneyTransferRequestFailed";
    
    public override async Task InitAsync()
    {
        await base.InitAsync();
     
        // Runs after the base initialisation has finished, so the view event is recorded only once
        // the page is set up.
        await PostMIActivityAsync("MTFailed", "View");
    }
    
    /// <summary>
    /// Screen always comes from AutoTrackedScreenName, so each event shares the tracked screen
    /// name.
    /// </summary>
    private async Task PostMIActivityAsync(string component, string action)
    {
        await _api.PostMiActivity(new Activity()
        {
            Category = "MoneyTransferJourney",
            Screen = AutoTrackedScreenName,
            Component = component,
            Action = action
        });
    }

}
