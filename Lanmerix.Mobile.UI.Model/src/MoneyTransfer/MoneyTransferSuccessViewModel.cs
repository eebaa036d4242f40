/*
 * Shows the confirmation page after a money transfer succeeds. It records a view event when
 * initialised and a click event when closed, both under "MoneyTransferJourney". Closing opens the
 * native or the older accounts view, depending on the NativeAccounts feature flag.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class MoneyTransferSuccessViewModel : PageViewModelBase
{
    private readonly ILanmerixApi _api;

    public MoneyTransferSuccessViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        _api = api;
    }
    
    /// <summary>
    /// Posts the close event before navigating, and a new command is built on every read of the
    /// property.
    /// </summary>
    public ICommand CloseCommand => new DelegateCommand(async _ =>
    {
        await PostMIActivityAsync("CloseCTA", "Click");
        
        await Messenger.BroadcastAsync(FeatureExtension.IsEnabled(Feature.NativeAccounts) ?
            OpenViewMessage.For<AccountsViewModel>() :
            OpenViewMessage.For<AccountsViewModelOld>());
    });
    
    public override string AutoTrackedScreenName => "MoneyTransferSuccess";
    
    /// <summary>
    /// Calls base initialisation first, then records the "MTSuccess" view.
    /// </summary>
    public override async Task InitAsync()
    {
        await base.InitAsync();
     
        await PostMIActivityAsync("MTSuccess", "View");
    }
    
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
